// Stand-ins for the game's code plugins: the spline mover (SWS.splineMove), the car controller
// (UnityStandardAssets.Vehicles.Car.CarController), and one empty type each for the tween library
// (DG.Tweening) and Soomla, whose namespaces the scripts name in using lines only.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public bool paused { get; private set; }
        public void Pause(float seconds) => paused = true;
        public void Resume() => paused = false;
    }
}

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        public float CurrentSpeed => GetComponent<Rigidbody>().velocity.magnitude;
    }
}

namespace DG.Tweening
{
    public static class DOTween { }
}

namespace Soomla
{
    public static class SoomlaStore { }
}
