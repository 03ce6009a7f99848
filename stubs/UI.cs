// Stand-in for Unity's UI components (namespaces UnityEngine.UI, UnityEngine.EventSystems): they
// hold what the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Empty: the scripts name this namespace in a using line only.</summary>
    public class EventSystem : Behaviour { }
}
