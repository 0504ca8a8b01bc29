/*
 * Groups mention targets into a list of group code strings and a list of users.
 */
using System.Collections.Generic;

namespace obsario.Model {
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class InternalMailMentionsModel {

        public List<string> GroupCodes { get; set; }

        public List<InternalMailUserModel> MentionUsers { get; set; }
    }
}
