namespace JalvoVik.License
{
    /// <summary>
    /// The user's overall licence for a tool; Demo is also what any failed check falls back to.
    /// </summary>
    public enum LicenseTier
    {
        Demo,
        Standard,
        Professional
    }
}
