/*
 * Tests CorrelationIdMiddleware and the orders example in memory through TestServer. They check
 * where the correlation id comes from, validation, the missing-token status, decoding errors and
 * the JSON property order. One test calls DecoderFallbackExceptionFilter directly.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using jalneLio.Common.AspNetCore.Example;
using jalneLio.Common.AspNetCore.Middleware;
using jalneLio.Common.AspNetCore.Middleware.Filters;
using jalneLio.Common.Logging;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.TestHost;
using Xunit;

namespace Loyalty.Tests
{
	public class AspNetCoreTests
	{
		/// <summary>
		/// Returns the response's correlationId header, or null when it is absent, paired with the
		/// body, which the test host fills with the ambient id.
		/// </summary>
		private static async Task<(string header, string ambient)> Get(HttpClient client, string path, string trnHeader = null)
		{
			var request = new HttpRequestMessage(HttpMethod.Get, path);
			if (trnHeader != null)
				request.Headers.Add("TrnCorrelationId", trnHeader);
			var response = await client.SendAsync(request);
			return (response.Headers.TryGetValues("correlationId", out var values) ? values.Single() : null, await response.Content.ReadAsStringAsync());
		}

		[Fact]
		public async Task CorrelationIdComesFromQueryElseHeaderElseIsNew()
		{
			var server = new TestServer(new WebHostBuilder().Configure(app =>
			{
				app.UseMiddleware<CorrelationIdMiddleware>();
				app.Run(context => context.Response.WriteAsync(ThroughCorrelationId.CorrelationId.ToString()));
			}));
			var client = server.CreateClient();
			var query = Guid.NewGuid().ToString();
			var header = Guid.NewGuid().ToString();

			// A GUID in the query wins over the TrnCorrelationId header, and the same id reaches
			// both the response header and the ambient value.
			Assert.Equal((query, query), await Get(client, "/api/0/orders?correlationId=" + query, header));
			Assert.Equal((header, header), await Get(client, "/api/0/orders", header));
			// A query value that is not a GUID still keeps the header from being used, yet the
			// body and the response header agree.
			var ignored = await Get(client, "/api/0/orders?correlationId=not-a-guid", header);
			Assert.NotEqual(header, ignored.header);
			Assert.Equal(ignored.ambient, ignored.header);
			// With neither a query nor a header, each request gets its own new GUID.
			var first = await Get(client, "/api/0/orders");
			var second = await Get(client, "/api/0/orders");
			Assert.True(Guid.TryParse(first.header, out _));
			Assert.NotEqual(first.header, second.header);
			// Under this path the middleware adds no header and the ambient id stays Guid.Empty,
			// even with a query id.
			Assert.Equal((null, Guid.Empty.ToString()), await Get(client, "/api/0/admin/status?correlationId=" + query));
		}

		private static Task<HttpResponseMessage> PostOrder(string query, byte[] body)
		{
			var client = new TestServer(new WebHostBuilder().UseStartup<OrdersStartup>()).CreateClient();
			var content = new ByteArrayContent(body);
			content.Headers.TryAddWithoutValidation("Content-Type", "application/json; charset=utf-8");
			return client.PostAsync("/api/0/orders" + query, content);
		}

		[Fact]
		public async Task OrdersApiValidatesDecodesAndOrdersItsAnswer()
		{
			var ok = await PostOrder("?accessToken=t", Encoding.UTF8.GetBytes("{\"name\":\"Soup\",\"quantity\":2}"));
			Assert.Equal(HttpStatusCode.OK, ok.StatusCode);
			Assert.StartsWith("{\"CorrelationId\":", await ok.Content.ReadAsStringAsync());
			Assert.EndsWith("\"Name\":\"Soup\",\"Quantity\":2}", await ok.Content.ReadAsStringAsync());

			// A missing Name and a Quantity outside 1 to 100 give 400, with a fixed message and a
			// generic error for each field.
			var invalid = await PostOrder("?accessToken=t", Encoding.UTF8.GetBytes("{\"quantity\":200}"));
			Assert.Equal(HttpStatusCode.BadRequest, invalid.StatusCode);
			Assert.Equal("{\"Message\":\"The request is invalid.\",\"ModelState\":{\"Name\":[\"An error has occurred.\"],\"Quantity\":[\"An error has occurred.\"]}}", await invalid.Content.ReadAsStringAsync());

			// Without accessToken in the query, the tests expect status 422.
			var noToken = await PostOrder("", Encoding.UTF8.GetBytes("{\"name\":\"Soup\",\"quantity\":2}"));
			Assert.Equal(422, (int)noToken.StatusCode);

			// The test expects this body to be rejected with 400 and a hint naming the UTF-8 JSON
			// content type.
			var undecodable = await PostOrder("?accessToken=t", new byte[] { 0x7B, 0x22, 0xFF, 0x22, 0x7D });
			Assert.Equal(HttpStatusCode.BadRequest, undecodable.StatusCode);
			Assert.Equal("Use Content-Type:application/json;charset=utf-8", await undecodable.Content.ReadAsStringAsync());
		}

		[Fact]
		public void DecoderFallbackFilterLeavesOtherExceptionsAlone()
		{
			var context = new ExceptionContext(new ActionContext(new DefaultHttpContext(), new RouteData(), new ActionDescriptor()), new IFilterMetadata[0])
			{
				Exception = new InvalidOperationException()
			};

			// An exception other than a decoding failure must leave Result unset, so the filter
			// does not answer for it.
			new DecoderFallbackExceptionFilter().OnException(context);

			Assert.Null(context.Result);
		}
	}
}
