namespace obsario.Manager
{
using System.Transactions;
using Base;
using Common;
using Interfaces;
using Galratix.Auth.Public.Infrastructure;
using Model;
using Model.Ancestor;
using Model.Constants;
using Model.Enum;
using Model.Provider;
using SharedConfiguration.Settings;
using Attributes;

public partial class ExpenseManager
{
}
}
