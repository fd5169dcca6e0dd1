/// <summary>
/// Location.atrocityType (the index of its destruction sprite).
/// </summary>
public static class AtrocityType
{
    public const int Napalm = 0;
}
