/*
 * Drags this object freely in the screen plane with the mouse, keeping the press offset, until
 * Close is called. After that, drags no longer move it.
 */
using UnityEngine;
using System.Collections;

public class DragObjectAdvance : MonoBehaviour {
	
	Vector3 offset;
	
	private Camera curCamera;
	/// <summary>
	/// Only Close assigns this, so once set it stays set.
	/// </summary>
	private bool closed;
	void Start () {
		curCamera = Camera.main;
	}
	
	IEnumerator OnMouseDown()
	{
		offset = curCamera.WorldToScreenPoint(transform.position)
			- new Vector3(Input.mousePosition.x,Input.mousePosition.y,0);
		while(Input.GetMouseButton(0))
		{
			if(!closed)
			{
				transform.position = curCamera.ScreenToWorldPoint(Input.mousePosition+offset);
			}
			yield return 0;
		}
	}

	public void Close()
	{
		closed = true;
	}
}
