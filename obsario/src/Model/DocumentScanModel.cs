/*
 * Plain record of one scan result for a document; it skips TypeScript generation and carries no
 * sync attributes. Most extracted values come with a nullable IsValid flag, and a few also have an
 * availability flag, so each check has three states: true, false, or null when not set. Around
 * them sit the OCR engine and raw result, the detected language, the timings, and the request and
 * verification dates.
 */
using System;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SkipTypeScriptGeneration]
	public class DocumentScanModel : obsarioModel
	{
		/// <summary>
		/// AmountTTC, ExpenseDate and Taxes are the only values with both an availability flag and
		/// a validity flag. The two flags are separate, so a value can be present yet invalid.
		/// </summary>
		public decimal? AmountTTC { get; set; }
		public bool? AmountTtcIsAvailable { get; set; }
		public bool? AmountTtcIsValid { get; set; }
		public string Bic { get; set; }
		public bool? BicIsValid { get; set; }
		public string Category { get; set; }
		public bool? CategoryIsValid { get; set; }
		public string Culture { get; set; }
		public bool? CultureIsValid { get; set; }
		public string DetectedLanguage { get; set; }
		public string DetectionResult { get; set; }
		public string Devise { get; set; }
		public string DocumentLanguage { get; set; }
		public DateTime? DueDate { get; set; }
		public bool? DueDateIsValid { get; set; }
		public bool? Excluded { get; set; }
		public DateTime? ExpenseDate { get; set; }
		public bool? ExpenseDateIsAvailable { get; set; }
		public bool? ExpenseDateIsValid { get; set; }
		public DateTime? ExpenseProcessingDate { get; set; }
		public DateTime? ExpenseTime { get; set; }
		public bool? ExpenseTimeIsValid { get; set; }
		public string Format { get; set; }
		public string FuelType { get; set; }
		public bool? FuelTypeIsValid { get; set; }
		public decimal? FuelVolume { get; set; }
		public bool? FuelVolumeIsValid { get; set; }
		public int? HotelNights { get; set; }
		public bool? HotelNightsIsValid { get; set; }
		public decimal? HotelTaxAmount { get; set; }
		public bool? HotelTaxAmountIsValid { get; set; }
		public string Iban { get; set; }
		public bool? IbanIsValid { get; set; }
		/// <summary>
		/// A string, like DocumentModel.ID.
		/// </summary>
		public string ID { get; set; }
		public int? ImageLength { get; set; }
		public string InvoiceNumber { get; set; }
		public bool? InvoiceNumberIsValid { get; set; }
		public bool? IsMultiRate { get; set; }
		public string Mail { get; set; }
		public int? MealGuests { get; set; }
		public bool? MealGuestsIsValid { get; set; }
		public string OcrEngine { get; set; }
		public string OcrResult { get; set; }
		public string OrderNumber { get; set; }
		public bool? OrderNumberIsValid { get; set; }
		public string PaymentMethodType { get; set; }
		public bool? PaymentMethodTypeIsValid { get; set; }
		public int? ProcessDuration { get; set; }
		public string PurchaseOrderNumber { get; set; }
		public bool? PurchaseOrderNumberIsValid { get; set; }
		public string QuotationNumber { get; set; }
		public bool? QuotationNumberIsValid { get; set; }
		public DateTime? RequestDate { get; set; }
		public string Siren { get; set; }
		public bool? SirenIsValid { get; set; }
		public string Siret { get; set; }
		public bool? SiretIsValid { get; set; }
		public string SourceType { get; set; }
		/// <summary>
		/// Held as a string, not a number, with its own availability and validity flags.
		/// </summary>
		public string Taxes { get; set; }
		public bool? TaxesAreAvailable { get; set; }
		public bool? TaxesIsValid { get; set; }
		public decimal? TipAmount { get; set; }
		public bool? TipAmountIsValid { get; set; }
		public string TvaIntra { get; set; }
		public bool? TvaIntraIsValid { get; set; }
		public DateTime? Verified { get; set; }
	}
}
