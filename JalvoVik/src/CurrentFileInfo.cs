/*
 * Shares the current file's name through one static, settable property.
 */
namespace JalvoVik;
public class CurrentFileInfo
{
    public static string CurrentFileName { get; set; } = string.Empty;
}
