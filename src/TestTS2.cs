using UnityEngine;

public class TestTS2 : MonoBehaviour {

	public int hatId=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.P))
		{
			// Pressing P adds hat ids 0 through 17.
			for(int i=0;i<18;i++)
			{
				GameCtrl.Instance.AddHaveHats(i);
			}
		}
	}
}
