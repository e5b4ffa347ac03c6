// A stand-in for the Unity engine, not Unity itself: a UI text is only its string.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
