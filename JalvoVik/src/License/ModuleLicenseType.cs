namespace JalvoVik.License
{
    /// <summary>
    /// The user's licence for one module; NotSubscribed is also what any failed check falls back to.
    /// </summary>
    public enum ModuleLicenseType
    {
        NotSubscribed,
        Subscribed
    }
}
