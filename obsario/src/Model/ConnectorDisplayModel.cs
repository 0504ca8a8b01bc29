/*
 * Describes one connector for display and editing: identity, enabled flag, TradCode keys for
 * hints, and several settings blocks. Settings and extra parameters each come as an untyped
 * object, a string form and a description object. Each feature (webhook, receipts, mail summary)
 * pairs a Has flag with an enabled value.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class ConnectorDisplayModel
    {
        public int ConnectorId { get; set; } 
        public bool Enabled { get; set; } 
        public string ConnectorType { get; set; } 
        public string TradCode { get; set; }
        public string HintTradCode { get; set; }
        public string DailyCollectHintTradCode { get; set; }
        public string WebhookHintTradCode { get; set; }
        public string WebhookUrlHintTradCode { get; set; }
        public string ModuleName { get; set; }
        public string EditName { get; set; } 

        /// <summary>
        /// Typed as object so any settings shape fits; nothing in this class keeps it in step with
        /// ConnectorSettingsString.
        /// </summary>
        public object ConnectorSettings { get; set; }
        public string ConnectorSettingsString { get; set; }
        public object ConnectorSettingsDescription { get; set; }

        /// <summary>
        /// The same object, string and description trio as the connector settings, here for extra
        /// parameters.
        /// </summary>
        public object ExtraParameters { get; set; }
        public string ExtraParametersString { get; set; }
        public object ExtraParametersDescription { get; set; }

        public object CategoriesMappingDescription { get; set; }
        /// <summary>
        /// Kept apart from WebhookEnabled; the class sets neither one from the other.
        /// </summary>
        public bool HasWebhook { get; set; }

        // Gestion dédiée aux webhooks
        public string WebhookUrl { get; set; }
        public bool WebhookEnabled { get; set; }

        public bool HasReceipts { get; set; }

        public bool ReceiptsEnabled { get; set; }

        /// <summary>
        /// May be null, since no list is created here.
        /// </summary>
        public List<string> ResourceTypes { get; set; }

        public bool HasSummaryByMail { get; set; }
        
        // Si le résumé est envoyé par e-mail 
        public bool SummaryByMail { get; set; }

        // Liste des emails à qui envoyer les résumés
        public string MailsToNotify { get; set; }

        // Le connecteur est-il un connecteur avec API
        public bool IsApiConnector { get; set; }

        // Affichage du bouton Tester le provider ?
        public bool ShowTestConnectionButton { get; set; }

        // Affichage les paramètres formatés en front
        public bool ShowParameters { get; set; }

        public object ActionButtons { get; set; }

        public string ConnectionModule { get; set; }
    }
}
