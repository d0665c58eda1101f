using UnityEngine;

public class SpriteSize : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{	Resize();
	}

	//Resize the Sprite
	void Resize()
	{
		//Check SpriteRenderer Exist
		SpriteRenderer _spriteRenderer = GetComponent<SpriteRenderer>();
		// Objects without a SpriteRenderer are left untouched every frame.
		if (_spriteRenderer == null) return;
		
		float width;
		float height;

		//Factor in all the transform scales (the ultimate source of sizing) set everything to 1;
		transform.localScale = new Vector3 (1, 1, 1);
		
		//Get original sprite width/height
		width = _spriteRenderer.sprite.bounds.size.x;
		height = _spriteRenderer.sprite.bounds.size.y;
		
		//Get size of world
		float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
		// Orthographic size is half the view height; an orthographic size of 5 at 1280x800 gives a
		// 10x16 world view.
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

		//Resize sprite to fit world, according to its width.
		Vector3 imageScaler = transform.localScale;
		imageScaler.x = worldScreenWidth / width;
		// Width and height are fitted independently, so the sprite stretches to fill without
		// keeping its aspect ratio.
		transform.localScale = imageScaler;

		//Resize again to maintain scale with height.
		Vector3 heightScaler = transform.localScale;
		heightScaler.y = worldScreenHeight / height;
		transform.localScale = heightScaler;
	}
}
