using UnityEngine;

public class fadeout : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Fade overlay must exist before CameraFadeTo can animate it.
        iTween.CameraFadeAdd();
        // Fades to full opacity (1) over two seconds.
        iTween.CameraFadeTo(1, 2);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
