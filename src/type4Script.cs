using UnityEngine;

public class type4Script : MonoBehaviour {
	public Sprite[] type4SpirteList;
	private int textureCount;
	// Use this for initialization
	void Start () {
		textureCount = 1;
		Invoke("changeTexture",0.5f);
	}

	/// <summary>
	/// The index cycles 1,2,3,4,0 every 0.5 s, so the list needs at least five sprites.
	/// </summary>
	public void changeTexture () {
		this.transform.gameObject.GetComponent<SpriteRenderer>().sprite = type4SpirteList[textureCount];
		if(textureCount<4){
			textureCount++;
		} else {
			textureCount=0;
		}
		Invoke("changeTexture",0.5f);

	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
