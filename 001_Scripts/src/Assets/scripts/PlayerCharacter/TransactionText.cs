/// <summary>
/// Entries of News.AddTransactions.
/// </summary>
public enum TransactionText
{
    governor = 50,
    graft = 51,
}
