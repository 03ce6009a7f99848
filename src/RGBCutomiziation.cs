using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Repaints the shared material from the sliders every frame, including in the Inspector-edited
/// asset.
/// </summary>
public class RGBCutomiziation : MonoBehaviour
{
    public Slider rSliderValue;
    public Slider bSliderValue;
    public Slider gSliderValue;
    public Material mat;
    public Color color;
    // Use this for initialization
    void Start()
    {
        color = mat.color;
    }

    // Update is called once per frame       
    void Update()
    {
        // Each slider fills its own channel and should stay within 0 to 1.
        color = new Color(rSliderValue.value, gSliderValue.value, bSliderValue.value, 1f);
        mat.color = color;
        // The shader is looked up by name every frame; the specular and reflect colours follow the
        // same tint.
        mat.shader = Shader.Find("Reflective/Bumped Specular");
        mat.SetColor("_SpecColor", color);
        mat.SetColor("_ReflectColor", color);

    }


}
