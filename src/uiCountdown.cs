using UnityEngine;
using UnityEngine.UI;

public class uiCountdown : MonoBehaviour {
	Text t;
	
	// Use this for initialization
	void Start () {
		t = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void ctext(int a)
	{
		if(a==0)
			t.text = string.Empty;
		else
		t.text = a.ToString();
	}
	
}
