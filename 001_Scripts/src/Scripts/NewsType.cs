/// <summary>
/// Entries of News.AddNews and News.AddSpyNews.
/// </summary>
public static class NewsType
{
    public const int BanditAttack = 0;
    public const int RaiderWon = 11;
    public const int BanditLost = 12;
    public const int RaiderLost = 13;
    public const int Napalm = 21;
    public const int Load = 0;
    public const int Unload = 1;
}
