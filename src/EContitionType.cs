/// <summary>
/// How a trigger combines its conditions.
/// </summary>
public enum EContitionType
{
    AND,
    OR,
    NOT,
}
