using UnityEngine;
using DG.Tweening;

public class EventSetUnitControl : MonoBehaviour {
	private BaseMovement movent;
	private UnitAnimation animation;
	public bool mEnable = true;
	public void Start()
	{
		// Applies mEnable once at Start; the units are resolved from curUnit on first use.
		Movment(mEnable);
		Animation(mEnable);
	}
	/// <summary>
	/// Cached after the first lookup, so a later change of curUnit is not picked up.
	/// </summary>
	public BaseMovement Movent
	{
		get
		{
			if(null==movent)
			{
				movent = GameCtrl.Instance.curUnit.GetComponent<BaseMovement>();
			}
			return movent;
		}
	}
	public UnitAnimation Animation2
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
		// Throws if the current unit has no BaseMovement.
		Movent.enabled = false;
	}
	
	public void EnableMovment()
	{
		Movent.enabled = true;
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
		// A unit without a UnitAnimation is skipped silently.
		if(null!=Animation2)
		{
			Animation2.enabled =true;
		}
	}
	
	public void DisableAnimation()
	{
		if(null!=Animation2)
		{
			Animation2.enabled =false;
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
