/*
 * String constants naming reporting service types. Some values differ from the names, for example
 * Receipts is "justif".
 */
using obsario.Attributes;

namespace obsario.Model;

[StringEnum]
public class ReportingServiceTypes
{
    public const string Meal = "meal";
    public const string Receipts = "justif";
    public const string Reports = "reports";
    public const string Module = "module";
    public const string CardTransactions = "transactions";
}
