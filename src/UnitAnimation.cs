/*
 * Each frame, copies the movement and game state of the UnitMovement on this object or a parent
 * into Animator parameters. Kill spawns a particle that lasts two seconds.
 */
using UnityEngine;

[DisallowMultipleComponent]
[RequireComponent(typeof(Animator))]
public class UnitAnimation : MonoBehaviour
{
    [SerializeField]
    private Transform m_DiedParticlePrefab;

    [SerializeField]
    private string m_MovingKey = "Moving";

    [SerializeField]
    private string m_JumpingKey = "Jumping";

    [SerializeField]
    private string m_SpeedYKey = "SpeedY";

    [SerializeField]
    private string m_AttackingKey = "AttackID";

    private string m_GameOverKey = "gameover";

    private Animator m_Ani;
    private UnitMovement m_Movement;

    private Animator Ani
    {
        get { return m_Ani ?? (m_Ani = GetComponent<Animator>()); }
    }
    private UnitMovement Movement
    {
        get { return m_Movement ?? (m_Movement = GetComponentInParent<UnitMovement>()); }
    }

    void Update()
    {
        Ani.SetBool(m_MovingKey, Mathf.Abs(Movement.AimSpeed) > 0.01f);

        // Vertical speeds within 0.1 either way do not count as jumping even off the ground; for
        // example, SpeedY 0.05 leaves Jumping false.
        Ani.SetBool(m_JumpingKey, !Movement.IsGrounded && Mathf.Abs(Movement.SpeedY) > 0.1f);

        Ani.SetBool(m_GameOverKey, GameCtrl.Instance.gameState == EGameState.GameOver);

        Ani.SetFloat(m_SpeedYKey, Movement.SpeedY);

        if (!Movement.isNpc)
        {
            // Only non-NPC units get the attack value: 1 when GameResult is true, else 0.
            Ani.SetFloat(m_AttackingKey, GameCtrl.Instance.GameResult ? 1 : 0);
        }
    }

    public void Kill()
    {
        if (m_DiedParticlePrefab)
        {
            Transform particle = Instantiate(m_DiedParticlePrefab, transform.position, Quaternion.identity);
            // Only the particle is destroyed, after 2 seconds; the unit itself is not removed
            // here.
            Destroy(particle.gameObject, 2f);
        }
    }
}
