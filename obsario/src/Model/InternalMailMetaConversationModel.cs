/*
 * Bundles one conversation model with its mentions model and the list of its message models,
 * passed around as one object.
 */
using System.Collections.Generic;

namespace obsario.Model {

    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class InternalMailMetaConversationModel {

        public InternalMailConversationModel Conversation { get; set; }

        public InternalMailMentionsModel Mentions { get; set; }

        public List<InternalMailMessageModel> Messages { get; set; }
    }
}
