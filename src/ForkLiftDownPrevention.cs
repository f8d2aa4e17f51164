/*
 * Every third frame casts a ray 0.02 units straight down from this object and sets the HUD's
 * ForkLiftPrevention flag when it hits something, clearing the flag when nothing is hit.
 */
using UnityEngine;

public class ForkLiftDownPrevention : MonoBehaviour {
    bool HitSomething;
	private GameObject hudcamera;
    Transform RC2;
	private int frameskip;
	// Use this for initialization
	void Start () {
		hudcamera = GameObject.Find("UI Root");
        RC2 = GameObject.Find("RayCaster2").transform;
	}
	
	// Update is called once per frame
	void Update () {
		frameskip ++;
		if (frameskip > 2)
		{
			frameskip = 0;
	        RaycastHit hit;
	        if (Physics.Raycast(transform.position, -Vector3.up, out hit,0.02f))
	        {
				// Hits on HIT1, HIT2 or PickUpCoin leave the flag as it was.
				if (hit.transform.gameObject.name != "HIT1" && hit.transform.gameObject.name != "HIT2" && hit.transform.gameObject.name != "PickUpCoin")
	            	hudcamera.GetComponent<HUD_CameraScript>().ForkLiftPrevention = true;
	        } 
			else
			{
	            hudcamera.GetComponent<HUD_CameraScript>().ForkLiftPrevention = false;
	        }
		}
	}
}
