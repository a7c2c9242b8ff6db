using UnityEngine;
using UnityEngine.UI;

// Turns the text typed into the InputField beside it into the map's seed.
public class TranslateSeed : MonoBehaviour
{
    public int seed;

    public void translate_seed()
    {
        string text = GetComponent<InputField>().text;
        if (int.TryParse(text, out seed))
        {
            return;
        }

        // Other text gives a number made from its characters, so the same text always gives the
        // same map. An empty field gives 0.
        seed = 0;
        foreach (char c in text ?? "")
        {
            seed = seed * 31 + c;
        }
    }
}
