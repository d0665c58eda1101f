/*
 * Shows a clickable GUITexture that plays a rewarded Unity Ads video and counts finished views
 * down from TotalViews, unlocking a bus through PlayerPrefs when the count reaches zero. The label
 * and the texture size are scaled to the screen in Start.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class WatchToUnlockWeapon : MonoBehaviour
{
	void Start () 
	{
		WatchText.text="Watch " + TotalViews + " videos\nto unlock";
		// Integer division: a 1280-pixel-wide screen gives font size 21.
		WatchText.fontSize = Screen.width / 60;
		GuiTextureSizer(GetComponent<GUITexture>(), GetComponent<GUITexture>().pixelInset.width, GetComponent<GUITexture>().pixelInset.height);
	}
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			// Clicks are tested against the texture's screen rectangle here and passed to
			// OnMouseDown by hand.
			if(GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition))
			{
				if(gameObject.activeInHierarchy==true)
				{
					OnMouseDown();
				}
			}
		}
	}
	void CheckCount()
	{
		// Each finished video takes one off TotalViews. At zero or below, the "Bus" key for
		// GunNum is set to 1, which unlocks that bus.
		TotalViews--;
		WatchText.text="Watch " + TotalViews + " videos\nto unlock";
		if(TotalViews<=0)
		{
			PlayerPrefs.SetInt("Bus"+GunNum,1);
			if(gameConfigs.mee)
			{
				gameConfigs.mee.jarToast("Succefully Unlocked Weapon");
			}
		}
		else
		{
			if(gameConfigs.mee)
			{
				gameConfigs.mee.jarToast("Watch " + TotalViews+ " more videosto unlock");
			}
		}
	}
	float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) 
    {
		// Sizes are scaled from a 1280 by 800 layout: a 128-pixel-wide texture on a
		// 1920-pixel-wide screen becomes 192 wide.
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width* (textureWidth / buildTexPageWidth), Screen.height* (textureHeight / buildTexPageHeight));
	}
	public int TotalViews;
	public int GunNum;
	public GUIText WatchText;

	public void OnMouseDown()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = result => {
				    Debug.Log("UnityAdsss=" + result.ToString());
				    // Only a finished video counts; skipped or failed results leave TotalViews
				    // unchanged.
				    if( result.ToString() == "Finished")
				    {
						CheckCount();
				    }
				    }
			};
			Advertisement.Show("rewardedVideo", options);
		} 
		else 
		{
			if(gameConfigs.mee)
			{
				gameConfigs.mee.jarToast("Video is getting ready, please wait");
			}
		}
	}
}
