/// <summary>
/// Entries of News.AddOtherJournal.
/// </summary>
public static class OtherNews
{
    public const int WMD = 65;
    public const int SiegeMachine = 66;
}
