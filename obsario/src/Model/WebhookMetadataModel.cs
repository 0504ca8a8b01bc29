/*
 * Holds one Key/Value string pair tied to a webhook by WebhookId, with no checks on either string.
 */
using obsario.Model;

namespace obsario.Model
{
    public class WebhookMetadataModel : obsarioModel
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public int WebhookId { get; set; }
    }
}
