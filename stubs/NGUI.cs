// Plain stand-in for the NGUI widget kit, which cannot be had here: only the members the game's
// scripts use, written from those callers. Nothing is drawn; widgets just keep their state.
using UnityEngine;

/// <summary>Base of the widgets: size, depth and colour, kept in public fields so Instantiate copies them.</summary>
public class UIWidget : MonoBehaviour
{
    /// <summary>An anchor side; only its pixel offset is kept.</summary>
    [System.Serializable]
    public struct AnchorPoint
    {
        public int absolute;
    }

    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public int depth;
    public AnchorPoint leftAnchor;

    /// <summary>No anchors are computed here, so there is nothing to reset.</summary>
    public void ResetAnchors() { }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    [SerializeField] private float mFillAmount = 1f;

    /// <summary>Clamped to 0..1, as NGUI does.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }

    /// <summary>There is no atlas to read a sprite's size from, so the size stays as it is.</summary>
    public void MakePixelPerfect() { }
}

public class UI2DSprite : UIWidget { }

public class UITexture : UIWidget { }

/// <summary>Frame animation settings; with no atlas there are no frames to step through.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    public string namePrefix = "";
    public int framesPerSecond = 30;
}

/// <summary>The scene's UI camera sits on the object carrying this.</summary>
public class UICamera : MonoBehaviour
{
    public static Camera mainCamera
    {
        get
        {
            UICamera ui = Object.FindObjectOfType<UICamera>();
            return ui != null ? ui.GetComponent<Camera>() : null;
        }
    }
}

/// <summary>Each frame moves its object to the pointer, keeping the object's z.</summary>
public class UICursor : MonoBehaviour
{
    private void Update()
    {
        Camera cam = UICamera.mainCamera;
        if (cam == null) return;
        Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
        p.z = transform.position.z;
        transform.position = p;
    }
}

public static class NGUITools
{
    /// <summary>A new empty child of parent.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject("GameObject");
        Place(go, parent);
        return go;
    }

    /// <summary>A copy of prefab under parent (none: the scene root) at local zero, no rotation, scale one.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        Place(go, parent);
        return go;
    }

    private static void Place(GameObject go, GameObject parent)
    {
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.rotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
    }

    public static void Destroy(Object obj)
    {
        if (obj != null) Object.Destroy(obj);
    }
}

/// <summary>Moves localPosition from -> to over duration seconds of unscaled time, then stops.</summary>
public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 1f;
    private float elapsed;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tw = go.GetComponent<TweenPosition>();
        if (tw == null) tw = go.AddComponent<TweenPosition>();
        tw.from = go.transform.localPosition;
        tw.to = pos;
        tw.duration = duration;
        tw.elapsed = 0f;
        tw.enabled = true;
        return tw;
    }

    private void Update()
    {
        elapsed += Time.unscaledDeltaTime;
        float t = duration > 0f ? System.Math.Min(elapsed / duration, 1f) : 1f;
        transform.localPosition = from + (to - from) * t;
        if (t >= 1f) enabled = false;
    }
}

/// <summary>Fades the colour of the widget on the same object from -> to over duration seconds of unscaled time.</summary>
public class TweenColor : MonoBehaviour
{
    public Color from = Color.white;
    public Color to = Color.white;
    public float duration = 1f;
    private float elapsed;

    public void ResetToBeginning()
    {
        elapsed = 0f;
        Apply(0f);
    }

    public void PlayForward()
    {
        enabled = true;
    }

    private void Update()
    {
        elapsed += Time.unscaledDeltaTime;
        float t = duration > 0f ? System.Math.Min(elapsed / duration, 1f) : 1f;
        Apply(t);
        if (t >= 1f) enabled = false;
    }

    private void Apply(float t)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.color = Color.Lerp(from, to, t);
    }
}
