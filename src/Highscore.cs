/*
 * Holds a save reference, a sprite and four integer score fields, and calls get_scores once when
 * the component starts.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Highscore : MonoBehaviour {
	
    public Save_score saves;
	private GameObject UI_target;
     public UISprite yourSprite;
	
	public int num1;
	public int num2;
	public int num3;
	public int num4;
	public int current_score;
	
	void Start () {
		get_scores();
	}
	
	
	void get_scores(){}
	
	void Update () {
	
	}
}
