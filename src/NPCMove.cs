using UnityEngine;

[RequireComponent(typeof(UnitMovement))]
public class NPCMove : MonoBehaviour {

	private UnitMovement movement;
	/// <summary>
	/// Looks the component up lazily on first use.
	/// </summary>
	public UnitMovement Movement
	{
		get
		{
			if(null == movement)
			{
				movement = this.GetComponent<UnitMovement>();
			}
			return movement;
		}
		set
		{
			movement = value;
		}
	}
	public int moveDirection;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Sends the direction every frame, so StopMove takes effect on the next Update.
		Movement.Move(moveDirection);
	}

	public void StopMove()
	{
		moveDirection = 0;
	}
}
