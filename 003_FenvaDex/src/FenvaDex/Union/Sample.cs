using UnityEngine;

namespace FenvaDex.Union
{
    public class Sample : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            // Asks for 60 frames per second and lets the screen rotate with the device.
            Application.targetFrameRate = 60;
            Screen.orientation = ScreenOrientation.AutoRotation;
        }
    }
}
