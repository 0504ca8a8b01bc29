/*
 * Describes one stored document for an account and the advance payments it covers, listed by ID in
 * AdvancePaymentIDs, with its creator, creation time and type.
 */
namespace obsario.Model
{
    using System;
    using System.Collections.Generic;

    public class AdvancePaymentFileDocumentModel : obsarioModel
    {
        public int AccountID { get; set; }

        public List<int> AdvancePaymentIDs { get; set; }

        public DateTime CreationDate { get; set; }

        public int CreationUserID { get; set; }

        public DateTime? Deleted { get; set; }

        public string DocumentID { get; set; }

        public int ID { get; set; }

        public string Type { get; set; }
    }
}
