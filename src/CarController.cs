using UnityEngine;

public class CarController : MonoBehaviour {

	// 2 drives forward, 1 backward.
	public int GearMode = 2;
}
