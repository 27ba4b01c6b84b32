namespace App
{
    /// <summary>
    /// The program's string table. The texts are not part of the sources, so every lookup gives a
    /// visible placeholder made from the id alone.
    /// </summary>
    internal static class StringTable
    {
        public static string GetString(int id)
        {
            return "[" + id + "]";
        }

        public static string Get(int id) { return GetString(id); }
    }
}
