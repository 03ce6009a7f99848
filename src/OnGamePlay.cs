using UnityEngine;
using UnityEngine.UI;
public class OnGamePlay : MonoBehaviour
{
    public GameObject CutsceneCanvas;
    public GameObject Cutscene;
    public GameObject ThirdPerson;
    public GameObject ThirdPersonCam;
    public GameObject Ui;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Every field must be assigned; an unassigned one throws partway, leaving earlier switches
    /// applied and later ones skipped.
    /// </summary>
    public void StartGamePlay()
    {
        Cutscene.SetActive(false);
        Ui.SetActive(true);
        ThirdPerson.SetActive(true);
        ThirdPersonCam.SetActive(true);
        CutsceneCanvas.SetActive(false);
    }
}
