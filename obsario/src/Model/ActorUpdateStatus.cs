/*
 * Records who triggered a status update: an admin or a user identified by an id, or a webhook with
 * no id. The static factories pair each Id with its Origin. IsWebhook and IsAdmin are derived from
 * Origin on every read, so a user origin gives false for both.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ActorUpdateStatus
    {
        public int? Id { get; private set; }
        public bool IsWebhook => Origin == IssuedCardEventOriginType.WEBHOOK;
        public bool IsAdmin => Origin == IssuedCardEventOriginType.WEBWINAPP_ADMIN;
        public IssuedCardEventOriginType Origin { get; set; }

        public static ActorUpdateStatus Admin(int id)
        {
            return new ActorUpdateStatus
            {
                Id = id,
                Origin = IssuedCardEventOriginType.WEBWINAPP_ADMIN
            };
        }

        public static ActorUpdateStatus User(int id)
        {
            return new ActorUpdateStatus
            {
                Id = id,
                Origin = IssuedCardEventOriginType.WEBWINAPP_USER
            };
        }

        /// <summary>
        /// This is a computed property, so each read builds a fresh instance with a null Id.
        /// </summary>
        public static ActorUpdateStatus Webhook => new ActorUpdateStatus
        {
            Id = null,
            Origin = IssuedCardEventOriginType.WEBHOOK
        };
    }
}
