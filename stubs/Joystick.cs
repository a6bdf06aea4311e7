// Stand-in for the on-screen stick asset (outside code, not in this project): Horizontal and
// Vertical are the stick's offset from its centre, kept within the unit circle. The host moves it
// with Drag, as a touch drag would; Drag(0, 0) lets it go.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public float Horizontal { get; private set; }
    public float Vertical { get; private set; }

    public void Drag(float x, float y)
    {
        Vector2 offset = new Vector2(x, y);
        if (offset.magnitude > 1f)
            offset = offset.normalized;
        Horizontal = offset.x;
        Vertical = offset.y;
    }
}
