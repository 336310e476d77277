namespace JalvoVik.License
{
    /// <summary>
    /// The edition the program runs as: the trial until the licence check grants the full one.
    /// </summary>
    public enum ToolVersion
    {
        TrialWindowsOST_and_OLMToPST1,
        FullWindowsOST_and_OLMToPST1
    }
}
