// Sustituto de TextMeshPro de Unity: solo el texto.
namespace TMPro;

public class TMP_Text : UnityEngine.MonoBehaviour
{
    public string text;
}

public class TextMeshPro : TMP_Text { }
