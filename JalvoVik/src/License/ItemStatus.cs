namespace JalvoVik.License
{
    /// <summary>
    /// Whether a file was recorded against the licence quota; Failed is also the fallback.
    /// </summary>
    public enum ItemStatus
    {
        Failed,
        Added
    }
}
