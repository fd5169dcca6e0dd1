/// <summary>
/// Party.hostileType: what a hostile party hunts (3, towns, is set by Pathing).
/// </summary>
public static class HostileType
{
    public const int Base = 1;
    public const int Raiders = 2;
    public const int Captured = 4;
}
