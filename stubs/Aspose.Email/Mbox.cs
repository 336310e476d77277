// Stand-in for the paid Aspose.Email library, written for this project: mboxrd writer.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Aspose.Email.Storage.Mbox
{
    public class MboxrdStorageWriter : IDisposable
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private readonly FileStream _file;

        public MboxrdStorageWriter(string path, bool append)
        {
            _file = new FileStream(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write);
        }

        public void WriteMessage(MailMessage message)
        {
            var eml = new MemoryStream();
            message.Save(eml, SaveOptions.DefaultEml);
            var text = Regex.Replace(Latin1.GetString(eml.ToArray()), "^(>*From )", ">$1", RegexOptions.Multiline);
            var date = message.Date.ToUniversalTime();
            var sender = string.IsNullOrEmpty(message.From?.Address) ? "MAILER-DAEMON" : message.From.Address;
            var asctime = date.ToString("ddd MMM ", CultureInfo.InvariantCulture) + date.Day.ToString().PadLeft(2)
                + date.ToString(" HH:mm:ss yyyy", CultureInfo.InvariantCulture);
            var bytes = Latin1.GetBytes("From " + sender + " " + asctime + "\n" + text + (text.EndsWith("\n") ? "" : "\n") + "\n");
            _file.Write(bytes, 0, bytes.Length);
        }

        public void Dispose() => _file.Dispose();
    }
}
