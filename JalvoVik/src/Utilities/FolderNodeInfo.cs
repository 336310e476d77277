namespace JalvoVik.Utilities
{
    /// <summary>
    /// A folder of the open archive, keyed in the main window's folder map by its path ("Inbox/Projects").
    /// </summary>
    public class FolderNodeInfo
    {
        public Aspose.Email.Storage.Olm.OlmFolder Folder { get; set; }
        public string FolderPath { get; set; }
    }
}
