/// <summary>
/// Entries of News.AddOtherJournal.
/// </summary>
public enum JournalText
{
    tradesmanRecruited = 0,
    hostageCaptured = 1,
    reportGraft = 53,
    becameGovernor = 64,
    diseaseRemoved = 70,
}
