namespace obsario.Manager
{
using System.Transactions;
using Model;
using Model.Enum;
using Model.Provider;
using Attributes;

public partial class ExpenseManager
{
}
}
