/// <summary>
/// The poses of a menu character.
/// </summary>
public enum EUIAnimationState
{
    Idle,
    Move,
    Jump,
    Down,
}
