/*
 * Holds a webhook record with status, retry data, request data and related account, company and
 * resource, plus a list of key and value metadata. GetMetadata reads a key with a default
 * fallback; both SetMetadata overloads create the list and missing entries on demand, then
 * overwrite the value. New entries copy Id into WebhookId when created, so Id should be set first.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace obsario.Model
{
    public class WebhookModel : obsarioModel
    {
        public int AccountID  { get; set; }
        public int AutomaticResourceId  { get; set; }
        public int? CompanyID  { get; set; }
        public DateTime CreationDate  { get; set; }
        public int Id  { get; set; }
        public string LastError  { get; set; }
        public DateTime? LastTreatmentDate  { get; set; }
        public DateTime? NextTreatmentDate  { get; set; }
        public string RequestData  { get; set; }
        public int? RetryCount  { get; set; }
        public string Status  { get; set; }
        public string ModuleName  { get; set;}
        public AutomaticResourceModel AutomaticResource  {get;set;}
        public AccountModel AccountModel  {get;set;}
        public CompanyModel Company  {get;set;}
        public List<WebhookMetadataModel> WebhookMetadatas { get; set; }
        /// <summary>
        /// NotMapped keeps this list out of the database mapping.
        /// </summary>
        [NotMapped]
        public List<WebhookOperationModel> WebhookOperations { get; set; }

        /// <summary>
        /// Find returns the first matching key; a missing key, a null list or a stored null value
        /// all yield param.DefaultValue.
        /// </summary>
        public string GetMetadata(WebhookMetadataDesc param)
        {
            if (WebhookMetadatas != null)
            {
                var md = WebhookMetadatas.Find(p => p.Key == param.Key);
                if (md != null && md.Value != null)
                    return md.Value;
            }

            return param.DefaultValue;
        }

        /// <summary>
        /// A new entry briefly takes the default value, which value then overwrites, so the stored
        /// value is always the argument, null included.
        /// </summary>
        public void SetMetadata(WebhookMetadataDesc param, string value)
        {
            if (WebhookMetadatas == null)
                WebhookMetadatas = new List<WebhookMetadataModel>();

            var md = WebhookMetadatas.Find(p => p.Key == param.Key);
            if (md == null)
            {
                md = new WebhookMetadataModel() { Key = param.Key, Value = param.DefaultValue, WebhookId = this.Id };
                WebhookMetadatas.Add(md);
            }
            md.Value = value;
        }

        /// <summary>
        /// String-keyed twin of the overload above; a new entry starts with null instead of a
        /// default.
        /// </summary>
        public void SetMetadata(string param, string value)
        {
            if (WebhookMetadatas == null)
                WebhookMetadatas = new List<WebhookMetadataModel>();

            var md = WebhookMetadatas.Find(p => p.Key == param);
            if (md == null)
            {
                md = new WebhookMetadataModel() { Key = param, Value = null, WebhookId = this.Id };
                WebhookMetadatas.Add(md);
            }
            md.Value = value;
        }
    }
}
