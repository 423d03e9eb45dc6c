// Replacement for the NGUI toolkit (widgets: UIRect, UIWidget, UISprite, UITexture, UILabel, UIAtlas, UIRoot, ...),
// written from the game's calls. Widgets keep their state (text, sprite, size, colour, depth); nothing is drawn.
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }
}

public class UIDrawCall
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
    public Transform cachedTransform { get { return transform; } }
    public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int width = 100;
    public int height = 100;
    public int depth;

    public override float alpha { get { return color.a; } set { color.a = value; } }
    public Vector2 localSize { get { return new Vector2(width, height); } }

    /// <summary>The widget's rectangle in its own local space, as min and max corners.</summary>
    public void GetLocalRect(out Vector2 min, out Vector2 max)
    {
        Vector2 po = NGUIMath.GetPivotOffset(pivot);
        min = new Vector2(-po.x * width, -po.y * height);
        max = new Vector2(min.x + width, min.y + height);
    }

    /// <summary>Sizes and places the widget inside the target's rectangle, with pixel offsets from its left, bottom,
    /// right and top edges.</summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        Vector2 tmin = Vector2.zero, tmax = Vector2.zero;
        UIWidget w = go.GetComponent<UIWidget>();
        UIPanel p = go.GetComponent<UIPanel>();
        if (w != null) w.GetLocalRect(out tmin, out tmax);
        else if (p != null) p.GetLocalRect(out tmin, out tmax);
        Transform parent = transform.parent;
        Vector3 a = go.transform.TransformPoint(new Vector3(tmin.x, tmin.y, 0f));
        Vector3 b = go.transform.TransformPoint(new Vector3(tmax.x, tmax.y, 0f));
        if (parent != null) { a = parent.InverseTransformPoint(a); b = parent.InverseTransformPoint(b); }
        float l = a.x + left, r = b.x + right, bo = a.y + bottom, t = b.y + top;
        width = Mathf.RoundToInt(r - l);
        height = Mathf.RoundToInt(t - bo);
        Vector2 po = NGUIMath.GetPivotOffset(pivot);
        transform.localPosition = new Vector3(l + po.x * width, bo + po.y * height, transform.localPosition.z);
    }

    /// <summary>Rounds the position to whole pixels and resets the scale to one (keeping its sign).</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.RoundToInt(pos.x), Mathf.RoundToInt(pos.y), Mathf.RoundToInt(pos.z));
        Vector3 s = transform.localScale;
        transform.localScale = new Vector3(s.x < 0f ? -1f : 1f, s.y < 0f ? -1f : 1f, 1f);
    }
}

public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public Type type = Type.Simple;
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
}

public class UILabel : UIWidget
{
    static readonly Regex Markup = new Regex(@"\[(?:[0-9a-fA-F]{6}(?:[0-9a-fA-F]{2})?|-|/?[bisu]|/?url[^\]]*|/?sub|/?sup)\]");

    public string text = "";
    public int fontSize = 20;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;

    float GlyphWidth(char c) { return c < 0x2E80 ? fontSize * 0.5f : fontSize; }
    /// <summary>Whether a glyph of width cw goes on a new line after lineW of the current one.</summary>
    bool Wraps(float lineW, float cw) { return width > 0 && lineW + cw > width && lineW > 0f; }

    /// <summary>Size of the printed text: glyphs are half the font size wide (a full size for wide characters),
    /// lines wrap at the widget's width, markup tags are not printed.</summary>
    public Vector2 printedSize
    {
        get
        {
            if (string.IsNullOrEmpty(text)) return Vector2.zero;
            float maxW = 0f, lineW = 0f;
            int lines = 1;
            foreach (char c in Markup.Replace(text, ""))
            {
                if (c == '\n') { lines++; lineW = 0f; continue; }
                float cw = GlyphWidth(c);
                if (Wraps(lineW, cw)) { lines++; lineW = 0f; }
                lineW += cw;
                if (lineW > maxW) maxW = lineW;
            }
            return new Vector2(maxW, lines * fontSize);
        }
    }

    /// <summary>The link ([url=X]...[/url]) printed under the world position, the glyphs laid out as in printedSize
    /// from the widget's pivot; null when no linked glyph is there.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        if (string.IsNullOrEmpty(text)) return null;
        Vector3 p = transform.InverseTransformPoint(worldPos);
        Vector2 size = printedSize, po = NGUIMath.GetPivotOffset(pivot);
        float x = p.x + po.x * size.x, y = (1f - po.y) * size.y - p.y;
        string url = null;
        float lineW = 0f;
        int line = 0;
        for (int i = 0; i < text.Length; i++)
        {
            Match m = Markup.Match(text, i);
            if (m.Success && m.Index == i)
            {
                if (m.Value.StartsWith("[url=")) url = m.Value.Substring(5, m.Length - 6);
                else if (m.Value == "[/url]") url = null;
                i += m.Length - 1;
                continue;
            }
            char c = text[i];
            if (c == '\n') { line++; lineW = 0f; continue; }
            float cw = GlyphWidth(c);
            if (Wraps(lineW, cw)) { line++; lineW = 0f; }
            if (y >= line * fontSize && y <= (line + 1) * fontSize && x >= lineW && x <= lineW + cw) return url;
            lineW += cw;
        }
        return null;
    }
}

/// <summary>A sprite atlas: no art, it stands for the atlas by its name.</summary>
public class UIAtlas : MonoBehaviour
{
}

public class UISpriteAnimation : MonoBehaviour
{
    public string namePrefix = "";
}

public class UIAnchor : MonoBehaviour
{
}

public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }
    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public bool fitWidth;
    public bool fitHeight = true;
}
