/*
 * Where a document came from: the device gallery or camera, mail in two variants, mobile sharing,
 * a connector, or the application itself.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DocumentSource
    {
        public const string Gallery = "Gallery";
        public const string Camera = "Camera";
        public const string Mail = "Mail";
        public const string EgenciaMail = "EgenciaMail";
        public const string MobileShare = "MobileShare";
        public const string Connector = "Connector";
        public const string OBSARIO = "OBSARIO";
    }
}
