// Stand-in for NGUI, the third-party UI add-on: plain widgets that keep what the scripts set; nothing is drawn.
// A player's drag or click on a slider, toggle or list reaches it as its value set by the host (set_value).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
    public int fontSize;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UIGrid : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class UISlider : MonoBehaviour
{
    public float value { get; set; }
}

public class UIScrollBar : UISlider
{
}

public class UIToggle : MonoBehaviour
{
    public bool value { get; set; }
}

public class UIPopupList : MonoBehaviour
{
    public string value { get; set; }
}

public class UIPlaySound : MonoBehaviour
{
}

// The host drives a drag by sending OnDragDropMove and OnDragDropRelease to the dragged item.
public class UIDragDropItem : MonoBehaviour
{
    protected virtual void OnDragDropMove(Vector2 delta)
    {
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
    }
}

// Plays from "from" to "to" over duration seconds of frames, forward or in reverse from where it stands.
public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float m_Factor;
    int m_Direction;

    public void PlayForward()
    {
        m_Direction = 1;
    }

    public void PlayReverse()
    {
        m_Direction = -1;
    }

    void Update()
    {
        if (m_Direction == 0)
        {
            return;
        }
        m_Factor = Mathf.Clamp(m_Factor + m_Direction * Time.deltaTime / System.Math.Max(duration, 0.0001f), 0f, 1f);
        OnUpdate(m_Factor);
        if (m_Factor == 0f || m_Factor == 1f)
        {
            m_Direction = 0;
        }
    }

    protected virtual void OnUpdate(float factor)
    {
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = from + (to - from) * factor;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = from + (to - from) * factor;
    }
}

public static class NGUITools
{
    // A copy of the prefab as the last child of the parent, at the parent's origin.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }
}
