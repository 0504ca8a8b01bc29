/*
 * Maps a DocumentScans row with what OCR and detection returned for one scanned image: raw engine
 * results, extracted values such as amount, dates, taxes, identifiers and payment data, and a
 * nullable IsValid flag beside many of those values.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("DocumentScans")]
  public class DocumentScan
  {
    /// <summary>
    /// String key like Document.ID; no AutoIncrement, so callers set it.
    /// </summary>
    [PrimaryKey]
    public string ID { get; set; }
    public int? ImageLength { get; set; }
    public int? ProcessDuration { get; set; }
    public string Mail { get; set; }
    public string OcrEngine { get; set; }
    public string OcrResult { get; set; }
    public string DetectionResult { get; set; }
    public DateTime? RequestDate { get; set; }
      public DateTime? ExpenseProcessingDate { get; set; }
    /// <summary>
    /// Each extracted value has its own nullable IsValid flag, so a value can be present yet marked
    /// invalid, or its validity can be unknown when the flag is null. Decimals are stored as REAL
    /// by sqlite-net.
    /// </summary>
    public decimal? AmountTTC { get; set; }
    public DateTime? ExpenseDate { get; set; }
    /// <summary>
    /// Taxes is free text, not a number; any structure inside it is set by whatever code writes it.
    /// </summary>
    public string Taxes { get; set; }
    public string Category { get; set; }
    public string Devise { get; set; }
    public string Culture { get; set; }
    public bool? AmountTtcIsValid { get; set; }
    public bool? TaxesIsValid { get; set; }
    public bool? ExpenseDateIsValid { get; set; }
    public string SourceType { get; set; }
    public bool? Excluded { get; set; }
    /// <summary>
    /// Availability flags are separate from validity flags; only the amount, expense date and taxes
    /// have both.
    /// </summary>
    public bool? AmountTtcIsAvailable { get; set; }
    public bool? ExpenseDateIsAvailable { get; set; }
    public bool? TaxesAreAvailable { get; set; }
    /// <summary>
    /// A nullable date rather than a bool, unlike the flags around it.
    /// </summary>
    public DateTime? Verified
    {
      get; set;
    }

    // ADDED SPECS 2020-V1.63.1
    public string DocumentLanguage { get; set; }
    public bool? IsMultiRate { get; set; }
    /// <summary>
    /// A typed decimal here, while Expense keeps FuelVolume as text and its OCR copy as a decimal.
    /// </summary>
    public decimal? FuelVolume { get; set; }
    public bool? FuelVolumeIsValid { get; set; }
    /// <summary>
    /// An int here, while Expense.HotelNights is a string.
    /// </summary>
    public int? HotelNights { get; set; }
    public bool? HotelNightsIsValid { get; set; }
    public decimal? HotelTaxAmount { get; set; }
    public bool? HotelTaxAmountIsValid { get; set; }
    public int? MealGuests { get; set; }
    public bool? MealGuestsIsValid { get; set; }
    public string Format { get; set; }
    public string Siren { get; set; }
    public bool? SirenIsValid { get; set; }
    public string Siret { get; set; }
    public bool? SiretIsValid { get; set; }
    public string TvaIntra { get; set; }
    public bool? TvaIntraIsValid { get; set; }
    public decimal? TipAmount { get; set; }
    public bool? TipAmountIsValid { get; set; }

    /// <summary>
    /// Held apart from ExpenseDate, each with its own validity flag.
    /// </summary>
    public DateTime? ExpenseTime { get; set; }
    public string FuelType { get; set; }
    public bool? ExpenseTimeIsValid { get; set; }
    public bool? FuelTypeIsValid { get; set; }
    public bool? CategoryIsValid { get; set; }
    public bool? CultureIsValid { get; set; }

    // ADDED SPECS 2021-V1.57.1
    public string DetectedLanguage { get; set; }

    // Added specs 2021-V1.58.3 et 2021-V1.58.5
    public DateTime? DueDate { get; set; }
    public string Iban { get; set; }
    public string InvoiceNumber { get; set; }
    public string OrderNumber { get; set; }
    public string QuotationNumber { get; set; }
    public string PaymentMethodType { get; set; }
    public bool? DueDateIsValid { get; set; }
    public bool? IbanIsValid { get; set; }
    public bool? InvoiceNumberIsValid { get; set; }
    public bool? OrderNumberIsValid { get; set; }
    public bool? QuotationNumberIsValid { get; set; }
    public bool? PaymentMethodTypeIsValid { get; set; }

    //ADDED SPECS 2023-R8
    public string Bic { get; set; }
    public bool? BicIsValid { get; set; }
    public string PurchaseOrderNumber { get; set; }
    public bool? PurchaseOrderNumberIsValid { get; set; }
  }
}
