// Stand-in for the paid Aspose.Email library, written for this project: mail message and its MSG/EML/HTML output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using MimeKit;

namespace Aspose.Email
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            // This stub throws for every stream, unlike Aspose.Email, which applies a valid
            // licence without throwing; Program catches the exception and logs it.
            throw new InvalidOperationException("The Aspose.Email stand-in cannot verify any licence.");
        }
    }

    public class SaveOptions
    {
        private SaveOptions()
        {
        }

        public static SaveOptions DefaultMsg { get; } = new SaveOptions();
        public static SaveOptions DefaultEml { get; } = new SaveOptions();
        public static SaveOptions DefaultHtml { get; } = new SaveOptions();
    }

    public class MailAddress
    {
        public MailAddress(string address, string displayName = null)
        {
            Address = address;
            DisplayName = displayName;
        }

        public string Address { get; set; }
        public string DisplayName { get; set; }

        public override string ToString() => string.IsNullOrEmpty(DisplayName) ? Address : DisplayName + " <" + Address + ">";
    }

    public class MailAddressCollection : List<MailAddress>
    {
        public override string ToString() => string.Join(", ", this);
    }

    public class Attachment
    {
        public Attachment(byte[] content, string name, string contentType = null)
        {
            Content = content;
            Name = name;
            ContentType = contentType;
        }

        public string Name { get; set; }
        public string ContentType { get; set; }
        public byte[] Content { get; set; }
    }

    public class MailMessage
    {
        public MailAddress From { get; set; }
        public MailAddressCollection To { get; set; } = new MailAddressCollection();
        public MailAddressCollection CC { get; set; } = new MailAddressCollection();
        public string Subject { get; set; }
        public DateTime Date { get; set; }
        public string Body { get; set; }
        public string HtmlBody { get; set; }
        public List<Attachment> Attachments { get; set; } = new List<Attachment>();

        public void Save(string path, SaveOptions options)
        {
            using (var file = File.Create(path))
                Save(file, options);
        }

        public void Save(Stream stream, SaveOptions options)
        {
            if (options == SaveOptions.DefaultMsg)
                SaveMsg(stream);
            else if (options == SaveOptions.DefaultEml)
                ToMime().WriteTo(stream);
            else if (options == SaveOptions.DefaultHtml)
                SaveHtml(stream);
            else
                throw new ArgumentException("Unknown save options.", nameof(options));
        }

        private void SaveMsg(Stream stream)
        {
            var from = string.IsNullOrEmpty(From?.Address) ? new MailAddress("unknown@unknown", From?.DisplayName) : From;
            using (var email = new MsgKit.Email(new MsgKit.Sender(from.Address, from.DisplayName ?? ""), Subject ?? ""))
            {
                foreach (var a in To)
                    email.Recipients.AddTo(a.Address, a.DisplayName ?? "");
                foreach (var a in CC)
                    email.Recipients.AddCc(a.Address, a.DisplayName ?? "");
                email.BodyText = Body;
                email.BodyHtml = HtmlBody;
                if (Date != DateTime.MinValue)
                    email.SentOn = Date.ToUniversalTime();
                foreach (var a in Attachments)
                    email.Attachments.Add(new MemoryStream(a.Content ?? new byte[0]), a.Name);
                var buffer = new MemoryStream();
                email.Save(buffer);
                buffer.Position = 0;
                buffer.CopyTo(stream);
            }
        }

        private MimeMessage ToMime()
        {
            var mime = new MimeMessage();
            if (!string.IsNullOrEmpty(From?.Address))
                mime.From.Add(new MailboxAddress(From.DisplayName ?? "", From.Address));
            mime.To.AddRange(To.Select(a => new MailboxAddress(a.DisplayName ?? "", a.Address)));
            mime.Cc.AddRange(CC.Select(a => new MailboxAddress(a.DisplayName ?? "", a.Address)));
            mime.Subject = Subject ?? "";
            if (Date != DateTime.MinValue)
                mime.Date = Date;
            var builder = new BodyBuilder { TextBody = Body, HtmlBody = HtmlBody };
            foreach (var a in Attachments)
            {
                if (string.IsNullOrEmpty(a.ContentType))
                    builder.Attachments.Add(a.Name, a.Content ?? new byte[0]);
                else
                    builder.Attachments.Add(a.Name, a.Content ?? new byte[0], MimeKit.ContentType.Parse(a.ContentType));
            }
            mime.Body = builder.ToMessageBody();
            return mime;
        }

        private void SaveHtml(Stream stream)
        {
            var html = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>")
                .Append(WebUtility.HtmlEncode(Subject ?? "")).Append("</title></head><body>\n<table>\n");
            var date = Date == DateTime.MinValue ? "" : Date.ToUniversalTime().ToString("r", CultureInfo.InvariantCulture);
            foreach (var row in new[] { ("From", From?.ToString()), ("To", To.ToString()), ("Cc", CC.ToString()), ("Subject", Subject), ("Date", date) })
                html.Append("<tr><th align=\"left\">").Append(row.Item1).Append(":</th><td>").Append(WebUtility.HtmlEncode(row.Item2 ?? "")).Append("</td></tr>\n");
            html.Append("</table>\n<hr>\n")
                .Append(string.IsNullOrEmpty(HtmlBody) ? "<pre>" + WebUtility.HtmlEncode(Body ?? "") + "</pre>" : HtmlBody)
                .Append("\n</body></html>\n");
            var bytes = Encoding.UTF8.GetBytes(html.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
