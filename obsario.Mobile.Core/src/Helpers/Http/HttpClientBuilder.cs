/*
 * Assembles an HttpClient whose handlers come from the dependency resolver. Each
 * AddDelegatingHandler call appends a handler, and Build chains them in front of a platform
 * handler obtained from IHttpClientHandlerFactory.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using obsario.Services;

namespace obsario.Mobile.Core.Helpers.Http
{
    public class HttpClientBuilder
    {
        private readonly IDependencyResolverService dependencyResolverService;
        private readonly Uri baseAddress;
        private readonly List<DelegatingHandler> handlers;

        public HttpClientBuilder(IDependencyResolverService dependencyResolverService,
            Uri baseAddress)
        {
            this.dependencyResolverService = dependencyResolverService;
            this.baseAddress = baseAddress;
            handlers = new List<DelegatingHandler>();
        }

        public HttpClientBuilder AddDelegatingHandler<T>()
            where T : DelegatingHandler
        {
            handlers.Add(dependencyResolverService.Resolve<T>());
            return this;
        }

        public HttpClient Build()
        {
            HttpMessageHandler httpClientHandler = dependencyResolverService.Resolve<IHttpClientHandlerFactory>()
                .GetHttpClientHandler();

            // Walking backwards makes the first added handler the outermost: with A then B, B
            // wraps the platform handler and A wraps B, so requests pass through A, then B, then
            // the platform handler.
            for (int index = handlers.Count - 1; index >= 0; index--)
            {
                handlers[index].InnerHandler = httpClientHandler;
                httpClientHandler = handlers[index];
            }

            // With disposeHandler false, disposing the client leaves the handler chain alive.
            return new HttpClient(httpClientHandler, disposeHandler: false) {BaseAddress = baseAddress};
        }
    }
}
