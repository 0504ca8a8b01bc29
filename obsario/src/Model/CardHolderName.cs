/*
 * Holds a card holder's first and last name after rejecting blank values, and gives two
 * renderings. Value limits the name to 26 characters, trimming the first name before the last
 * name. FormalName puts the upper-cased last name first.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public sealed class CardHolderName
    {
        private const int MaxCharsOnCard = 26;
        /// <summary>
        /// Counts the single space between first and last name when working out how much of the
        /// first name fits.
        /// </summary>
        private const int WhiteSpaceSize = 1;

        public CardHolderName(string firstName, string lastName)
        {
            // Whitespace-only names are rejected too, with ArgumentNullException even when the
            // value is not null.
            if (string.IsNullOrWhiteSpace(firstName))
            {
                throw new ArgumentNullException(nameof(firstName));
            }

            if (string.IsNullOrWhiteSpace(lastName))
            {
                throw new ArgumentNullException(nameof(lastName));
            }

            FirstName = firstName;
            LastName = lastName;
        }

        public string LastName { get; private set; }
        public string FirstName { get; private set; }

        public string Value
        {
            get
            {
                var displayName = FirstName + ' ' + LastName;
                // The comparison is strict, so a name of exactly 26 characters goes on to the
                // trimming steps; those return it unchanged.
                if (displayName.Length < MaxCharsOnCard) return displayName;

                var lastNameSize = LastName.Length;
                var firstNameSize = FirstName.Length;

                // A last name over 26 characters is cut to its first 26 and the first name is
                // dropped.
                if (lastNameSize > MaxCharsOnCard)
                {
                    return LastName.Substring(0, MaxCharsOnCard);
                }

                // Space left for the first name: a 10-character last name leaves 26 - 11 = 15.
                var lastNameSpace = MaxCharsOnCard - (lastNameSize + WhiteSpaceSize);

                // Continuing that example with a 20-character first name, the first 15 characters
                // are kept, which gives exactly 26 characters in total.
                if (lastNameSpace >= 0 && firstNameSize >= lastNameSpace) // la taille du lastname plus l'espace est plus petite que le truncate length
                {
                    return FirstName.Substring(0, lastNameSpace) + " " + LastName;
                }

                // Reached only when the last name is exactly 26 characters, since any shorter last
                // name satisfies the test above; the whole last name is returned.
                var firstNameSpace = MaxCharsOnCard;

                return LastName.Substring(0, firstNameSpace);
            }
        }

        public string FormalName
        {
            get
            {
                // ToUpper follows the current culture, so the upper-casing can differ between
                // cultures.
                return LastName.ToUpper() + " " + FirstName;
            }
        }
    }
}
