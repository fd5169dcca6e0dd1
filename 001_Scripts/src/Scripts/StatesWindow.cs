/// <summary>
/// The laws by name (the numbers of Law).
/// </summary>
public static class StatesWindow
{
    public enum Laws
    {
        MamalukeTithes = 26,
    }
}
