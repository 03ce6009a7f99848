/*
 * Sets the model's first skinned-mesh material texture once at start to T1, T2 or T3, picking the
 * one whose PlayerPrefs flag is 1 and whose index equals ConstantClass.ItemSelected.
 */
using UnityEngine;

public class ChangeTextureOnSelection : MonoBehaviour
{
    public GameObject Model;
    Material Mat;
    public Texture T1, T2, T3;

    // Start is called before the first frame update
    void Start()
    {
        // Renderer.materials hands back per-renderer material instances, so the texture change
        // stays on this model.
        Mat = Model.GetComponent<SkinnedMeshRenderer>().materials[0];

        // If ItemSelected is 1 and the Item1 flag is 1, T2 is set; if the flag is 0, the texture
        // is left as it is.
        if(PlayerPrefs.GetInt(ConstantClass.Item0PlayerPrefs) == 1 &&  ConstantClass.ItemSelected == 0)
        {
            Mat.mainTexture = T1;
        }
        if (PlayerPrefs.GetInt(ConstantClass.Item1PlayerPrefs) == 1 && ConstantClass.ItemSelected == 1)
        {
            Mat.mainTexture = T2;
        }
        if (PlayerPrefs.GetInt(ConstantClass.Item2PlayerPrefs) == 1 && ConstantClass.ItemSelected == 2)
        {
            Mat.mainTexture = T3;
        }

        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
