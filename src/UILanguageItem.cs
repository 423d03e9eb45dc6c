using GameConstans;
using UnityEngine;

/// <summary>
/// One language row of ModifyLanguageView; a tap on a row that is not checked sets it as the
/// alliance's language.
/// </summary>
public class UILanguageItem : MonoBehaviour
{
    public string language;

    private int _price;

    public void SetInfo(eLanguageType type, int price, int index)
    {
        language = type.ToString();
        _price = price;
        gameObject.name = "Language_" + index;
        transform.FindChild("Lab_Name").GetComponent<UILabel>().text = AllianceView.LanguageName(language);
        SetToggleCheck(false);
    }

    public void SetToggleCheck(bool check)
    {
        transform.FindChild("Check").gameObject.SetActive(check);
    }

    void OnClick()
    {
        if (!transform.FindChild("Check").gameObject.activeSelf && MathUtil.CheckUpDiamond(_price))
        {
            Client.Instance.ClientSender.AllianceModifyLanguage(language);
        }
    }
}
