/*
 * Builds a fixed-width CFONB120 text report from an ISO 20022 camt.053 account statement.
 * GenerateCfonb120Report writes an opening balance record, then one record per statement entry,
 * then a closing balance record. A debit entry takes two lines, the second carrying card details.
 * Every record is prefixed by the same account block, built once from either a generic account
 * identifier or an IBAN. Entry descriptions come from BankStatementHelper, using two labels
 * translated when the generator is constructed, and the matching card transaction for each entry
 * is found by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Iso20022.Contracts.Camt05300102;
using obsario.common.Helpers;
using obsario.common.Helpers.CardIssuing;
using obsario.Model;

namespace obsario.Manager.CardIssuing.BalanceAccounts
{
    public class BalanceAccountReportCfonb120Generator
    {
        /// <summary>
        /// This prefix is used in place of a bank code when the statement account is a generic
        /// identifier; its five characters match the bank code width of the IBAN layout.
        /// </summary>
        private const string NostroAccountIdPrefix = "ADYB ";
        private const string CfonbOldBalanceRegisteringCode = "01";
        private const string CfonbBankingOperationRegisteringCode = "04";
        private const string CfonbBankingComplementaryRegisteringCode = "05";
        private const string CfonbNewBalanceRegisteringCode = "07";
        private const string AuthorizedChars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ*-./() ";

        /// <summary>
        /// Maps the last digit of a credit amount to the character that replaces it; _NegativeSigns
        /// does the same for debits, see _ConvertAmountToCustomFormat.
        /// </summary>
        private static readonly Dictionary<int, char> _PositiveSigns = new Dictionary<int, char>
        {
            { 0, '{' }, { 1, 'A' }, { 2, 'B' }, { 3, 'C' }, { 4, 'D' }, { 5, 'E' }, { 6, 'F' },
            { 7, 'G' }, { 8, 'H' }, { 9, 'I' }
        };

        private static readonly Dictionary<int, char> _NegativeSigns = new Dictionary<int, char>
        {
            { 0, '}' }, { 1, 'J' }, { 2, 'K' }, { 3, 'L' }, { 4, 'M' }, { 5, 'N' }, { 6, 'O' },
            { 7, 'P' }, { 8, 'Q' }, { 9, 'R' }
        };

        private readonly string accountingOperationCardText;
        private readonly string accountingOperationTransferText;

        /// <summary>
        /// Translations are resolved once here, so a generator instance keeps the labels it got at
        /// construction.
        /// </summary>
        public BalanceAccountReportCfonb120Generator(IAppManager appManager)
        {
            this.accountingOperationCardText = appManager.Translate("ACCOUNTING_OPERATION_CARD");
            this.accountingOperationTransferText = appManager.Translate("ACCOUNTING_OPERATION_TRANSFER");
        }

        public string GenerateCfonb120Report(AccountStatement2 statement, IEnumerable<CardTransactionReportInfo> cardTransactions, BalanceAccountModel balanceAccount, string reportFrequency)
        {
            string accountInfo = _BuildAccountInfo(statement, balanceAccount);
            // The opening balance line ends with a newline and each entry line adds its own, while
            // the closing line is appended without one, so the report has no trailing line break.
            StringBuilder cfonbStringBuilder = new StringBuilder().AppendLine(_BuildOldBalanceLine(statement.Bal, accountInfo, reportFrequency));

            this.buildTransactionLines(statement, cardTransactions, accountInfo, cfonbStringBuilder);
            
            cfonbStringBuilder.Append(_BuildEndOfPeriodBalanceLine(statement.Bal, accountInfo));
            
            return cfonbStringBuilder.ToString();
        }

        private void buildTransactionLines(AccountStatement2 statement, IEnumerable<CardTransactionReportInfo> cardTransactions, string accountInfo, StringBuilder cfonbStringBuilder)
        {
            // With no entries, the report holds only the opening and closing balance lines.
            if (statement.Ntry == null)
            {
                return;
            }

            StringBuilder transactionsReportStringBuilder = new StringBuilder();

            foreach (ReportEntry2 entry in statement.Ntry)
            {
                transactionsReportStringBuilder.AppendLine(createEntryLine(entry, cardTransactions, accountInfo));
            }

            cfonbStringBuilder.Append(transactionsReportStringBuilder);
        }

        private static string _BuildOldBalanceLine(CashBalance3[] balances, string accountInfo, string frequency)
        {
            var oldBalance = _GetFirstBalanceOfType(balances, BalanceType12Code.OPBD);
            // One second is subtracted before formatting, so an opening balance stamped at
            // midnight is reported under the previous day's date.
            string oldBalanceDate = oldBalance.Dt.Item.AddSeconds(-1).ToString("ddMMyy");
            StringBuilder oldBalanceLineStringBuilder = new StringBuilder(CfonbOldBalanceRegisteringCode);

            return _CreateBalanceLine(accountInfo, oldBalanceLineStringBuilder, oldBalanceDate, oldBalance);

        }

        private static string _BuildEndOfPeriodBalanceLine(CashBalance3[] balances, string accountInfo)
        {
            var newBalance = _GetFirstBalanceOfType(balances, BalanceType12Code.CLBD);
            string newBalanceDate = newBalance.Dt.Item.ToString("ddMMyy");
            StringBuilder newBalanceLineStringBuilder = new StringBuilder(CfonbNewBalanceRegisteringCode);

            return _CreateBalanceLine(accountInfo, newBalanceLineStringBuilder, newBalanceDate, newBalance);
        }

        private static CashBalance3 _GetFirstBalanceOfType(CashBalance3[] balances, BalanceType12Code lineType)
        {
            // Returns the first balance whose code equals the requested type; when none matches,
            // it falls back to the first balance of the array, whatever its type.
            return balances.FirstOrDefault(b => (BalanceType12Code)b.Tp.CdOrPrtry.Item == lineType) ?? balances[0];
        }

        private static string _CreateBalanceLine(string accountInfo, StringBuilder balanceLineStringBuilder, string balanceDate, CashBalance3 balance)
        {
            // Both balance lines share this layout after their registering code; only the code,
            // the date and the chosen balance differ.
            return balanceLineStringBuilder
                .Append(accountInfo) // Account information
                .Append(new string(' ', 2)) // Ref
                .Append(balanceDate) // Operation date                      7
                .Append(new string(' ', 50)) // Transaction information      57
                .Append(_ConvertAmountToCustomFormat(balance.Amt.Value, balance.CdtDbtInd == CreditDebitCode.CRDT))  //  Sign and amount                 71
                .Append(new string(' ', 16)) // Real sense                   87
                .ToString();
        }

        private static string _BuildAccountInfo(AccountStatement2 statement, BalanceAccountModel balanceAccount)
        {
            // A generic account identifier takes the fixed prefix layout; any other identifier is
            // treated as a possible IBAN.
            if (statement.Acct.Id.Item is GenericAccountIdentification1 genericAccountIdentification)
            {
                return _BuildNostroAccountInfo(genericAccountIdentification.Id);
            }
            
            string potentiallyIban = _ExtractIban(statement, balanceAccount);

            return _BuildCfonbAccountValue(potentiallyIban);
        }

        private static string _ExtractIban(AccountStatement2 statement, BalanceAccountModel balanceAccount)
        {
            // The statement's identifier text wins when it differs from the stored IBAN. When they
            // match, the local IBAN is used only if the CFONB120 export option asks for it and the
            // local IBAN is non-empty. Otherwise the stored IBAN is kept.
            string iban = balanceAccount.Iban;
            string balanceAccountIban = statement.Acct.Id.Item.ToString()!;

            if (iban != balanceAccountIban)
            {
                return balanceAccountIban;
            }

            if (balanceAccount.BalanceAccountConfiguration.BalanceAccountExportOptions.FirstOrDefault(p => p.ExportType == IssuedCardExportType.CFONB120)?.UseLocalIban ?? false)
            {
                string localIban = balanceAccount.IbanLocal;
                return !string.IsNullOrEmpty(localIban) ? localIban : iban;
            }

            return iban;
        }

        private static string _BuildCfonbAccountValue(string potentiallyAnIban)
        {
            // When parsing fails, the fields of IbanForCfonb120.Empty are written instead.
            if (!IbanForCfonb120.TryParse(potentiallyAnIban, out var ibanForCfonb120))
            {
                ibanForCfonb120 = IbanForCfonb120.Empty;
            }
            
            // The block layout is bank code 5, four spaces, branch code 5, currency 3, one digit,
            // one space and account number 11, with each code field padded or cut by
            // _AdjustString.
            return new StringBuilder(_AdjustString(ibanForCfonb120.BankCode, 5))
                .Append(new string(' ', 4))
                .Append(_AdjustString(ibanForCfonb120.BranchCode, 5))
                .Append("EUR")
                .Append("2")
                .Append(new string(' ', 1))
                .Append(_AdjustString(ibanForCfonb120.AccountNumber, 11))
                .ToString();
        }

        private static string _BuildNostroAccountInfo(string accountID)
        {
            // Uses the same field widths as the IBAN block, with the prefix in the bank code slot
            // and five zeros in the branch slot. Only the last 11 characters of a longer
            // identifier are kept, so a 14-character identifier loses its first 3; a shorter one
            // is right-padded.
            return new StringBuilder(NostroAccountIdPrefix)
                .Append(new string(' ', 4))
                .Append("00000")
                .Append("EUR")
                .Append("2")
                .Append(new string(' ', 1))
                .Append(_AdjustString(accountID.Length >= 11 ? accountID.Substring(accountID.Length - 11) : accountID, 11))
                .ToString();
        }

        /// <summary>
        /// Builds the record for one statement entry: a banking operation line and, for debits
        /// only, a line break followed by a complementary line with card information. Only the
        /// first transaction detail of the first entry detail is read. Its account servicer
        /// reference selects the matching card transaction, which may be null.
        /// </summary>
        private string createEntryLine(ReportEntry2 entry, IEnumerable<CardTransactionReportInfo> cardTransactions, string accountInfo)
        {
            string operationDate = entry.BookgDt.Item.ToString("ddMMyy");
            string valueDate = entry.ValDt.Item.ToString("ddMMyy");
            decimal amount = entry.Amt.Value;
            EntryTransaction2 details = entry.NtryDtls[0].TxDtls[0];
            var cardTransaction = cardTransactions.FirstOrDefault(t => t.ExternalId == details.Refs?.AcctSvcrRef);
            string transactionInformationText = BankStatementHelper.GetOperationDescription(this.accountingOperationCardText, this.accountingOperationTransferText, entry, details, cardTransaction);

            // Credits carry the complementary registering code after the account block, while
            // every other entry carries "28"; the amount's sign uses the same credit test.
            StringBuilder bankingOperationSectionStringBuilder = new StringBuilder(CfonbBankingOperationRegisteringCode)
                .Append(accountInfo) // Account information               23
                .Append(entry.CdtDbtInd == CreditDebitCode.CRDT ? CfonbBankingComplementaryRegisteringCode : "28") // Registering code + operation code 25  
                .Append(operationDate) // Operation date               7
                .Append(new string(' ', 2)) // Ref (rejections)           2
                .Append(valueDate) // Value date                      7   
                .Append(_AdjustString(_FormatTransactionInformation(transactionInformationText), 31)) // Transaction information              31
                .Append(new string(' ', 2)) // Ref (cheque number)        2
                .Append(new string('0', 7)) // Ref (Fees)                 7
                .Append(new string(' ', 2)) // Ref (main account")        2
                .Append(_ConvertAmountToCustomFormat(amount, entry.CdtDbtInd == CreditDebitCode.CRDT))  //  Sign and amount  
                .Append(new string(' ', 16));// Real sense                 16

            // If the transaction is a credit, then the second line will not containt any information
            // Else we add an third complementary element with the card item information.
            if (entry.CdtDbtInd != CreditDebitCode.DBIT)
            {
                return bankingOperationSectionStringBuilder.ToString();
            }

            // When no card transaction matched, all three values are null.
            string lastFour = cardTransaction?.LastFour;
            string cardHolderName = cardTransaction?.CardHolderName;
            string customPaymentMethodName = cardTransaction?.CustomPaymentMethodName;

            bankingOperationSectionStringBuilder.AppendLine();
            // Because + binds tighter than ??, the text is the custom payment method name when
            // set, else the last four digits followed by the holder name. C# concatenation treats
            // nulls as empty, so with no matching card the 70-character field is all spaces.
            StringBuilder bankingComplementarySectionStringBuilder = new StringBuilder(CfonbBankingComplementaryRegisteringCode)
                .Append(accountInfo) // Account information            23
                .Append("28") // Lib                               2
                .Append(operationDate) // Operation date            7
                .Append(new string(' ', 5)) //  Additionnal caractes 5
                .Append("LIB")
                .Append(_AdjustString(_FormatTransactionInformation(customPaymentMethodName ?? lastFour + cardHolderName), 70)) // Transaction information   70
                .Append(new string(' ', 2)); // Reject                   2

            return bankingOperationSectionStringBuilder.Append(bankingComplementarySectionStringBuilder).ToString();
        }

        /// <summary>
        /// Forces an exact width: "AB" with 5 gives "AB   ", and "ABCDEFG" with 5 gives "ABCDE".
        /// </summary>
        private static string _AdjustString(string str, int maxLength)
        {
            return str.Length <= maxLength ? str.PadRight(maxLength) : str.Substring(0, maxLength);
        }

        private static string _ConvertAmountToCustomFormat(decimal amount, bool isCredit)
        {
            // The cast truncates fractions of a cent. For example, 12.34 as a credit gives 1234
            // cents, and its last digit 4 maps to 'D'. The output is "0000000000123D": 13 digits
            // followed by the sign character.
            int totalCents = (int)(amount * 100);
            int lastDigit = totalCents % 10;
            char sign = isCredit ? _PositiveSigns[lastDigit] : _NegativeSigns[lastDigit];

            return $"{totalCents / 10:D13}{sign}";
        }

        private static string _FormatTransactionInformation(string input)
        {
            StringBuilder result = new StringBuilder();

            input = input.RemoveDiacritics();

            // Lowercase letters are uppercased and any character outside AuthorizedChars is
            // dropped, so "Paris; Lyon" becomes "PARIS LYON".
            foreach (char c in input)
            {
                char upperC = char.IsLower(c) ? char.ToUpper(c) : c;
                if (AuthorizedChars.Contains(upperC))
                {
                    result.Append(upperC);
                }
            }

            return result.ToString();
        }
    }
}
