/*
 * Each frame, it finds the Player-tagged car, shows its CurrentSpeed floored to an integer, and
 * turns the needle by mapping that speed onto the min-to-max angle range.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class VehicleGUI : MonoBehaviour
{
    public RectTransform needle;
    float needleRotation;
    public float minNeedleAngle = -20.0f;
    public float maxNeedleAngle = 160.0f;

    public float rotationMultiplier = 0.85f;
    public GameObject Car;

    public Text speedText;

    public int SpeedFloor;
    // Update is called once per frame
    void Update()
    {
        Car = GameObject.FindGameObjectWithTag("Player");
        SpeedFloor = Mathf.FloorToInt(Car.GetComponent<CarController>().CurrentSpeed);
        speedText.text = SpeedFloor.ToString();

        // At speed 80: 80 / 160 = 0.5, times 0.85 is 0.425, and Lerp(-20, 160, 0.425) = 56.5, so z
        // is -56.5.
        float ratio = Car.GetComponent<CarController>().CurrentSpeed / maxNeedleAngle;
        // Mathf.Lerp clamps t to 0..1, so past about 188 speed (160 / 0.85) the needle stays at
        // 160.
        needleRotation = Mathf.Lerp(minNeedleAngle, maxNeedleAngle, ratio * rotationMultiplier);
        // Negating the angle turns the needle clockwise as speed rises, since positive z turns
        // counter-clockwise.
        needle.transform.eulerAngles = new Vector3(needle.transform.eulerAngles.x, needle.transform.eulerAngles.y, -needleRotation);
    }
}
