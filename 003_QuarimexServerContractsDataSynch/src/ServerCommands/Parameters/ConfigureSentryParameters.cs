/*
 * Parameters for a command that configures Sentry: a token and an array of error filters, each
 * pairing a message regex with an exception stack regex, held as plain strings that are never
 * compiled or checked here.
 */
using System.Runtime.Serialization;

namespace Quarimex.Server.Contracts.Data.Synchronize.ServerCommands.Parameters
{
	[DataContract(Name = "configureSentryParameters")]
	public sealed class ConfigureSentryParameters : CommandParameters
	{
		public ConfigureSentryParameters(string token, ErrorFilter[] ignoredErrorFilters)
		{
			Token = token;
			IgnoredErrorFilters = ignoredErrorFilters;
		}

		[DataMember(Name = "token")]
		public string Token { get; set; }

		[DataMember(Name = "ignoredErrorFilters")]
		public ErrorFilter[] IgnoredErrorFilters { get; set; }

		/// <summary>
		/// ErrorFilter has private setters, so after construction only the serializer can change
		/// its values, unlike the outer class's public setters.
		/// </summary>
		[DataContract(Name = "errorFilter")]
		public class ErrorFilter
		{
			public ErrorFilter(string messageFilterRegex, string exceptionStackFilterRegex)
			{
				MessageFilterRegex = messageFilterRegex;
				ExceptionStackFilterRegex = exceptionStackFilterRegex;
			}

			[DataMember(Name = "messageFilterRegex")]
			public string MessageFilterRegex { get; private set; }

			[DataMember(Name = "exceptionStackFilterRegex")]
			public string ExceptionStackFilterRegex { get; private set; }
		}
	}
}
