/*
 * Drags this object vertically while the left mouse button stays held after a press on its
 * collider. x and z stay fixed, and y is kept between edgeBottomY and edgeTopY.
 */
using UnityEngine;
using System.Collections;

public class DragObjectY : MonoBehaviour {
	
	Vector3 offset;
	
	private Camera curCamera;

	public float edgeBottomY;
	public float edgeTopY;
	void Start () {
		curCamera = Camera.main;
	}
	
	IEnumerator OnMouseDown()
	{
		// Screen-space gap between the object and the cursor at the press, so the object does not
		// jump. Its z supplies the object's depth for ScreenToWorldPoint.
		offset = curCamera.WorldToScreenPoint(transform.position)
			- new Vector3(Input.mousePosition.x,Input.mousePosition.y,0);
		while(Input.GetMouseButton(0))
		{
			this.transform.position = new Vector3(transform.position.x,
			                                      curCamera.ScreenToWorldPoint(Input.mousePosition+offset).y,
			                                      this.transform.position.z);
			
			// Clamps after moving. For example, with edges 0 and 4, a computed y of -1 becomes 0.
			if(transform.position.y<edgeBottomY)
			{
				transform.position = new Vector3(transform.position.x,edgeBottomY,transform.position.z);
			}
			else if(transform.position.y>edgeTopY)
			{
				transform.position = new Vector3(transform.position.x,edgeTopY,transform.position.z);
			}
			yield return 0;
		}
	}
}
