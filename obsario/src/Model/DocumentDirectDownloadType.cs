/*
 * Lower-case download kinds: an import file or a receipt.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DocumentDirectDownloadType
    {
        public const string Import = "import";
        public const string Receipt = "receipt";
    }
}
