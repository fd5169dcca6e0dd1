/// <summary>
/// The journal entries by name (the numbers of News.AddOtherJournal).
/// </summary>
public static class Journal
{
    public static class JournalTypeList
    {
        public enum List
        {
            /// <summary>
            /// Entries are matched by this number, so changing 17 selects a different journal
            /// entry.
            /// </summary>
            BuildingComplete = 17,
        }
    }
}
