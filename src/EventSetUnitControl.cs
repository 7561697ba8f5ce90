/*
 * Enables or disables the current unit's movement and animation components, and applies mEnable to
 * both at Start. Both components are looked up lazily through the game controller's current unit
 * and then cached. They therefore belong to whichever unit was current at first use.
 */
using UnityEngine;
using DG.Tweening;

public class EventSetUnitControl : MonoBehaviour {
	private BaseMovement movement;
	private UnitAnimation animation;
	public bool mEnable = true;
	public void Start()
	{
		Movment(mEnable);
		Animation(mEnable);
	}
	/// <summary>
	/// Found on the unit object itself on first access, then reused while it is non-null.
	/// </summary>
	public BaseMovement Movement
	{
		get
		{
			if(null==movement)
			{
				movement = GameCtrl.Instance.curUnit.GetComponent<BaseMovement>();
			}
			return movement;
		}
	}
	/// <summary>
	/// GetComponentInChildren also checks the unit object itself before its children.
	/// </summary>
	public UnitAnimation UnitAnimation
	{
		get
		{
			if(null==animation)
			{
				animation = GameCtrl.Instance.curUnit.GetComponentInChildren<UnitAnimation>();
			}
			return animation;
		}
	}

	public void DisableMovement()
	{
		Movement.enabled = false;
	}
	
	public void EnableMovment()
	{
		Movement.enabled = true;
	}

	public void Movment(bool enable)
	{
		if(enable)
		{
			EnableMovment();
		}
		else
		{
			DisableMovement();
		}
	}

	public void EnableAnimation()
	{
		// Does nothing when the unit has no UnitAnimation.
		if(null!=UnitAnimation)
		{
			UnitAnimation.enabled =true;
		}
	}
	
	public void DisableAnimation()
	{
		if(null!=UnitAnimation)
		{
			UnitAnimation.enabled =false;
		}
	}	

	public void Animation(bool enable)
	{
		if(enable)
		{
			EnableAnimation();
		}
		else
		{
			DisableAnimation();
		}
	}
}
