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

        public static string c6a66c80c2ad7fd9b3f152e42db876ab1(int id) { return GetString(id); }
    }
}
