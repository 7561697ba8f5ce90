/*
 * At start, test mode shows the unit and hides the UI root and background; otherwise it does the
 * reverse.
 */
using UnityEngine;
public class ZLevelEditor : MonoBehaviour {

    public GameObject uiRoot;
    public GameObject uiBG;
    public GameObject unit;
    //测试模式
    public bool test = false;

	void Start () {
        uiRoot.SetActive(!test);
        uiBG.SetActive(!test);
        unit.SetActive(test);
      
    }
	
	void Update () {

	}
}
