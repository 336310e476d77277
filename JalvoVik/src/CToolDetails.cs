/*
 * Holds fixed application settings as static getter-only properties: display captions, licensing
 * names, numeric identifiers, the open-dialog filter, web link addresses and a demo limit.
 */
namespace JalvoVik;
public class CToolDetails
{
    public static string ToolTitle { get; } = "Solrevo OLM to PST";
    public static string LicenseToolName { get; } = "Solrevo OLM to PST";
    public static int ToolId { get; } = 42;
    public static string LicenseModuleName { get; } = "Solrevo OLM to PST";
    public static int ModuleId { get; } = 46;
    public static string OpenFileText { get; } = "Open OLM File";
    public static string WelcomeText { get; } = "Welcome to ";
    public static string WelcomeToolName { get; } = "Solrevo OLM to PST";
    /// <summary>
    /// Uses the WinForms file-dialog filter format, a description and a pattern joined by a pipe,
    /// so the dialog lists only files ending in .olm.
    /// </summary>
    public static string FileSupport { get; } = "OLM Files (*.olm)|*.olm";
    public static string ToolHomeLink { get; } =
        "https://www.vendor.example/products/olm-to-pst-converter";
    public static string ToolBuyLink { get; } =
        "https://www.vendor.example/products/olm-to-pst-converter/buy-online";
    public static int DemoLimit { get; } = 25;
}
