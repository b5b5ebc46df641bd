// A stand-in for the Unity engine: a UI text that holds its string; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
