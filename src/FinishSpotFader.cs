using UnityEngine;

/// <summary>
/// Swings the material alpha between MinFade and MaxFade by 0.002 per frame. From 0.1 to 0.2 takes
/// about 50 frames, so the speed depends on the frame rate.
/// </summary>
public class FinishSpotFader : MonoBehaviour {
	public float MinFade = .1f;
	public float MaxFade = .2f;
	private bool FadingOut;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Color MyColor = renderer.material.color;
		if (FadingOut)
		{
			MyColor.a -= 0.002f;
			if (MyColor.a < MinFade)
			{
				FadingOut = false;
			}
		}
		else {
			MyColor.a += 0.002f;
			if (MyColor.a > MaxFade)
			{
				FadingOut = true;
			}
		}
		renderer.material.color = MyColor;
	}
}
