namespace JalvoVik
{
    public enum EnumExportFormat
    {
        PST,
        EML,
        MSG,
        HTML,
        TXT,
        EMLX,
        MBOX,
        PDF,
        DOCX,
        JSON
    }

    /// <summary>
    /// In the order of FilterAndExport's comboBoxItemType, which is cast from its index.
    /// </summary>
    public enum EnumItemCategory
    {
        ALL,
        MAIL,
        CONTACT,
        TASK,
        CALENDAR
    }
}
