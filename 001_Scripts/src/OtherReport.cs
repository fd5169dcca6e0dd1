/// <summary>
/// Entries of News.AddOtherJournal.
/// </summary>
public static class OtherReport
{
    /// <summary>
    /// Journal entry value that marks a duel when passed to News.AddOtherJournal.
    /// </summary>
    public const int Duel = 50;
}
