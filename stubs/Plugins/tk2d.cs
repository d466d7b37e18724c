// A working replacement of the 2D Toolkit parts the scripts call, written from those callers (the
// plug-in can't be had here): buttons that send their messages when the host clicks them, and the
// plain state of sprites, animators and text meshes.
using UnityEngine;

/// <summary>
/// A click on the button's collider sends ActionDown (on press) and messageName (on release) to
/// targetObject; a disabled button sends nothing.
/// </summary>
public class tk2dButton : MonoBehaviour
{
    public Camera viewCamera;
    public GameObject targetObject;
    public string messageName = "";
    public string ActionDown = "";

    /// <summary>A button added to a bare object brings its own collider, so it can be clicked.</summary>
    void Awake()
    {
        if (!GetComponent<Collider2D>() && !GetComponent<BoxCollider>()) gameObject.AddComponent<BoxCollider2D>();
    }

    void OnMouseDown() { Send(ActionDown); }
    void OnMouseUp() { Send(messageName); }
    void Send(string message)
    {
        if (enabled && targetObject && !string.IsNullOrEmpty(message)) targetObject.SendMessage(message);
    }
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public bool Playing { get; private set; }
    public void Play() { Playing = true; }
    public void Stop() { Playing = false; }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}

public class tk2dSpriteCollectionData : MonoBehaviour { }

namespace tk2dRuntime.TileMap { }
