using UnityEngine;
using UnityEngine.UI;

public class uiInstruction : MonoBehaviour {
	
	public Material m1;
	public Material m2;
	int d1;
	int d2;
	bool flag;
	// Use this for initialization
	void Start () {
		flag = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(flag){
			d1++;
			if (d1 == 31)
			{
				GetComponent<Renderer>().material = m1;
				flag = false;
				d1 = 0;
			}
		}
		
		if(!flag)
		{
			d2++;
			if (d2 == 31)
			{
				GetComponent<Renderer>().material = m2;
				flag = true;
				d2 = 0;
			}
		}
	}
}
