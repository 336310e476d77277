/*
 * Writes one time-stamped line per call to a .log file named after the tool, in a folder of that
 * name under the application data folder. The constructor creates the folder. A static lock makes
 * appends from every instance in the process happen one at a time.
 */
namespace CommonAPI
{
    /// <summary>
    /// Appends time-stamped lines to the tool's log file under the user's application data folder.
    /// </summary>
    public class LogGenerator
    {
        private static readonly object s_lock = new();

        public string LogFilePath { get; }

        public LogGenerator(string toolName)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), toolName);
            Directory.CreateDirectory(folder);
            LogFilePath = Path.Combine(folder, toolName + ".log");
        }

        public void WriteLog(string message)
        {
            try
            {
                lock (s_lock)
                {
                    // Any exception, including a failed append, is caught and dropped, so WriteLog
                    // never throws to its caller.
                    File.AppendAllText(LogFilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {message}{Environment.NewLine}");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
