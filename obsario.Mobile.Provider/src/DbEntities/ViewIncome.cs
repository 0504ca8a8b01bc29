/*
 * Maps an income row to an SQLite table through sqlite-net. ID is the primary key, so rows can be
 * fetched, updated and deleted by that value.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("ViewIncomes")]
public class ViewIncome
{
    /// <summary>
    /// PrimaryKey makes ID the lookup column for sqlite-net's Get, Update and Delete. Without
    /// AutoIncrement, the caller must supply the value on insert.
    /// </summary>
    [PrimaryKey]
    public int ID {get; set;}
    public DateTime Date { get; set; }
    public string FactNumber { get; set; }
    public decimal Price { get; set; }
    public decimal? Vat { get; set; }
    public decimal RateToEuro { get; set; }
    public decimal EuroAmount { get; set; }
    public string Currency { get; set; }
    public string User { get; set; }
    public int AccountID {  get; set; }
    public int UserQty { get; set; }
    public DateTime EndDate { get; set; }
    public short MonthDuration { get; set; }
    /// <summary>
    /// AutoRenewEnabled and IsAutoRenew are two separate stored columns, and neither property reads
    /// or sets the other.
    /// </summary>
    public bool AutoRenewEnabled { get; set; }
    public bool? ProbatingArchiving { get; set; }
    public string AccountType { get; set; }
    public string Company { get; set; }
    public string Country { get; set; }
    public bool IsAutoRenew { get; set; }
    public string PaymentMethod { get; set; }
    public string DiscountCode { get; set; }
    public decimal? DiscountPercentage { get; set; }
    public int ExpensesCountInLast30Days { get; set; }
}
