// Stand-in for Unity's UI (Image and Text) and for the SocialPlatforms namespace, which the game
// only names in a using.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Empty: nothing in the game calls the social platform.</summary>
    public interface ISocialPlatform { }
}
