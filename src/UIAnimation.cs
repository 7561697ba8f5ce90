/*
 * Drives a UI figure from animationState each LateUpdate. It snaps the transform to idlePos or
 * downPos and sets the animator parameters so that only the chosen state's flag is on.
 */
using UnityEngine;

public class UIAnimation : MonoBehaviour {

    [SerializeField]
    private string m_MovingKey = "Moving";
    [SerializeField]
    private string m_JumpingKey = "Jumping";
    [SerializeField]
    private string m_SpeedYKey = "SpeedY";
    [SerializeField]
    private string m_AttackingKey = "AttackID";

    private Animator m_Ani;
    public Transform idlePos;
    public Transform downPos;

    public EUIAnimationState animationState;
    private Animator Ani
    {
        get { return m_Ani ?? (m_Ani = GetComponent<Animator>()); }
    }
    void Start()
    {

    }
   /// <summary>
   /// Every state parameter is written each frame, so switching state also clears the previous
   /// state's flag.
   /// </summary>
   private void LateUpdate()
    {
        if (animationState == EUIAnimationState.Idle)
        {
            transform.position = idlePos.position;
        }

        // Down moves the figure to downPos and sets the attack float to 1. Idle, Move and Jump use
        // idlePos, and any other state keeps the current position.
        if (animationState == EUIAnimationState.Down)
        {
            Ani.SetFloat(m_AttackingKey, 1);
            transform.position = downPos.position;
        }
        else
            Ani.SetFloat(m_AttackingKey, 0);

        if (animationState == EUIAnimationState.Move)
        {
            Ani.SetBool(m_MovingKey, true);
          transform.position = idlePos.position;
        }
        else
            Ani.SetBool(m_MovingKey, false);

        //control Jump Animation
        if (animationState == EUIAnimationState.Jump)
        {
            Ani.SetBool(m_JumpingKey, true);
            transform.position = idlePos.position;
        }
        else
            Ani.SetBool(m_JumpingKey, false);
    }

}
