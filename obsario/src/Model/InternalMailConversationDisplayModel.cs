/*
 * Shapes one conversation for display: its author, all participants with a text description, the
 * last participant and message, a status string and optional closure details.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model {

    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class InternalMailConversationDisplayModel {

        public long ID { get; set; }

        public InternalMailUserModel Author { get; set; }

        public List<InternalMailUserModel> AllParticipants { get; set; }

        public string ParticipantsDescription { get; set; }

        public InternalMailUserModel LastParticipant { get; set; }

        public InternalMailMessageModel LastMessage { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// ClosureDate and ClosureUser are set independently of each other; nothing here keeps them
        /// consistent.
        /// </summary>
        public DateTime? ClosureDate { get; set; }
        public InternalMailUserModel ClosureUser { get; set; }
    }
}
