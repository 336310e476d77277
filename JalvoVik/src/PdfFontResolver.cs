/*
 * Hands PDFsharp one TrueType font for every request: ResolveTypeface maps any family and style to
 * a single face name, and GetFont returns that font's bytes, read once from the first candidate
 * path that exists and shared by all later calls.
 */
using PdfSharp.Fonts;

namespace JalvoVik
{
    /// <summary>
    /// Serves PDFsharp one TrueType font, the first found of a few candidate paths, for every typeface it asks for.
    /// </summary>
    public class PdfFontResolver : IFontResolver
    {
        public const string FaceName = "ExportFont";

        private static readonly string[] s_candidatePaths =
        {
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
            @"C:\Windows\Fonts\arial.ttf"
        };

        private static readonly Lazy<byte[]> s_fontData = new(LoadFont);

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            // The flags fill FontResolverInfo's simulate-bold and simulate-italic arguments, so
            // PDFsharp simulates bold and italic text from the one regular face.
            return new FontResolverInfo(FaceName, bold, italic);
        }

        public byte[] GetFont(string faceName)
        {
            return s_fontData.Value;
        }

        private static byte[] LoadFont()
        {
            foreach (string path in s_candidatePaths)
            {
                if (File.Exists(path))
                    return File.ReadAllBytes(path);
            }
            // This is thrown on the first GetFont call when neither path exists, and the Lazy then
            // rethrows the same exception on later calls.
            throw new FileNotFoundException("No TrueType font found for PDF export: " + string.Join(", ", s_candidatePaths));
        }
    }
}
