/*
 * Applies the saved paint choice to whichever bus PlayerPrefs marks as selected, once at Start.
 * Each bus has its own key, such as "Bus3Color", holding a 1-based index into that bus's array.
 * Buses 1, 3 and 4 tint a Material's color, while the others swap the main texture on their
 * renderer's materials. Only one branch can match, since SelectedBusNo holds a single value.
 */
using UnityEngine;
using UnityEngine.UI;
public class BusColorChanging : MonoBehaviour
{

    public Color32[] Bus1Colors;
    public Material bus1material;

    public Texture[] Bus2MatColors;
    public GameObject Bus2Obj;

    public Color32[] Bus3Colors;
    public Material bus3material;

    public Color32[] Bus4Colors;
    public Material bus4material;

    public Texture[] Bus5MatColors;
    public Texture[] Bus5MatColors1;
    public GameObject Bus5Obj;

    public Texture[] Bus6MatColors;
    public GameObject Bus6Obj;

    public Texture[] Bus7MatColors;
    public GameObject Bus7Obj;

    public Texture[] Bus8MatColors;
    public GameObject Bus8Obj;
    // Use this for initialization
    void Start ()
    {
        // Only bus 1 gets a default choice here, so its first color is used when nothing was
        // saved.
        if(!PlayerPrefs.HasKey("Bus1Color"))
        {
            PlayerPrefs.SetInt("Bus1Color",1);
        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 1)
        {
            // Stored choices are 1-based: a Bus1Color of 3 picks Bus1Colors[2].
            bus1material.color = Bus1Colors[PlayerPrefs.GetInt("Bus1Color") - 1];
        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 2)
        {
            // Renderer.materials gives this renderer its own material instances, so the texture
            // change stays on this bus object.
            Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[PlayerPrefs.GetInt("Bus2Color") - 1];
          
        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 3)
        {
            bus3material.color = Bus3Colors[PlayerPrefs.GetInt("Bus3Color") - 1];
        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 4)
        {
            bus4material.color = Bus4Colors[PlayerPrefs.GetInt("Bus4Color") - 1];
        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 5)
        {
            // Bus 5 uses the same index into two arrays, for material slots 0 and 1, so both
            // arrays must list the choices in the same order and the renderer needs at least two
            // materials.
            Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[PlayerPrefs.GetInt("Bus5Color") - 1];
            Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[PlayerPrefs.GetInt("Bus5Color") - 1];
        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 6)
        {
            Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[PlayerPrefs.GetInt("Bus6Color") - 1];
        }
       if (PlayerPrefs.GetInt("SelectedBusNo") == 7)
        {
            Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[PlayerPrefs.GetInt("Bus7Color") - 1];
        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 8)
        {
            Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[PlayerPrefs.GetInt("Bus8Color") - 1];
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
