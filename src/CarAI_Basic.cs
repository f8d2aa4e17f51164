/*
 * Holds one public flag, Crashed, on the level's AI_Car object.
 */
using UnityEngine;

public class CarAI_Basic : MonoBehaviour {

	public bool Crashed;
}
