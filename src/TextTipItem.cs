/*
 * Wraps one pooled tip object: the constructor finds the "Lab" label and all of its scale,
 * position and colour tweens once. SetData shows a message at height 250, replays every tween, and
 * after a countdown of 4 hands the item to EndTip, which returns the object to the pool.
 */
using UnityEngine;
public class TextTipItem
{
    public GameObject gameobject;

    private UILabel mLabMsg;
    private TweenScale m_Scale;
    private TweenPosition[] m_Positions;
    private TweenColor[] m_Colors;

    public TextTipItem(GameObject go)
    {
        gameobject = go;
        mLabMsg = gameobject.transform.FindChild("Lab").GetComponent<UILabel>();
        m_Scale = mLabMsg.gameObject.GetComponent<TweenScale>();
        // GetComponents collects every position and colour tween on the label, so all of them
        // replay together.
        m_Positions = mLabMsg.gameObject.GetComponents<TweenPosition>();
        m_Colors = mLabMsg.gameObject.GetComponents<TweenColor>();
    }
    public void SetData(string msg)
    {
        mLabMsg.text = msg;
        gameobject.transform.localPosition = new Vector3(0, 250, 0);
        RePlayAni();
        TimerUtil.SetCountdown(4, delegate {
            DatabaseManager.TextTipDataBase.EndTip(this);
        });

    }
    public void SetPosition()
    {
    }

    void RePlayAni()
    {
        m_Scale.RePlay();
        for (int i = 0; i < m_Positions.Length; i++)
        {
            m_Positions[i].RePlay();
        }
        for (int i = 0; i < m_Colors.Length; i++)
        {
            m_Colors[i].RePlay();
        }
    }
}
