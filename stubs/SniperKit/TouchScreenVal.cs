// Replaces the shooter kit's touch pad: a screen area (GUI coordinates, origin top-left) read
// through the pointer, once a frame.
using UnityEngine;

public class TouchScreenVal
{
    public Rect AreaTouch;

    int frame = -1;
    bool held;
    Vector2 start, previous, drag;

    public TouchScreenVal(Rect area)
    {
        AreaTouch = area;
    }

    void Read()
    {
        if (frame == Time.frameCount)
            return;
        frame = Time.frameCount;
        // Input.mousePosition has a bottom-left origin: y is turned over to test the area, and
        // the directions keep Unity's y-up.
        Vector2 pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        bool now = Input.GetMouseButton(0) && AreaTouch.Contains(new Vector2(pos.x, Screen.height - pos.y));
        drag = now && held ? new Vector2(pos.x - previous.x, pos.y - previous.y) : Vector2.zero;
        if (now && !held)
            start = pos;
        previous = pos;
        held = now;
    }

    /// <summary>True while the pointer is held down inside the area.</summary>
    public bool OnTouchPress()
    {
        Read();
        return held;
    }

    /// <summary>The pointer's movement since the previous frame while held inside the area.</summary>
    public Vector2 OnDragDirection(bool normalize)
    {
        Read();
        return drag;
    }

    /// <summary>The offset from where the press began, while held.</summary>
    public Vector2 OnTouchDirection(bool normalize)
    {
        Read();
        return held ? new Vector2(previous.x - start.x, previous.y - start.y) : Vector2.zero;
    }
}
