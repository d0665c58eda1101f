using UnityEngine;

public class Settings : MonoBehaviour 
{
	//To assign textures to buttons, etc.
	public GUITexture SettingsBg;
	/// <summary>
	/// Each field must be assigned in the Inspector, or Start throws when sizing it.
	/// </summary>
	public GUITexture MusicBtn, SoundBtn, CloseBtn;

	public GUITexture ControlLeft, ControlRight, Ref; 

	//Original build texture width and height.
	private float buildTexPageWidth = 1280;
	/// <summary>
	/// Sizes below are pixels in this 1280x800 layout; a 1920x1080 screen gives the 92x88 close
	/// button 138x118.8.
	/// </summary>
	private float buildTexPageHeight = 800;

	// Use this for initialization
	void Start () 
	{
		//Buttons
		GuiTextureSizer (SettingsBg, 652, 628);
		// Width and height scale separately, so aspect changes stretch textures rather than
		// letterbox them.
		GuiTextureSizer (MusicBtn, 51, 33);
		GuiTextureSizer (SoundBtn, 51, 33);
		GuiTextureSizer (CloseBtn, 92, 88);

		GuiTextureSizer (ControlLeft, 38, 40);
		GuiTextureSizer (ControlRight, 38, 40);

		// Ref matches the full build size, so it always covers the whole screen.
		GuiTextureSizer (Ref, buildTexPageWidth, buildTexPageHeight);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	//For sizing buttons, etc. Takes texture width and height and measures it in relation to the 
	//original texture package width and height.
	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		//pixelInset property positions using the top-left corner of the screen as reference.
		//Place and size relative to texture, original texture package, and screen width/height.
		guitextureName.pixelInset = new Rect (0, 0, 
		                                      Screen.width * (textureWidth / buildTexPageWidth), 
		                                      Screen.height * (textureHeight / buildTexPageHeight));
	}
}
