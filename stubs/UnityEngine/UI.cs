// Stand-in for the Unity engine (UnityEngine.UI): a plain replacement; these hold what a screen
// would draw.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public Color color;
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1f;
        public Color color = Color.white;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
