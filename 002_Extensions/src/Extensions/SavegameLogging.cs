/*
 * Flags checked against Savegame.Logging with bitwise AND; combinable.
 */
namespace SavegamePro
{
    public enum LogLevel
    {
        Off = 0,
        Serialization = 1 << 0, // 0 0001
        ReadingWriting = 1 << 2, // 0 0100
        Keys = 1 << 3, // 0 1000
    }
}
