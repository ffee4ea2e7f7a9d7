/// <summary>
/// Two registration states, None and Over; None is the default value.
/// </summary>
public enum RegisterStatus
{
    None,
    Over
}
