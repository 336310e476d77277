/*
 * Form_Main.SetColumns uses this class to choose grid columns. The message class takes priority
 * over the folder name: a contact item stored in a folder named "calendar" still gives
 * IPF.Contact.
 */
namespace JalvoVik
{
    /// <summary>
    /// Tells the Outlook container class (IPF.*) of an item: from its message class, else from the
    /// lower-case folder name, else IPF.Note.
    /// </summary>
    public static class FolderContainerClassHelper
    {
        /// <summary>
        /// Prefix tests ignore case, so "IPM.Note.SMIME" maps to IPF.Note. A null msg, a null class
        /// or an unknown class falls through to the folder name.
        /// </summary>
        public static string GetContainerClass(Aspose.Email.Mapi.MapiMessage msg, string folderName)
        {
            string messageClass = msg?.MessageClass ?? "";
            if (messageClass.StartsWith("IPM.Contact", StringComparison.OrdinalIgnoreCase))
                return "IPF.Contact";
            if (messageClass.StartsWith("IPM.Appointment", StringComparison.OrdinalIgnoreCase))
                return "IPF.Appointment";
            if (messageClass.StartsWith("IPM.Task", StringComparison.OrdinalIgnoreCase))
                return "IPF.Task";
            if (messageClass.StartsWith("IPM.StickyNote", StringComparison.OrdinalIgnoreCase))
                return "IPF.Notes";
            if (messageClass.StartsWith("IPM.Activity", StringComparison.OrdinalIgnoreCase))
                return "IPF.Journal";
            if (messageClass.StartsWith("IPM.Note", StringComparison.OrdinalIgnoreCase))
                return "IPF.Note";

            // Contains here is case-sensitive, which is why SetColumns lowers the name first;
            // "Calendar" passed as it is would match nothing. The order decides overlaps: "task
            // notes" gives IPF.Task.
            string name = folderName ?? "";
            if (name.Contains("contact"))
                return "IPF.Contact";
            if (name.Contains("calendar"))
                return "IPF.Appointment";
            if (name.Contains("task"))
                return "IPF.Task";
            if (name.Contains("notes"))
                return "IPF.Notes";
            if (name.Contains("journal"))
                return "IPF.Journal";
            return "IPF.Note";
        }
    }
}
