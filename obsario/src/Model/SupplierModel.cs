using System.Collections.Generic;

namespace obsario.Model
{
    [obsario.Attributes.DeepComparable]
    [obsario.Attributes.CallCustomMethods("CompareSupplierName")]
    public class SupplierModel : AxeValeurModel
    {
        public string AccountingAccount { get; set; } = default(string);
        public string AccountingAssetAccount { get; set; } = default(string);
        public int? AddressId { get; set; } = null;
        public string BicOrSwift { get; set; } = default(string);
        public string BrandID { get; set; } = default(string);
        public string CustomLogo_ID { get; set; } = default(string);
        public string DefaultChargeAccount { get; set; } = default(string);
        public string Iban { get; set; } = default(string);
        public string LastChargeAccountUsed { get; set; } = default(string);
        public string PaymentMethodType { get; set; } = default(string);
        public bool ? ReverseChargeEnabled { get; set; } = default(bool ?);
        public string SubledgerAccount { get; set; } = default(string);
        public string SubledgerAssetAccount { get; set; } = default(string);
        public string TaxIdentification { get; set; } = default(string);
        /// <summary>
        /// Nullable, so "no payment term" stays apart from zero days.
        /// </summary>
        public short? TermsOfPaymentDurationDays { get; set; } = default(short?);
        public string TermsOfPaymentPeriodStartDateType { get; set; } = default(string);
        public string Website { get; set; } = default(string);
        /// <summary>
        /// The new ID only forwards to base.ID, so reading or writing it through either type
        /// reaches the same value.
        /// </summary>
        [obsario.Attributes.SkipComparison][obsario.Attributes.SyncEntityField] [obsario.Attributes.SyncEntityIdentifier]
        public new int ID { get => base.ID; set => base.ID = value; }
        public List<SupplierContactModel> SupplierContacts { get; set; } = default(List<SupplierContactModel>);
        public AddressModel Address { get; set; }

        /// <summary>
        /// Replaces each non-blank BIC and IBAN with asterisks of the same length. For example, a
        /// 27-character IBAN becomes 27 '*' characters. Null, empty and whitespace-only values are
        /// left as they were. This changes the object itself, so the real values are lost from it.
        /// </summary>
        public void ObfuscateBankInfo()
        {
            BicOrSwift = !string.IsNullOrWhiteSpace(BicOrSwift) ? new string('*', BicOrSwift.Length) : BicOrSwift;
            Iban = !string.IsNullOrWhiteSpace(Iban) ? new string('*', Iban.Length) : Iban;
        }
        public List<SupplierDocumentModel> RelatedDocuments { get; set; } = default(List<SupplierDocumentModel>);
    }
}
