// Stand-in for Unity's UI parts (Unity is not on these machines): a text and a slider hold their
// values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
