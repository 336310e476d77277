using System;
using System.Linq;

namespace JalvoVik.License
{
    /// <summary>
    /// Turns the licence server's raw response body into an enum value. Quotes and spaces around
    /// the name are trimmed and case is ignored; a body that names no value, a number included,
    /// gives the fallback.
    /// </summary>
    public class ConvertStringEnum
    {
        public LicenseTier ConvertStringToLicenseTier(string value)
        {
            return Convert(value, LicenseTier.Demo);
        }

        public ModuleLicenseType ConvertStringToModuleLicenseType(string value)
        {
            return Convert(value, ModuleLicenseType.NotSubscribed);
        }

        public ItemStatus ConvertStringToItemStatus(string value)
        {
            return Convert(value, ItemStatus.Failed);
        }

        /// <summary>
        /// Matches the trimmed text against the enum's names only, so numbers and
        /// comma-separated lists never parse.
        /// </summary>
        private static T Convert<T>(string value, T fallback) where T : struct
        {
            var text = (value ?? "").Trim().Trim('"').Trim();
            var name = Enum.GetNames(typeof(T)).FirstOrDefault(n => string.Equals(n, text, StringComparison.OrdinalIgnoreCase));
            return name == null ? fallback : (T)Enum.Parse(typeof(T), name);
        }
    }
}
