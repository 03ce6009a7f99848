using UnityEngine;

public class AutoRotate : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Turns one degree around Y per frame, so the spin speed depends on frame rate.
        this.transform.Rotate(0, 1, 0);
    }
}
