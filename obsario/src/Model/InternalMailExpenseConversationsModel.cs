/*
 * Pairs an expense summary with its list of conversation display models. The summary carries the
 * expense reference, description texts, icon styling and an optional report number, name and type
 * code.
 */
using System.Collections.Generic;

namespace obsario.Model {
    public class InternalMailExpenseConversationsModel {

        public InternalMailExpenseModel Expense { get; set; }

        public List<InternalMailConversationDisplayModel> Conversations { get; set; }
    }

    public class InternalMailExpenseModel {
        /// <summary>
        /// ID is a long, matching the long ExpenseID in InternalMailStatusModel.
        /// </summary>
        public long ID { get; set; }

        public string Reference { get; set; }

        public string CategoryTradCode { get; set; }

        public string Description { get; set; }

        public string FullDescription { get; set; }

        public string IconBgColor { get; set; }

        public string IconGlyph { get; set; }

        public string IconTextColor { get; set; }

        /// <summary>
        /// Nullable, so it can be left unset while the report name and type code are filled or
        /// empty.
        /// </summary>
        public int? ReportNumber { get; set; }

        public string ReportName { get; set; }

        public string ReportTypeTradCode { get; set; }

    }

}
