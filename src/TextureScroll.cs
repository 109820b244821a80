using UnityEngine;

/// <summary>
/// Scrolls the texture vertically at scrollSpeed units per second.
/// </summary>
public class TextureScroll : MonoBehaviour {

    public float scrollSpeed;
    public float offset;
    private Material _material;
	// Use this for initialization
	void Awake () 
	{
        _material = renderer.material;
	}
	
	// Update is called once per frame
	void Update () 
	{
        float amountToMove = scrollSpeed * Time.deltaTime;
        // offset grows without bound; e.g. 0.5 per second reaches 30 after a minute.
        offset = offset + amountToMove;

        _material.mainTextureOffset = new Vector2(0, offset);

	  
	}
}
