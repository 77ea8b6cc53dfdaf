namespace Licensing
{
    /// <summary>
    /// The licence dialog's choice: Level1 keep evaluating, Level2 exit, Level3 a valid key.
    /// default(Level) is none of them: no choice made.
    /// </summary>
    internal enum Level
    {
        Level1 = 1,
        Level2,
        Level3
    }
}
