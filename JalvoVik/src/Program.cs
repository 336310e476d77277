/*
 * Starts the program in three steps: it applies the mail library licence from Lib.AsposeLicense
 * when that text is not empty, asks the licence service which edition to run, and then opens the
 * main window with that edition. A failure in the first or second step is written to the console
 * and the program goes on, so a failed licence check ends up as the trial edition.
 */
using System.Configuration;
using JalvoVik.License;

namespace JalvoVik
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var lic = Lib.AsposeLicense.Get();
            if (!string.IsNullOrEmpty(lic))
            {
                try
                {
                    // SetLicense takes a stream, so the licence text is wrapped as UTF-8 bytes in
                    // memory.
                    using var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(lic));
                    new Aspose.Email.License().SetLicense(stream);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Library licence not applied: " + ex.Message);
                }
            }

            // Checked before any window exists, so the client's blocking calls hold up no UI thread.
            var client = new LicenseApiClient(new LicenseAuthService(ConfigurationManager.AppSettings["LicenseApiBaseUrl"]));
            var toolVersion = GetToolVersion(client, Environment.UserName);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form_Main(toolVersion));
        }

        /// <summary>
        /// The licensed version only when the user's tool licence is not Demo and the module is subscribed.
        /// </summary>
        internal static ToolVersion GetToolVersion(LicenseApiClient client, string user)
        {
            try
            {
                // GetAwaiter().GetResult() blocks until the call finishes and rethrows any failure
                // as the original exception, not as an AggregateException.
                var tier = client.GetLicenceStatus(user, CToolDetails.ToolId).GetAwaiter().GetResult();
                if (tier != LicenseTier.Demo)
                {
                    // This is asked only when the tier is not Demo; any module answer other than
                    // NotSubscribed grants the full edition.
                    var module = client.GetModuleVersion(user, CToolDetails.ToolId.ToString(), CToolDetails.ModuleId.ToString()).GetAwaiter().GetResult();
                    if (module != ModuleLicenseType.NotSubscribed)
                        return ToolVersion.FullWindowsOST_and_OLMToPST1;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Licence check failed: " + ex.Message);
            }
            return ToolVersion.TrialWindowsOST_and_OLMToPST1;
        }
    }
}
