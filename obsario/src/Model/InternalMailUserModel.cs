/*
 * Describes a mail participant and derives display strings from the names, falling back to the
 * mail address when the names are missing.
 */
using System;

namespace obsario.Model {
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class InternalMailUserModel {
        public long ID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Mail { get; set; }
        public string AvatarID { get; set; }

        /// <summary>
        /// Gives the last name, a space, then the first name, e.g. LastName X and FirstName Y give
        /// "X Y". When only one name is set, a leading or trailing space remains. With neither set,
        /// it gives Mail.
        /// </summary>
        public string DisplayName {
            get {

                if (string.IsNullOrEmpty(LastName) && string.IsNullOrEmpty(FirstName))
                    return Mail;

                return $"{LastName} {FirstName}";
            }
        }

        public string ShortDisplayName {
            get {

                // With no first name, gives the part of Mail before the first @, or all of Mail
                // when it has no @; a null Mail throws.
                if (string.IsNullOrEmpty(FirstName))
                    return Mail.Split('@')[0];

                return FirstName;
            }
        }

        /// <summary>
        /// Gives two upper-cased letters, last-name initial first, only when both names are set.
        /// Otherwise it gives the first letter of Mail, and Mail must then be non-null and
        /// non-empty or Substring throws.
        /// </summary>
        public string Initials {
            get {
                string initials = "";
                if (!string.IsNullOrEmpty(LastName) && !string.IsNullOrEmpty(FirstName)) {
                    initials = $"{LastName.Substring(0, 1).ToUpper()}{FirstName.Substring(0, 1).ToUpper()}";
                }
                if (string.IsNullOrEmpty(initials)) {
                    initials = $"{Mail.Substring(0, 1).ToUpper()}";
                }
                return initials;
            }
        }

        public bool? IsMentionable { get; set; }

    }
}
