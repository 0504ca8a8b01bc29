/*
 * Describes one archived document for XML serialization, with its hashes, dates, tax figures and
 * the ids of the document and its expense. XmlSerializer writes every public property except those
 * marked XmlIgnore.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class SpainArchivingDocumentModel
    {
        public DateTime CaptureDate { get; set; }

        public string CorporateName { get; set; }

        public string DocumentID { get; set; }

        /// <summary>
        /// IsNullable makes a null value serialize as an empty element marked xsi:nil="true"
        /// instead of being left out.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public DateTime? ExpeditionDate { get; set; }

        public long ExpenseID { get; set; }

        [XmlElement(IsNullable = true)]
        public DateTime? ExtractionDate { get; set; }

        [XmlElement(IsNullable = true)]
        public string ExtractionFileHash { get; set; }

        /// <summary>
        /// This property is excluded from the XML, like TotalAmount and Taxes below, so none of the
        /// three ever appears in the serialized document.
        /// </summary>
        [XmlIgnore]
        public string ExtractionFileName { get; set; }

        public string FilePath { get; set; }

        public string FinalHash { get; set; }

        public long ID { get; set; }

        public string InitialHash { get; set; }

        public string Name { get; set; }

        public string NumberOfReception { get; set; }

        /// <summary>
        /// This date is non-nullable, so an unset value is still written, as DateTime.MinValue.
        /// </summary>
        public DateTime QualifiedStampDate { get; set; }

        public decimal TaxBase { get; set; }

        public decimal TaxLiability { get; set; }

        public string TaxRate { get; set; }

        [XmlElement(IsNullable = true)]
        public DateTime? TransactionsDate { get; set; }

        public string VatNumber { get; set; }

        [XmlIgnore]
        public decimal TotalAmount { get; set; }

        [XmlIgnore]
        public List<ExpenseTaxeModel> Taxes { get; set; }
    }
}
