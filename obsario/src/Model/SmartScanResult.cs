using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace obsario.Model
{
    public class SmartScanResult : BaseSmartScanResult
    {
        /// <summary>
        /// Width of source image in pixels.
        /// </summary>
        public decimal ImageWidth { get; set; }

        /// <summary>
        /// Height of source image in pixels.
        /// </summary>
        public decimal ImageHeight { get; set; }
        /// <summary>
        /// Positions of detected values on the source image, to be read against ImageWidth and
        /// ImageHeight.
        /// </summary>
        public OcrRect BoxFuel { get; set; }
        public OcrRect BoxTaxAmount { get; set; }
        public OcrRect BoxHotelNights { get; set; }
        public OcrRect BoxTipAmount { get; set; }
        public OcrRect BoxSiret { get; set; }
        public OcrRect BoxIban { get; set; }
        public OcrRect BoxInvoiceNumber { get; set; }
        public OcrRect BoxDueDate { get; set; }
        public OcrRect BoxBic { get; set; }
        public OcrRect BoxPurchaseOrderNumber { get; set; }
        public DateTime? Date { get; set; }
        /// <summary>
        /// Reliability score for detected date.
        /// </summary>
        public decimal? DateScore { get; set; }
        /// <summary>
        /// Reference identifier for this document.
        /// </summary>
        public string DocumentID { get; set; }
        /// <summary>
        /// True if amount is calculated instead of detected.
        /// </summary>
        public bool? AmountCalculated { get; set; }

        /// <summary>
        /// Error details for failed request.
        /// </summary>
        public OcrException Exception { get; set; }
        /// <summary>
        /// Volume in liters.
        /// </summary>
        public decimal? FuelVolume { get; set; }
        public decimal? FuelVolumeScore { get; set; }
        public int? HotelNights { get; set; }
        public decimal? HotelTaxAmount { get; set; }
        public decimal? TipAmount { get; set; }
        /// <summary>
        /// The constructor used decides the starting value; only the exception constructor forces
        /// false.
        /// </summary>
        public bool Success { get; set; }
        public string VatNumber { get; set; }
        /// <summary>
        /// Unlike the nullable scores, this score reads 0 when nothing was set, which looks the
        /// same as a detected value with zero confidence.
        /// </summary>
        public decimal VatNumberScore { get; set; }
        public string Siret { get; set; }
        /// <summary>
        /// Confidence of SIRET value
        /// </summary>
        public decimal SiretScore { get; set; }
        public string Siren { get; set; }
        /// <summary>
        /// Confidence of SIREN value
        /// </summary>
        public decimal SirenScore { get; set; }
        public string Iban { get; set; }
        /// <summary>
        /// Confidence of IBAN value
        /// </summary>
        public decimal IbanScore { get; set; }
        /// <summary>
        /// Where the value comes from. E.g. Expense, Invoice.
        /// </summary>
        public string Format { get; set; }
        /// <summary>
        /// Number of diners for meal expense.
        /// </summary>
        public int? MealGuests { get; set; }
        /// <summary>
        /// Time of expense.
        /// </summary>
        public DateTime? ExpenseTime { get; set; }
        /// <summary>
        /// Reliability score of detected expense time.
        /// </summary>
        public decimal? ExpenseTimeScore { get; set; }
        /// <summary>
        /// Fuel type.
        /// </summary>
        public string FuelType { get; set; }
        /// <summary>
        /// Culture reference.
        /// </summary>
        public string Culture { get; set; }
        /// <summary>
        /// The type(s) of expense. E.g. Meal.
        /// </summary>
        public List<string> ExpenseCategories { get; set; }
        
        public string DetectedLanguage { get; set; }

        public string InvoiceNumber { get; set; }
        /// <summary>
        /// Invoice number identification score.
        /// </summary>
        public decimal InvoiceNumberScore { get; set; }
        /// <summary>
        /// This property is only populated when the engine considers the scanned document to be a quotation.
        /// </summary>
        public string QuotationNumber { get; set; }

        public string Bic { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public string PaymentMethodType { get; set; }
        public string OrderNumber { get; set; }
        public decimal? OrderNumberScore { get; set; }
        public DateTime? DueDate { get; set; }
        public decimal? DueDateScore { get; set; }
        /// <summary>
        /// Line items use the base result type, so each line carries only base fields, not the
        /// document-level fields declared here.
        /// </summary>
        public List<BaseSmartScanResult> Lines { get; set; }

        public string AnalysisEngine { get; set; }

        /// <summary>
        /// Leaves Exception null, so a failed result built this way carries no error details.
        /// </summary>
        public SmartScanResult(bool success)
        {
            this.Success = success;
        }

        /// <summary>
        /// An exception result is always marked failed; the exception is stored as given, even if
        /// null.
        /// </summary>
        public SmartScanResult(OcrException ex)
        {
            this.Exception = ex;
            this.Success = false;
        }

        /// <summary>
        /// Success starts true here, and Newtonsoft.Json uses this public parameterless constructor
        /// when deserializing, so a payload without a Success field reads as successful.
        /// </summary>
        public SmartScanResult()
        {
            this.Success = true;
        }
    }
}
