// Stand-in for the Unity engine's UI components (UnityEngine.UI): each keeps its values and draws
// nothing. The namespaces UnityEngine.Advertisements and UnityEngine.SocialPlatforms are named in
// MainMenuListener's usings only, and stay empty.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }
}

namespace UnityEngine.Advertisements
{
}

namespace UnityEngine.SocialPlatforms
{
}
