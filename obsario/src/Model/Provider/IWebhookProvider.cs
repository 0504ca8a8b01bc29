/*
 * Contract to save, list, count and find webhooks. Get and Count share one WebhookQueryOptions
 * filter type.
 */
using System.Collections.Generic;

namespace obsario.Model.Provider;

public interface IWebhookProvider
{
    void Save(WebhookModel webhook);

    List<WebhookModel> Get(WebhookQueryOptions option);

    int Count(WebhookQueryOptions option);

    WebhookModel Find(int id);

    AutomaticResourceImportModel GetAutomaticResourceImport(int automaticResourceId);
}
