using UnityEngine;
using UnityEngine.UI;
public class MainManueCamers : MonoBehaviour {

	public GameObject EnterName;
	public Text Name;
	public Text StateHS;
	public Text StateName;
	public Text scoor;
	void Awake()
	{
		// The name-entry panel is hidden in Awake, so it never shows for a frame before Start.
		EnterName.SetActive (false);
	}
	// Use this for initialization
	void Start () {
		Name.text = PlayerPrefs.GetString ("PlayerName");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
