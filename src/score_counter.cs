/*
 * Holds two public ints on the level's ScoreCounterScript object.
 */
using UnityEngine;

public class score_counter : MonoBehaviour {

	public int tim1;
	public int current_score;
}
