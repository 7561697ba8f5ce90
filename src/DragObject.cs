/*
 * Drags this object sideways while the left mouse button stays held after a press on its collider.
 * y and z stay fixed, and x is kept between edgeLeftX and edgeRightX.
 */
using UnityEngine;
using System.Collections;

public class DragObject : MonoBehaviour {

	Vector3 offset;

	private Camera curCamera;

	public float edgeLeftX;
	public float edgeRightX;
	void Start () {
		curCamera = Camera.main;
	}
	
	IEnumerator OnMouseDown()
	{
		// Screen-space gap between the object and the cursor at the press, so the object keeps its
		// grip point instead of jumping to the cursor. Its z carries the object's depth into
		// ScreenToWorldPoint.
		offset = curCamera.WorldToScreenPoint(transform.position)
			- new Vector3(Input.mousePosition.x,Input.mousePosition.y,0);
		while(Input.GetMouseButton(0))
		{
			this.transform.position = new Vector3(curCamera.ScreenToWorldPoint(Input.mousePosition+offset).x,
			                                      this.transform.position.y,
			                                      this.transform.position.z);

			// Clamps after moving. For example, with edges -2 and 2, a computed x of 3.5 becomes
			// 2.
			if(transform.position.x<edgeLeftX)
			{
				transform.position = new Vector3(edgeLeftX,transform.position.y,transform.position.z);
			}
			else if(transform.position.x>edgeRightX)
			{
				transform.position = new Vector3(edgeRightX,transform.position.y,transform.position.z);
			}
			// Waits one frame per pass until the button is released.
			yield return 0;
		}
	}
}
