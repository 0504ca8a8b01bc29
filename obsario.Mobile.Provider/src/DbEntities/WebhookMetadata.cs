/*
 * Stores key and value strings tied to a webhook by WebhookId, with no primary key or uniqueness
 * declared.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("WebhookMetadatas")]
public class WebhookMetadata
{
    public string Key { get; set; }
    public string Value { get; set; }
    public int WebhookId { get; set; }
}
