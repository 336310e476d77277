/*
 * Plain settable properties with no validation, so nothing here keeps FilterStartDate before
 * FilterEndDate or MaxSplitFileSizeLimit above zero; an unset date is DateTime.MinValue and an
 * unset number is zero.
 */
namespace JalvoVik.Utilities
{
    /// <summary>
    /// The choices that FilterAndExport gathers and Form_progressBar converts by.
    /// </summary>
    public class CExportOptions
    {
        public EnumExportFormat TargetEnumExportFormat { get; set; }
        public string DestinationPath { get; set; }
        public bool IsSplitLargeMailboxEnabled { get; set; }
        public long MaxSplitFileSizeLimit { get; set; }
        public bool IsDateFilterApplied { get; set; }
        public DateTime FilterStartDate { get; set; }
        public DateTime FilterEndDate { get; set; }
        public bool OtherFilterApplied { get; set; }
        public EnumItemCategory TargetEnumItemCategory { get; set; }
        public bool SkipEmptyFolders { get; set; }
        public bool SkipDeletedItems { get; set; }
    }
}
