/*
 * Maps per-category settings for a PaymentMethodType: whether to show an alert with its TradCode
 * text, whether an additional receipt applies, and a nullable Deleted date.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseCategoryPaymentMethodSettings")]
  public class ExpenseCategoryPaymentMethodSetting
  {
    /// <summary>
    /// Named Id, not ID; ExpenseCategoryPaymentMethodSettingCompany refers to it by
    /// ExpenseCategoryPaymentMethodSettingId.
    /// </summary>
    [PrimaryKey]
    public int Id { get; set; }

    public string PaymentMethodType { get; set; }

    public bool ShowAlert { get; set; }

    public string AlertTradCode { get; set; }

    public bool AdditionalReceipt { get; set; }

    public DateTime? Deleted { get; set; }

    public int ExpenseCategoryID { get; set; }
  }
}
