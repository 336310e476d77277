namespace JalvoVik
{
    /// <summary>
    /// string.Contains(string, StringComparison), which net48 lacks.
    /// </summary>
    internal static class StringExtensions
    {
        public static bool Contains(this string source, string value, StringComparison comparison)
        {
            return source.IndexOf(value, comparison) >= 0;
        }
    }
}
