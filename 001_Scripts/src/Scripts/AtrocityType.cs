/// <summary>
/// Location.atrocityType (the index of its destruction sprite).
/// </summary>
public static class AtrocityType
{
    public const int Napalm = 0;
    public const int MustardGas = 1;
    public const int TacticalNuke = 2;
}
