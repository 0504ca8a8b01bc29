/*
 * One operation tied to a webhook: its ID, data, status, last processing date and error code,
 * parameters and ErrorTradCode.
 */
using System;

namespace obsario.Model
{
    public class WebhookOperationModel : obsarioModel
    {
        public string ErrorCode  { get; set; }
        public string ErrorParameters  { get; set; }
        public string ErrorTradCode  { get; set; }
        public int Id  { get; set; }
        public DateTime LastProcessingDate  { get; set; }
        public string OperationData  { get; set; }
        public string OperationId  { get; set; }
        public string Status  { get; set; }
        /// <summary>
        /// Nullable, so an operation may have no linked webhook.
        /// </summary>
        public int? WebhookId  { get; set; }
    }
}
