/*
 * Sets the ambient correlation id for each request outside /api/0/admin/, taking it from the
 * correlationId query value or else the TrnCorrelationId header, and echoes it back in a
 * correlationId response header.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using jalneLio.Common.Logging;
using Microsoft.AspNetCore.Http;

namespace jalneLio.Common.AspNetCore.Middleware
{
    public class CorrelationIdMiddleware
    {
        private readonly RequestDelegate next;

        public CorrelationIdMiddleware(RequestDelegate next)
        {
            this.next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            // If Path.Value is null the comparison yields false, so such a request, like an admin
            // one, gets no correlation id.
            if (context.Request.Path.Value?.StartsWith("/api/0/admin/") == false)
            {
                Guid capturedCorrelationId = InitCorrelationId(context);

                // OnStarting adds the header just before the response headers are sent, using the
                // id captured now.
                context.Response.OnStarting(() =>
                {
                    context.Response.Headers.Add("correlationId", capturedCorrelationId.ToString());
                    return Task.CompletedTask;
                });
            }

            await next.Invoke(context);
        }

        private static Guid InitCorrelationId(HttpContext context)
        {
            string corIdFromQuery = null;

            if (context.Request.Query.Keys.Contains("correlationId"))
            {
                corIdFromQuery = context.Request.Query["correlationId"];
            }

            if (string.IsNullOrWhiteSpace(corIdFromQuery) && context.Request.Headers.TryGetValue("TrnCorrelationId", out var corIdFromHeaders))
            {
                corIdFromQuery = corIdFromHeaders;
            }

            // A value that is not a valid Guid is ignored and left to
            // GenerateCorrelationIdIfEmpty.
            if(Guid.TryParse(corIdFromQuery, out var correlationId))
            {
                ThroughCorrelationId.CorrelationId = correlationId;
            }
            
            ThroughCorrelationId.GenerateCorrelationIdIfEmpty();

            return ThroughCorrelationId.CorrelationId;
        }
    }
}
