/*
 * Whether a company bank transfer produces no file, a transfer file, or an accounting transfer
 * file.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class CompanyBankTransferFileType
    {
        public const string None = "None";
        public const string FileTransfer = "FileTransfer";
        public const string AccountingFileTransfer = "AccountingFileTransfer";

    }
}
