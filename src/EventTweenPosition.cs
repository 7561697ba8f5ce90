/*
 * Tweens targetObject's local position to endPos and, when haveCallBack is set, back to starPos,
 * optionally repeating. Both tweeners are built lazily, kept with SetAutoKill(false), and replayed
 * with Restart. Starting one direction completes the other if it is still playing. Pressing P also
 * calls Play.
 */
using UnityEngine;
using DG.Tweening;

public class EventTweenPosition : MonoBehaviour {
	public GameObject targetObject;
	private Tweener tweener1;
	private Tweener tweener2;
	public Vector3 starPos;
	public Vector3 endPos;
	public Ease forwardEase = Ease.Linear;
	public float forwardTime;
	public Ease backwardEase = Ease.Linear;
	public float backwardTime;
	public bool loop;
	public bool playOnStart;
	public bool haveCallBack =true;
	void Start () {
		if(playOnStart)
		{
			Play();
		}
	}

	public void Play()
	{
		// The first call builds the forward tween, which starts on creation; later calls restart
		// it.
		if(null==tweener1)
		{
			tweener1 = GetTweener1();
		}
		else
		{
			// Complete snaps to starPos and runs the backward callback before the forward restart.
			if(null!=tweener2 && tweener2.IsPlaying())
			{
				tweener2.Complete();
			}
			tweener1.Restart();
		}
	}

	public void PlayForward()
	{
		if(null==tweener1)
		{
			tweener1 = GetTweener1();
		}
		else
		{
			if(null!=tweener2 && tweener2.IsPlaying())
			{
				tweener2.Complete();
			}
			tweener1.Restart();
		}
	}

	public void PlayBackward()
	{
		if(null==tweener2)
		{
			tweener2 = GetTweener2();
		}
		else
		{
			if(null!=tweener1 && tweener1.IsPlaying())
			{
				tweener1.Complete();
			}
			tweener2.Restart();
		}
	}

	private Tweener GetTweener1()
	{
		Tweener tw =targetObject.transform.DOLocalMove(endPos,forwardTime);
		// Keeps the tweener after it finishes so that Restart can replay it.
		tw.SetAutoKill(false);
		if(haveCallBack)
		{
			tw.OnComplete(OnTweener1Complete);
		}
		tw.SetEase(forwardEase);
		return tw;
	}

	private Tweener GetTweener2()
	{
		// The backward tween starts from wherever the object is when it is first built.
		Tweener tw =targetObject.transform.DOLocalMove(starPos,backwardTime);
		tw.SetAutoKill(false);
		if(haveCallBack)
		{
			tw.OnComplete(OnTweener2Complete);
		}
		tw.SetEase(backwardEase);
		return tw;
	}

	private void OnTweener1Complete()
	{
		// Forward completion chains the backward tween, so with callbacks one Play runs out and
		// back.
		if(null==tweener2)
		{
			tweener2 = GetTweener2();
		}
		else
		{
			tweener2.Restart();
		}
		Debug.Log("OnTweener1Complete");
	}

	private void OnTweener2Complete()
	{
		Debug.Log("OnTweener2Complete");
		// With loop on, each backward finish calls Play, repeating the round trip without end.
		if(loop)
		{
			Play();
		}
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.R))
		{
		}
		if(Input.GetKeyDown(KeyCode.P))
		{
			Play();
		}
	}
}
