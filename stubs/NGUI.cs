// Stand-in for the NGUI widgets that the game's scripts use: plain components holding what they
// read and write.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour { }

public class UITexture : MonoBehaviour
{
	public Color color = Color.white;
	public int width;
	public Texture2D mainTexture;
}

public class UISlider : MonoBehaviour
{
	public float value;
}
