// Stand-in for the paid Aspose.Email library, written for this project. A plain stand-in, not a PST writer:
// the "PST" is a ZIP container with a directory entry per folder and each message saved as .msg.
using System;
using System.IO;
using System.IO.Compression;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion
    {
        Unicode
    }

    public class PersonalStorage : IDisposable
    {
        private PersonalStorage(FileStream file)
        {
            File = file;
            Zip = new ZipArchive(file, ZipArchiveMode.Create);
            RootFolder = new FolderInfo(this, "");
        }

        internal FileStream File { get; }
        internal ZipArchive Zip { get; }
        public FolderInfo RootFolder { get; set; }

        /// <summary>
        /// The version argument is ignored in this stub, which writes the same ZIP container for
        /// every value, unlike Aspose.Email, which creates a PST file in the format the version
        /// names.
        /// </summary>
        public static PersonalStorage Create(string path, FileFormatVersion version) =>
            new PersonalStorage(new FileStream(path, FileMode.Create, FileAccess.ReadWrite));

        public void Dispose() => Zip.Dispose();
    }

    public class FolderInfo
    {
        private readonly PersonalStorage _storage;
        private readonly string _path;
        private int _messageCount;

        internal FolderInfo(PersonalStorage storage, string path)
        {
            _storage = storage;
            _path = path;
        }

        public FolderInfo AddSubFolder(string name)
        {
            var folder = new FolderInfo(_storage, _path + name + "/");
            _storage.Zip.CreateEntry(folder._path);
            return folder;
        }

        public void AddMessage(MapiMessage message)
        {
            var msg = new MemoryStream();
            message.ToMailMessage(new MailConversionOptions()).Save(msg, SaveOptions.DefaultMsg);
            using (var entry = _storage.Zip.CreateEntry(_path + ++_messageCount + ".msg").Open())
                msg.WriteTo(entry);
            _storage.File.Flush();
        }
    }
}
