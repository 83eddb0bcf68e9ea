/*
 * Hosts a small orders API on Kestrel at 127.0.0.1. OrdersStartup registers MVC with two filters
 * and OrderedContractResolver, and puts CorrelationIdMiddleware in front of it. A POST to
 * api/0/orders binds an OrderModel and echoes it in an OrderReceipt, together with the correlation
 * id the middleware set for the request.
 */
using System;
using System.ComponentModel.DataAnnotations;
using jalneLio.Common.AspNetCore.Data;
using jalneLio.Common.AspNetCore.Middleware;
using jalneLio.Common.AspNetCore.Middleware.Filters;
using jalneLio.Common.Logging;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;

namespace jalneLio.Common.AspNetCore.Example
{
	/// <summary>
	/// A tiny web API on 127.0.0.1 (the port is the argument) that wires the library's middleware
	/// and filters into MVC.
	/// </summary>
	public static class OrdersExample
	{
		/// <summary>
		/// The port comes from the first argument; with no arguments, args[0] throws before any
		/// host is built.
		/// </summary>
		public static void Main(string[] args)
		{
			new WebHostBuilder()
				.UseKestrel()
				.UseUrls($"http://127.0.0.1:{args[0]}")
				.UseStartup<OrdersStartup>()
				.Build()
				.Run();
		}
	}

	public class OrdersStartup
	{
		public void ConfigureServices(IServiceCollection services)
		{
			services.AddMvc(options =>
				{
					options.Filters.Add(new ValidationFilter());
					options.Filters.Add(new DecoderFallbackExceptionFilter());
				})
				.AddApplicationPart(typeof(OrdersController).Assembly)
				.AddJsonOptions(json => json.SerializerSettings.ContractResolver = new OrderedContractResolver());
		}

		public void Configure(IApplicationBuilder app)
		{
			// Registered before UseMvc, so the middleware runs first and the action can read the
			// request's correlation id.
			app.UseMiddleware<CorrelationIdMiddleware>();
			app.UseMvc();
		}
	}

	[Route("api/0/orders")]
	public class OrdersController : Controller
	{
		[HttpPost]
		public IActionResult Create([FromBody] OrderModel order, string accessToken)
		{
			return Ok(new OrderReceipt { Quantity = order.Quantity, Name = order.Name, CorrelationId = ThroughCorrelationId.CorrelationId });
		}
	}

	public class OrderModel
	{
		[Required]
		public string Name { get; set; }

		[Range(1, 100)]
		public int Quantity { get; set; }
	}

	public class OrderReceipt
	{
		public int Quantity { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// The tests expect CorrelationId to come first in the serialized receipt, ahead of Name
		/// and Quantity.
		/// </summary>
		[JsonProperty(Order = 1)]
		public Guid CorrelationId { get; set; }
	}
}
