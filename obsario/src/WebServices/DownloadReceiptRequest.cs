namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class DownloadReceiptRequest
    {
        /// <summary>
        /// Every request carries the caller's authentication.
        /// </summary>
        public OBSARIOAuthentification Auth { get; set; }

        public string DocumentID { get; set; }

        /// <summary>
        /// Vaut par défaut false.
        /// <para/>
        /// On appliquer l'option de réduction de la résolution de l'image pour alléger la charge.
        /// </summary>
        public bool? Min { get; set; }
    }
}
