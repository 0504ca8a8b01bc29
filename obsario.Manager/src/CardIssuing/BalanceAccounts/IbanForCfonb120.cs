using System;
using System.Linq;

namespace obsario.Manager.CardIssuing.BalanceAccounts
{
	/// <summary>
	/// From wikipedia https://fr.wikipedia.org/wiki/Format_BBAN_des_pays_de_la_SEPA:
	/// France : BBAN (Basic Bank Account Number) de 23 caractères alphanumériques, composé du RIB de 23 caractères tel qu'il apparaît sur les relevés d'identité bancaire utilisés en France, soit :
	///    Code banque (5 caractères) 
	///    Code guichet (5 caractères) 
	///    Numéro de compte (11 caractères) - numérique
	///    Clé RIB (2 caractères) - numérique
	///    
	/// Pays-Bas : BBAN de 10 caractères numériques :
	///    Code banque + Numéro de compte (10 caractères)
	/// 
	/// Allemagne : BBAN de 18 caractères numériques :
	///     Code banque (8 caractères) + Numéro de compte (10 caractères) 
	/// </summary>
	public sealed class IbanForCfonb120: IEquatable<IbanForCfonb120>
	{
		/// <summary>
		/// Shortest accepted input; for NL this allows a 4-character bank code plus account number
		/// starting at index 8.
		/// </summary>
		private const int MinimumIbanLength = 15;
		private static readonly string[] _SupportedCountries = {"NL", "FR", "DE"};

		private IbanForCfonb120(string bankCode, string branchCode, string accountNumber)
		{
			this.BankCode =  bankCode;
			this.BranchCode = branchCode;
			this.AccountNumber = accountNumber;
		}

		/// <summary>
		/// IBAN structure depends on country. See class description
		/// </summary>
		public static bool TryParse(string iban, out IbanForCfonb120 result)
		{
			// Callers always receive a non-null result, even when parsing fails.
			result = IbanForCfonb120.Empty;
			
			if (string.IsNullOrWhiteSpace(iban) || iban.Length < MinimumIbanLength)
			{
				return false;	
			}
			
			// The country code is case-sensitive, so "fr" is rejected.
			var countryCode = iban.Substring(0, 2);
			if (!_SupportedCountries.Contains(countryCode))
			{
				return false; // unsupported country
			}
			
			if (countryCode == "FR" && iban.Length < 25)
			{
				return false;
			}
			
			if(!_TryExtractIbanFields(iban, countryCode, out var bankCode, out var branchCode, out var accountNumber))
			{
				return false;
			}
			
			result = new IbanForCfonb120(bankCode, branchCode, accountNumber);
			return true;
		}

		/// <summary>
		/// A new instance on each call; compare it with Equals, not by reference. The branch code
		/// "00000" matches the value used for non-French IBANs.
		/// </summary>
		public static IbanForCfonb120 Empty => new IbanForCfonb120(null, "00000", null);

		private static bool _TryExtractIbanFields(string iban, string countryCode, out string bankCode, out string branchCode, out string accountNumber)
		{
			bankCode = _GetBankCode(iban, countryCode);
			
			branchCode = _GetBranchCode(iban, countryCode);
			
			accountNumber = _GetAccountNumber(iban, countryCode);

			// An empty or null branch code does not fail parsing; only the bank code and account
			// number are required.
			return !string.IsNullOrEmpty(bankCode) && !string.IsNullOrEmpty(accountNumber);
		}

		private static string _GetBranchCode(string iban, string countryCode)
		{
			string branchCode;
			if (countryCode == "FR")
			{
				// FR positions skip the country code and check digits: bank code 4-8, branch code
				// 9-13, account number 14-24. An FR string shorter than 25 characters is
				// rejected by TryParse before this point.
				branchCode = iban.Substring(9, 5);
			}
			else
			{
				branchCode = "00000";	
			}

			return branchCode;
		}

		private static string _GetAccountNumber(string iban, string countryCode)
		{
			string accountNumber;
			switch (countryCode)
			{
				case "FR":
					accountNumber = iban.Substring(14, 11);
					break;
				case "NL":
					// NL and DE take the rest of the string, so the length of the account number
					// follows the input length.
					accountNumber = iban.Substring(8);
					break;
				case "DE":
					accountNumber = iban.Substring(12);
					break;
				default:
					accountNumber = null;
					break;
			}

			return accountNumber;
		}

		private static string _GetBankCode(string iban, string countryCode)
		{
			string bankCode;
			switch (countryCode)
			{
				case "FR":
					bankCode = iban.Substring(4, 5);
					break;
				case "NL":
					bankCode = iban.Substring(4, 4);
					break;
				case "DE":
					bankCode = iban.Substring(4, 8);
					break;
				default:
					bankCode = null;
					break;
			}

			return bankCode;
		}

		public string BankCode { get; }
		public string BranchCode { get; }
		public string AccountNumber { get; }

		public bool Equals(IbanForCfonb120 other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return this.BankCode == other.BankCode && this.BranchCode == other.BranchCode && this.AccountNumber == other.AccountNumber;
		}

		public override bool Equals(object obj)
		{
			var other = obj as IbanForCfonb120;
			return other != null && this.Equals(other);
		}

		public override int GetHashCode()
		{
			// Null-tolerant hash that combines all three fields, consistent with Equals.
			return ((this.BankCode != null ? this.BankCode.GetHashCode() : 0)*397 ^ (this.BranchCode?.GetHashCode() ?? 0))*397 ^ (this.AccountNumber?.GetHashCode() ?? 0);
		}
	}
}
