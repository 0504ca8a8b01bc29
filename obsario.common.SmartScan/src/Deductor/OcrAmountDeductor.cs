/*
 * Picks the most likely total amount and its currency from an OCR document. Deduct screens each
 * entry's numbers through IsAmountCredible, scores the survivors with bonuses from AmountSettings,
 * and writes the scores into each number's Weight dictionary. CalculateProbability, from the base
 * class, turns those scores into probabilities, and the first number it returns becomes the
 * result. If no candidate is found and no number had a separator, whole numbers over 100 are
 * divided by 100 and the search runs once more.
 */
using obsario.common.Helpers;
using obsario.common.SmartScan.Ocr;
using System;
using System.Collections.Generic;
using System.Linq;
namespace obsario.common.SmartScan.Deductor
{
	public class OcrAmountDeductor : OcrDeductor<OcrAmountDeductor.OcrAmount, OcrAmountDeductor.AmountSettings>
	{
		/// <summary>
		/// Scoring configuration; ConfidenceBonus must hold the keys read in the constructor.
		/// </summary>
		public class AmountSettings : OcrDeductorSettings
		{
			public List<string> Currencies { get; set; }
			public List<decimal> TaxeRates { get; set; }

			public List<string> ExcludeNumbersIfStringContains { get; set; }
			public List<string> TotalStrings { get; set; }
			public List<string> TotalLessStrings { get; set; }
			public List<string> MalusTotalStrings { get; set; }

			public int TooLongIntegerPart { get; set; }
			public int MaxIntegerPart { get; set; }
			public Dictionary<string, decimal> ConfidenceBonus { get; set; }
		}

		public class OcrAmount
		{
			public decimal? Amount { get; set; }
			public string Currency { get; set; }
		}

		private List<string> excludedStrings;
		private List<string> totalStrings;
		private List<string> totalLessStrings;
		private List<string> malusTotalStrings;
		private int tooLongIntPart;
		private int maxIntPart;
		private decimal currencySigleBonus, tooLongBonus, containsTotalStringBonus, containsTotalLessStringBonus, containsMalusTotalStringBonus;
		/// <summary>
		/// Each of the five ConfidenceBonus lookups throws KeyNotFoundException if its key is
		/// absent, so construction fails rather than scoring with missing bonuses.
		/// </summary>
		public OcrAmountDeductor(AmountSettings settings) : base(settings)
		{
			excludedStrings = settings.ExcludeNumbersIfStringContains;
			totalStrings = settings.TotalStrings;

			totalLessStrings = settings.TotalLessStrings;
			malusTotalStrings = settings.MalusTotalStrings;
			tooLongIntPart = settings.TooLongIntegerPart;
			maxIntPart = settings.MaxIntegerPart;

			currencySigleBonus = settings.ConfidenceBonus["CurrencySigle"];
			tooLongBonus = settings.ConfidenceBonus["TooLong"];
			containsTotalStringBonus = settings.ConfidenceBonus["ContainsTotalString"];
			containsTotalLessStringBonus = settings.ConfidenceBonus["ContainsTotalLessString"];
			containsMalusTotalStringBonus = settings.ConfidenceBonus["ContainsMalusTotalString"];
		}

		/// <summary>
		/// Rejects numbers with no decimal separator, non-positive values, fuel volumes, excluded
		/// wording, date-like parts, too many digits or decimals, and the current or previous year.
		/// </summary>
		public bool IsAmountCredible(OcrDecimalValue number, OcrTextEntry entry)
		{
			if (!number.ContainSeparator) return false;

			if (number.Value <= 0) return false;

			if (number.Parent != null && number.Parent.String.Weight.ContainsKey("FUEL_VOLUME")) return false;

			if (CommonHelper.RemoveDiacritics(entry.String.Value.ToLower()).ContainsAny(excludedStrings)) return false;

			try
			{
				// Keeps only plausible dates, from the start of last year up to tomorrow; an
				// exception while testing them counts as not credible.
				var dates = entry.Dates.Where(d => d.Value <= DateTime.Today.AddDays(1) && d.Value.Year >= DateTime.Today.Year - 1).ToList();

				// Rejects the number if its integer part equals a day, month or year of such a
				// date, or if the entry has a date and more than one separated number.
				if (dates.Any(d => d.Value.Day == (int)Math.Truncate(number.Value) || d.Value.Month == (int)Math.Truncate(number.Value) || d.Value.Year == (int)Math.Truncate(number.Value))
					|| (dates.Any() && entry.Numbers.Count(n => n.ContainSeparator) > 1)) return false;
			}
			catch (Exception) { return false; }

			// Rejects the number when its integer-part digit count reaches MaxIntegerPart.
			if (((ulong)number.Value).ToString().Length >= maxIntPart) return false;

			// Byte 2 of the decimal's flags word is its scale, so values written with more than
			// two decimals, such as 12.345, are rejected.
			if (BitConverter.GetBytes(decimal.GetBits(number.Value)[3])[2] > 2) return false;

			uint i = (uint)number.Value;
			if (i == DateTime.Today.Year || i == DateTime.Today.Year - 1) return false;

			return true;
		}

		/// <summary>
		/// True when val2 lies within approx of val1, bounds included.
		/// </summary>
		private bool mathApprox(decimal val1, decimal val2, decimal approx)
		{
			return val1 + approx >= val2 && val1 - approx <= val2;
		}

		public override OcrDeductorResult<OcrAmount> Deduct(OcrDocument document)
		{
			var AmountsValue = new List<OcrDecimalValue>();
			foreach (var entry in document)
			{
				// Digit ratio after stripping currencies and punctuation, for example "total
				// 12.50" becomes "total1250", giving 4/9, about 0.44.
				string entryChecked = entry.String.Value.ToLower().RemoveAll(Settings.Currencies)
					.RemoveAll(new List<string>() { ".", ",", "+", "-", " " });

				int entryDigitCount = entryChecked.ToCharArray().Count(char.IsDigit);

				decimal entryCheckedLength = entryChecked.Length;
				if (entryCheckedLength > 0) entry.String.Weight["AMOUNT_DIGIT_RATIO"] = entryDigitCount / entryCheckedLength;
				else entry.String.Weight["AMOUNT_DIGIT_RATIO"] = 0;

				// Only entries with whitespace, or with at most one number, are examined.
				if (entry.String.Value.ContainsAny(new List<string>() { " ", "\n" }) || entry.Numbers.Count <= 1)
				{
					foreach (var number in entry.Numbers)
					{
						int length;
						try
						{
							// A value that cannot be cast to ulong skips the number.
							length = ((ulong)number.Value).ToString().Length;
						}
						catch (Exception) { continue; }

						if (IsAmountCredible(number, entry))
						{
							number.Weight["AMOUNT_DIGIT_RATIO"] = entry.String.Weight["AMOUNT_DIGIT_RATIO"];

							// Confidence starts at 0.5. The TooLong bonus is added once when the
							// digit count reaches TooLongIntegerPart and again when it exceeds it.
							number.Weight["AMOUNT_CONFIDENCE"] = 0.5M;
							if (length >= tooLongIntPart) number.Weight["AMOUNT_CONFIDENCE"] += tooLongBonus;

							if (entry.String.Value.ContainsAny(Settings.Currencies)) number.Weight["AMOUNT_CONFIDENCE"] += currencySigleBonus;

							int i = (int)number.Value;
							if (i.ToString().Length > tooLongIntPart) number.Weight["AMOUNT_CONFIDENCE"] += tooLongBonus;

							// Each bonus is multiplied by how many strings of its list occur in
							// the entry.
							int containsTotalString = entry.String.Value.ContainsAnyCount(totalStrings);
							int containsTotalLessString = entry.String.Value.ContainsAnyCount(totalLessStrings);
							int containsMalusTotalString = entry.String.Value.ContainsAnyCount(malusTotalStrings);
							if (containsMalusTotalString > 0)
								number.Weight["AMOUNT_CONFIDENCE"] += containsMalusTotalStringBonus * containsMalusTotalString;

							if (containsTotalLessString > 0)
								number.Weight["AMOUNT_CONFIDENCE"] += containsTotalLessStringBonus * containsTotalLessString;

							if (containsTotalString > 0) number.Weight["AMOUNT_CONFIDENCE"] += containsTotalStringBonus * containsTotalString;
							else
							{
							 // A lone number whose entry holds nothing else but currencies gets
							 // the total bonus once if the previous entry by position names a
							 // total and has no separated numbers or dates.
							 if (entry.Numbers.Count == 1
								&& string.IsNullOrWhiteSpace(entry.String.Value.Replace(number.AsString, "").ToLower().ReplaceAll(Settings.Currencies, "")))
							{
							 int index = document.ByPosition.IndexOf(entry);
							 if (index > 0)
							 {
							  var before = document.ByPosition[index - 1];
							  if (CommonHelper.RemoveDiacritics(before.String.Value.ToLower()).ContainsAny(totalStrings))
							  {
							   if (before.Numbers.Count(n=>n.ContainSeparator) == 0
								 && !before.Dates.Any())
								{
								number.Weight["AMOUNT_CONFIDENCE"] += containsTotalStringBonus;
								}
							   }
							 }
							 }
							}

							// Lines with several separated numbers including a tax rate are
							// skipped unless they mention a total string.
							if (entry.Numbers.Count(n => n.Value != 0 && n.ContainSeparator) > 1 && entry.Numbers.Any(n => Settings.TaxeRates.Contains(n.Value))
								&& containsTotalString == 0 && containsTotalLessString == 0) continue;

							if (number.Weight["AMOUNT_CONFIDENCE"] <= 0) continue;

							// Each other entry containing the same value adds 1.3, so two such
							// entries give 2.6.
							number.Weight["REPEAT"] = document.Sum(e => (e != entry && e.Numbers.Any(n => n.Value == number.Value)) ? 1 : 0)
							+ document.Sum(e => (e != entry && e.Numbers.Any(n => n.Value == number.Value)) ? 0.3m : 0);

							AmountsValue.Add(number);
						}
					}
				}
			}
			if (!AmountsValue.Any())
			{
				// The fallback applies only when no entry had a separated number. On the second
				// pass separators exist, so the recursion runs at most once; 1250 becomes 12.50.
				if(!document.Any(e=>e.Numbers.Any(n=>n.ContainSeparator)))
				{
					var recheck = false;
					foreach (var entry in document)
					{
						foreach(var value in entry.Numbers)
						{
							if (value.Value > 100)
							{
								value.Value /= 100;
								value.ContainSeparator = true;
								recheck = true;
							}
						}
					}
					if(recheck)
						return Deduct(document);
				}
				return null;
			}

			// Values are min-max scaled, so 5, 10 and 25 get 0, 0.25 and 1; if all values are
			// equal, each gets 1.
			var amounts = AmountsValue.OrderBy(e => e.Value).ToList();

			decimal min = amounts.First().Value;
			decimal max = amounts.Last().Value;
			foreach (var n in amounts)
			{
				if (max - min == 0)
				{
					n.Weight["VALUE"] = 1;
					continue;
				}
				n.Weight["VALUE"] = (n.Value - min) / (max - min);
			}

			amounts = CalculateProbability(amounts, "AMOUNT_CONFIDENCE", "AMOUNT_PROBABILITY");

			var amount = new OcrAmount();

			var first = amounts.First();
			// A currency counts only when it sits next to the amount text with one space, on
			// either side.
			foreach (var currency in Settings.Currencies.Select(c => c.Replace("\\b", "")))
				if (first.Parent != null)
					if (first.Parent.String.Value.ToLower().Contains(first.AsString + " " + currency.ToLower())
						|| first.Parent.String.Value.ToLower().Contains(currency.ToLower() + " " + first.AsString))
					{
						amount.Currency = currency;
						break;
					}

			// When the second amount is within 0.04 of the first divided by 6.55957, both rounded
			// to two decimals, the second can replace the first if the first's currency is empty,
			// FFR or FRF.
			if (amounts.Count > 1 && mathApprox(Math.Round(first.Value / 6.55957M, 2), Math.Round(amounts[1].Value, 2), 0.04M))
			{
				if (string.IsNullOrEmpty(amount.Currency) || amount.Currency.ToUpper() == "FFR" || amount.Currency.ToUpper() == "FRF")
				{
					var amount2curr = string.Empty;
					foreach (var currency in Settings.Currencies.Select(c => c.Replace("\\b", "")))
						if (amounts[1].Parent != null)
							if (amounts[1].Parent.String.Value.ToLower().Contains(amounts[1].AsString + " " + currency.ToLower())
								|| amounts[1].Parent.String.Value.ToLower().Contains(currency.ToLower() + " " + amounts[1].AsString))
							{
								amount2curr = currency;
								break;
							}
					// The swap happens unless the first amount has a non-franc currency and the
					// second is tagged FRF or FFR.
					if (string.IsNullOrEmpty(amount.Currency) || amount.Currency.ToUpper() == "FFR" || amount.Currency.ToUpper() == "FRF"
						|| string.IsNullOrEmpty(amount2curr) || (amount2curr.ToUpper() != "FRF" && amount2curr.ToUpper() != "FFR"))
					{
						first = amounts[1];
						amount.Currency = amount2curr;
					}
				}
			}
			amount.Amount = first.Value;

			// The box comes from the chosen number's parent entry and is null when there is none.
			return new OcrDeductorResult<OcrAmount>(amount, first.Parent?.Box);
		}
	}
}
