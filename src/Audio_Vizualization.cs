/*
 * Every frame, eases each listed object's Y scale toward ten times its matching spectrum bin from
 * channel 0, capped at 1.5.
 */
using UnityEngine;

public class Audio_Vizualization : MonoBehaviour {

    public GameObject[] vizulizer_Object;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        float[] spectrumData = AudioListener.GetSpectrumData(1024, 0, FFTWindow.Hamming);
        for (int i = 0; i < vizulizer_Object.Length; i++)
        {
            Vector3 previousScale = vizulizer_Object[i].transform.localScale;
            // Lerp clamps deltaTime*20 at 1, so below 20 fps the scale snaps straight to its
            // target.
            previousScale.y = Mathf.Lerp(previousScale.y,spectrumData[i]*10,Time.deltaTime*20);
            if (previousScale.y > 1.5f)
            {
                previousScale.y = 1.5f;
            }
            vizulizer_Object[i].transform.localScale = previousScale;
        }
     
	}
}
