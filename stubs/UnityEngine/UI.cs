// A plain stand-in for Unity's UI input field (not Unity itself): it holds the text typed into it.
namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}
