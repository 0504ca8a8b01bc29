/*
 * Maps rows of the Countries table keyed by ID; the TableName constant repeats the [Table] name.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("Countries")]
    public class Country
    {
        public const string TableName = "Countries";
	    [PrimaryKey]
        public int ID { get; set; }

	    public string Name { get; set; }

	    public string Culture { get; set; }

	    /// <summary>
	    /// DeviseID is a required long, while DateFormatID may be NULL.
	    /// </summary>
	    public long DeviseID { get; set; }

	    public int? DateFormatID { get; set; }

	    public bool? CurrencyBeforeAmount { get; set; }

	    public bool? IsInEurope { get; set; }

	    public string UniqueID { get; set; }

	    /// <summary>
	    /// VatDecimalRound is a nullable decimal, kept by sqlite-net as floating point.
	    /// </summary>
	    public decimal? VatDecimalRound { get; set; }

	    public string ExternalArchivingModule { get; set; }

	    public DateTime? ExternalArchivingActivationDate { get; set; }
    }
}
