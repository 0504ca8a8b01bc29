/*
 * Saves an expense row with its taxes, analytic axis values, receipts, per-diem amounts and
 * per-diem link, and reads and rewrites the validation messages stored for an expense. Save
 * inserts a new expense or replaces an existing one, then reconciles each child table against the
 * model's lists by deleting rows the model no longer carries and inserting or updating the rest.
 * GetExpenseValidationMessages loads the messages and their key/value rows. SaveValidationMessages
 * rewrites the stored messages when the rule set changed and syncs the reimbursable amounts,
 * returning whether anything was written. All methods work on the connection returned by
 * dbProvider.Get().
 */
using SQLite;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;
using obsario.Mobile.Provider.AutoMapper;
using System.Collections.Generic;
using System;
using System.Linq;
using obsario.Provider;
using obsario.Model.Enum;
using obsario.Services;

namespace obsario.Mobile.Provider
{
	public partial class ExpenseProvider : SqlBaseProvider, IExpenseProvider
	{

		/// <summary>
		/// An ID of 0 means a new expense, which is inserted with the next free ID; any other ID
		/// must already exist or a NullReferenceException is thrown. When it returns, value.ID
		/// holds the stored expense ID.
		/// </summary>
		public void Save(ExpenseModel value)
		{
			var db = this.dbProvider.Get();
			Expense dbValue;
			if (value.ID == 0)
			{
				dbValue = DefaultMapper.Mapper.MapToExpense(value);
				dbValue.ID = db.Next<Expense>(r => r.ID);
				db.Insert(dbValue);
			}
			else
			{
				dbValue = db.Find<Expense>(value.ID);
				if (dbValue == null)
				{
					throw new NullReferenceException("Cannot find expense " + value.ID);
				}
				// The found row only proves the expense exists; the whole row is then rebuilt from
				// the model, so columns the mapper does not set are not kept from the stored row.
				dbValue = DefaultMapper.Mapper.MapToExpense(value);
				dbValue.LastModificationDate = DateTime.Now;

				ExpenseReportModel expenseReport = dbValue.ExpenseReportID == null ? null : DC.Resolve<IReportProvider>().Get(dbValue.ExpenseReportID.Value);
				// When the linked report's actual status is REFUNDED, the expense's validation
				// messages and their values are removed, values first since they are selected
				// through their parent message.
				if (expenseReport != null && expenseReport.GetActualStatus() == Constants.REFUNDED)
				{
					db.Execute(@"delete from ExpenseValidationMessageValues where exists (select * from ExpenseValidationMessages where ID = ExpenseValidationMessageID and ExpenseID = ?)", dbValue.ID);
					db.Execute(@"delete from ExpenseValidationMessages where ExpenseID = ?", dbValue.ID);
				}

				// Every receipt row of the expense is dropped here and the ones in value.Receipts
				// are inserted again further down.
				db.Execute(@"delete from Receipts where ExpenseID = ?", dbValue.ID);

				if (value.ExpensePerDiemExpenseID != null)
				{
					// Deductions, overnights and rates are pooled into one list; stored variable
					// amounts whose PerDiemAmountID is absent from it are deleted, and those with
					// ID 0 or no stored row are inserted.
					var deleteList = new List<ExpensePerDiemVariableAmountModel>();
					if (value.ExpensePerDiemExpense.Deductions?.Any() == true)
						deleteList.AddRange(value.ExpensePerDiemExpense.Deductions);
					if (value.ExpensePerDiemExpense.Overnights?.Any() == true)
						deleteList.AddRange(value.ExpensePerDiemExpense.Overnights);
					if (value.ExpensePerDiemExpense.Rates?.Any() == true)
						deleteList.AddRange(value.ExpensePerDiemExpense.Rates);

					if (deleteList.Any())
					{
						db.Execute(
							"delete from ExpensePerDiemVariableAmounts where ExpensePerDiemExpenseID = ? and PerDiemAmountID not in (" +
							string.Join(", ", deleteList.Where(x => x != null)
								.Select(et => et.PerDiemAmount.ID.ToString())) + ")",
							value.ExpensePerDiemExpenseID);
					}

					foreach (var perDiemVariableAmountModel in deleteList)
					{
						var perDiemVariableAmount = perDiemVariableAmountModel.ID == 0
							? null
							: db.Find<ExpensePerDiemVariableAmount>(perDiemVariableAmountModel.ID);
						if (perDiemVariableAmount == null)
						{
							perDiemVariableAmount =
								DefaultMapper.Mapper.MapToExpensePerDiemVariableAmount(perDiemVariableAmountModel);
							perDiemVariableAmount.PerDiemAmountID = perDiemVariableAmountModel.PerDiemAmount.ID;
							perDiemVariableAmount.ExpensePerDiemExpenseID =
								value.ExpensePerDiemExpenseID.GetValueOrDefault();
							perDiemVariableAmount.ID = db.Next<ExpensePerDiemVariableAmount>(et => et.ID);
							db.Insert(perDiemVariableAmount);
						}
					}
				}

				db.Update(dbValue);
			}

			if (value.ExpenseTaxes != null && value.ExpenseTaxes.Any())
			{
				// Taxes missing from the model are deleted by ID. For model IDs 5 and 0 the clause
				// becomes "ID not in (5, 0)", so every other tax row of the expense goes, then tax
				// 5 is updated and the new one inserted.
				db.Execute(@"delete from ExpenseTaxes where ExpenseID = ? and ID not in (" + string.Join(", ", value.ExpenseTaxes.Where(x => x != null).Select(et => et.ID.ToString())) + ")", dbValue.ID);
			}
			else if (value.ID > 0)
			{
				db.Execute(@"delete from ExpenseTaxes where ExpenseID = ?", dbValue.ID);
			}


			if (value.ExpenseTaxes != null)
			{
				foreach (var item in value.ExpenseTaxes)
				{
					var taxEntity = item.ID == 0 ? null : db.Find<DbEntities.ExpenseTaxe>(item.ID);
					if (taxEntity != null)
					{
						taxEntity.Rate = item.Rate;
						taxEntity.Amount = item.Amount;
						taxEntity.AmountTTC = item.AmountTTC;

						db.Update(taxEntity);
					}
					else
					{
						taxEntity = DefaultMapper.Mapper.MapToExpenseTaxe(item);

						taxEntity.ExpenseID = dbValue.ID;
						taxEntity.ID = db.Next<DbEntities.ExpenseTaxe>(et => et.ID);

						db.Insert(taxEntity);
					}
				}
			}

			// Sauvegarde des valeurs des axes pour cette dépense
			if (dbValue != null)
			{
				if (value?.ExpensesAxesValeurs != null)
				{
					// Only saved entries that still carry an AxeValeurID or a non-empty Value are
					// kept, so cleared entries are deleted from the table along with entries no
					// longer in the list.
					var expensesAxesValeurIds = value.ExpensesAxesValeurs
						.Where(v => v != null && v.ID != 0 && (v.AxeValeurID.HasValue || !string.IsNullOrEmpty(v.Value)))
						.Select(v => v.ID)
						.ToList();

					var axesValeursToDelete = db.Table<ExpensesAxesValeur>().Where(dbV => dbV.ExpenseID == dbValue.ID && !expensesAxesValeurIds.Contains(dbV.ID)).Select(dbV => dbV.ID).ToList();
					if (axesValeursToDelete.Any())
					{
						db.Execute($"delete from ExpensesAxesValeurs where ID in ({string.Join(", ", axesValeursToDelete)})");
					}
				}
			}

			if (value.ExpensesAxesValeurs != null)
			{
				// Entries with neither an AxeValeurID nor a Value are skipped, so a cleared axis
				// leaves no row behind.
				foreach (var expenseAxeValeur in value.ExpensesAxesValeurs
					.Where(av => av.AxeValeurID.HasValue || !string.IsNullOrEmpty(av.Value))
					.ToList())
				{
					if (expenseAxeValeur != null)
					{
						var axeValeurToUpdate = expenseAxeValeur.ID == 0 ? null : db.Find<ExpensesAxesValeur>(expenseAxeValeur.ID);
						if (axeValeurToUpdate != null)
						{
							axeValeurToUpdate.Value = expenseAxeValeur.Value;
							axeValeurToUpdate.AxeValeurID = expenseAxeValeur.AxeValeurID;

							db.Update(axeValeurToUpdate);
						}
						else
						{
							var expenseAxeValeurDb = new ExpensesAxesValeur
							{
								AxeValeurID = expenseAxeValeur.AxeValeurID,
								ExpenseID = dbValue.ID,
								AxeID = expenseAxeValeur.AxeID,
								Value = expenseAxeValeur.Value
							};

							expenseAxeValeurDb.ID = db.Next<ExpensesAxesValeur>(s => s.ID);

							db.Insert(expenseAxeValeurDb);
						}
					}
				}
			}

			if (value.Receipts != null)
			{
				// Each receipt gets a new row and ID, which works because all of the expense's
				// receipts were deleted above.
				foreach (var item in value.Receipts)
				{
					try
					{
						var receiptEntity = new Receipt
						{
							ExpenseID = dbValue.ID,
							Document_ID = item.Document.ID,
							Size = item.Size,
							ID = db.Next<Receipt>(s => s.ID),
						};

						db.Insert(receiptEntity);
					}
					catch (NullReferenceException)
					{
						this.tracer.Warning("!!!! ERREUR AVEC LE DOCUMENT NULL LORS DE LA SAUVEGARDE DE LA DEPENSE, le document n'a pas été sauvé !!!!");
					}
				}
			}

			// If the per-diem record linked in the model differs from the one stored against this
			// expense, the model's record is re-pointed at this expense; the old record's
			// ExpenseID is not changed here.
			var expensePerDiemExpenseId = db.Table<ExpensePerDiemExpense>().FirstOrDefault(e => e.ExpenseID == dbValue.ID)?.ID;

			if (dbValue.ID > 0
				&& value.ExpensePerDiemExpenseID != null
				&& expensePerDiemExpenseId != value.ExpensePerDiemExpenseID)
			{
				var expensePerDiemExpense = db.Find<ExpensePerDiemExpense>(value.ExpensePerDiemExpenseID);
				if (expensePerDiemExpense != null)
				{
					expensePerDiemExpense.ExpenseID = dbValue.ID;
					db.Update(expensePerDiemExpense);
				}
			}

			if (value.ExpensePerDiemExpenseID != null)
			{
				// The additional reimbursement fields are copied only when the model carries an
				// AdditionalReimbursmentVariable.
				if (value.ExpensePerDiemExpense?.AdditionalReimbursmentVariable != null)
				{
					var expensePerDiemExpense = db.Find<ExpensePerDiemExpense>(value.ExpensePerDiemExpenseID);
					if (expensePerDiemExpense != null)
					{
						expensePerDiemExpense.AdditionalReimbursmentAmountCalculated = value.ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated;
						expensePerDiemExpense.AdditionalReimbursmentVariableID = value.ExpensePerDiemExpense.AdditionalReimbursmentVariableID;
						db.Update(expensePerDiemExpense);
					}
				}
			}

			value.ID = dbValue.ID;
		}

		public List<ExpenseValidationMessageModel> GetExpenseValidationMessages(ExpenseModel expense)
		{
			var db = this.dbProvider.Get();
			// Messages are mapped first so that each model's ID can be used to load its values,
			// costing one query per message.
			var messageRows = db.Table<ExpenseValidationMessage>().Where(m => m.ExpenseID == expense.ID).ToList();
			var result = DefaultMapper.Mapper.MapToExpenseValidationMessageModel(messageRows).ToList();
			foreach (var message in result)
			{
				var valueRows = db.Table<ExpenseValidationMessageValue>().Where(m => m.ExpenseValidationMessageID == message.ID).ToList();
				message.MessageValues = DefaultMapper.Mapper.MapToExpenseValidationMessageValueModel(valueRows).ToList();
			}
			return result;
		}

		/// <summary>
		/// Returns true when the messages, the reimbursable amounts or PlafondIsRaised were
		/// written, false when the stored data already matched.
		/// </summary>
		public bool SaveValidationMessages(ExpenseModel expense)
		{
			var db = this.dbProvider.Get();
			bool result = false;
			var messages = db.Table<ExpenseValidationMessage>().Where(m => m.ExpenseID == expense.ID).ToList();

			var dbExpense = db.Find<Expense>(expense.ID);

			// Messages are rewritten when the counts differ or an incoming RuleUniqueID is not
			// stored. Stored R1, R2 against incoming R1, R3 has equal counts, but R3 is missing,
			// so all messages are replaced.
			if (expense.Messages.Count != messages.Count || !expense.Messages.All(e => messages.Any(m => m.RuleUniqueID == e.RuleUniqueID)))
			{
				// Values are deleted before their messages because the first delete finds them
				// through the message rows.
				db.Execute(@"delete from ExpenseValidationMessageValues where exists (select * from ExpenseValidationMessages where ID = ExpenseValidationMessageID and ExpenseID = ?)", dbExpense.ID);
				db.Execute(@"delete from ExpenseValidationMessages where ExpenseID = ?", dbExpense.ID);

				if (expense.Messages.Any())
				{
					foreach (var message in expense.Messages)
					{
						var dbMessage = new ExpenseValidationMessage
						{
							CategoryTradCode = message.CategoryTradCode,
							TradCode = message.TradCode,
							Type = message.Type,
							RuleUniqueID = message.RuleUniqueID,
							ExpenseID = dbExpense.ID,
							ID = db.Next<ExpenseValidationMessage>(s => s.ID)
						};

						db.Insert(dbMessage);

						// Values sharing a Key are reduced to the first one, so keys A, A, B
						// insert two rows, the first A and B.
						var keyGroups = message.MessageValues.GroupBy(g => g.Key).Select(g => g.First());

						foreach (var val in keyGroups)
						{
							var dbMessageValue = new ExpenseValidationMessageValue
							{
								IsTradCode = val.IsTradCode,
								Key = val.Key,
								Value = val.Value,
								ExpenseValidationMessageID = dbMessage.ID
							};

							db.Insert(dbMessageValue);
						}
					}
				}

				result = true;
			}

			// The two reimbursable amounts and PlafondIsRaised are written back when any of them
			// differs, whether or not the messages were rewritten.
			if (dbExpense.AmountReimbursableCalculated != expense.AmountReimbursableCalculated || dbExpense.AmountReimbursableEffective != expense.AmountReimbursableEffective || dbExpense.PlafondIsRaised != expense.PlafondIsRaised)
			{
				dbExpense.AmountReimbursableCalculated = expense.AmountReimbursableCalculated;
				dbExpense.AmountReimbursableEffective = expense.AmountReimbursableEffective;
				dbExpense.PlafondIsRaised = expense.PlafondIsRaised;
				db.Update(dbExpense);
				result = true;
			}

			return result;
		}
	}
}
