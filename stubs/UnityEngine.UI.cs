// Stand-in for Unity's UI package (UnityEngine.UI): plain holders for what the scripts set and read;
// nothing is drawn, and the host presses a button by calling the method that it is wired to.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
    }

    public class Image : Component
    {
        public float fillAmount = 1f;
        public Color color = Color.white;
    }
}
