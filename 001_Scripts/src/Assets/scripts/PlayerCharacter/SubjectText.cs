/// <summary>
/// Entries of News.AddNews.
/// </summary>
public enum SubjectText
{
    governor = 20,
}
