using UnityEngine;

/// <summary>
/// Walks the unit along x at AimSpeed while enabled, and reports its vertical speed and ground contact.
/// </summary>
public class UnitMovement : BaseMovement {
	public float speed = 2f;
	public bool isNpc;
	private float m_AimSpeed;
	private float m_SpeedY;
	private float m_LastY;
	private int m_Contacts;

	public float AimSpeed { get { return m_AimSpeed; } }
	public float SpeedY { get { return m_SpeedY; } }
	/// <summary>
	/// Holds while the unit touches another collider.
	/// </summary>
	public bool IsGrounded { get { return m_Contacts > 0; } }

	void Start () {
		m_LastY = transform.position.y;
	}

	public void Move(int direction)
	{
		m_AimSpeed = direction * speed;
	}

	void Update () {
		// The vertical speed over the last frame, whatever moved the unit.
		m_SpeedY = (transform.position.y - m_LastY) / Time.deltaTime;
		m_LastY = transform.position.y;
		transform.position += new Vector3(m_AimSpeed * Time.deltaTime, 0, 0);
	}

	void OnCollisionEnter2D(Collision2D collision2d)
	{
		m_Contacts++;
	}

	void OnCollisionExit2D(Collision2D collision2d)
	{
		m_Contacts--;
	}
}
