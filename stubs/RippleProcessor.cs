// Stand-in for a screen effect of the renderer (outside code, not rebuilt here): an empty component
// that EnemyHealth can find.
using UnityEngine;

public class RippleProcessor : MonoBehaviour
{
}
