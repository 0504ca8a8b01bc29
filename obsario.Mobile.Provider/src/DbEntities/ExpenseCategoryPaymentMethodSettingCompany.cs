/*
 * Links an ExpenseCategoryPaymentMethodSetting, by its Id, to a CompanyID, with a nullable Deleted
 * date.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseCategoryPaymentMethodSettingCompanies")]
  public class ExpenseCategoryPaymentMethodSettingCompany
  {
    [PrimaryKey]
    public int Id { get; set; }

    public int ExpenseCategoryPaymentMethodSettingId { get; set; }

    public int CompanyID { get; set; }

    public DateTime? Deleted { get; set; }
  }
}
