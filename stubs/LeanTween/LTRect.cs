// Stand-in for LeanTween's LTRect: the tweening library is not here, so the rect only holds its
// place and size.
using UnityEngine;

public class LTRect
{
    public Rect rect;

    public LTRect(float x, float y, float width, float height)
    {
        rect = new Rect(x, y, width, height);
    }
}
