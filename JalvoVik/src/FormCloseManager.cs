namespace JalvoVik
{
    /// <summary>
    /// Set by a dialog just before it closes itself, so that its closing handlers let that close
    /// through and ask the user only when the close is manual.
    /// </summary>
    public static class FormCloseManager
    {
        public static volatile bool IsAutoClosing;
    }
}
