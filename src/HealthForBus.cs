/*
 * Counts hits from objects tagged Enemy and hides one health icon per hit. A count of 1 hides
 * Health3, 2 hides Health2, and 3 hides Health1, stores fail reason 2 and loads the LevelFailed
 * scene. CanReduce and MakeCanReduce give a 2-second cooldown between hits.
 */
using UnityEngine;

public class HealthForBus : MonoBehaviour {
	public int CountForHealth;
	public GameObject Health1;
	public GameObject Health2;
	public GameObject Health3;
	public bool CanReduce;
	void Start () {
			CanReduce=true;
			Health1=GameObject.Find("Health1");
			Health2=GameObject.Find("Health2");
			Health3=GameObject.Find("Health3");
		}
	
	void Update () {
		// Only Health1 is tested, but all three icons are looked up again together.
		if(Health1==null)
		{
			Health1=GameObject.Find("Health1");
			Health2=GameObject.Find("Health2");
			Health3=GameObject.Find("Health3");		
		}
	// Each branch needs an exact count, and the activeInHierarchy test stops it repeating once the
	// icon is hidden.
	if(CountForHealth==1 && Health3.gameObject.activeInHierarchy)
	{
		Health3.gameObject.SetActive(false);
	}
	if(CountForHealth==2 && Health2.gameObject.activeInHierarchy)
	{
		Health2.gameObject.SetActive(false);
	}
	if(CountForHealth==3 && Health1.gameObject.activeInHierarchy)
	{
		Health1.gameObject.SetActive(false);
		PlayerPrefs.SetInt("LevelFailCond",2);
		Application.LoadLevel("LevelFailed");
	}		
	}
	void OnCollisionEnter(Collision coll)
	{
		if(coll.gameObject.tag=="Enemy" && CanReduce)
		{
			Debug.Log("Enemy");
			CountForHealth=CountForHealth+1;
			// Hits inside the cooldown are ignored, so Enemy hits at 0s and 1s count as one.
			CanReduce=false;
			Invoke("MakeCanReduce",2f);
		}
	}
	void MakeCanReduce()
	{
		CanReduce=true;
	}
}
