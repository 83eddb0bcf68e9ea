/*
 * Round-trips server synchronization contracts through two serializers and checks what survives.
 * One path is data-contract JSON fed by the shared ToJson extension, and the other is MessagePack
 * with a resolver that allows private members. Both helpers serialize a value and read it back as
 * the same type. The tests show where the two paths differ: command parameters come back as typed
 * objects only over JSON, MessagePack carries them as a JSON string, and MessagePack loses the
 * request's correlation id.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using jalneLio.Common;
using jalneLio.Common.Enums;
using MessagePack;
using MessagePack.Resolvers;
using Quarimex.Server.Contracts.Data.Synchronize.ServerCommands;
using Quarimex.Server.Contracts.Data.Synchronize.ServerCommands.Parameters;
using Quarimex.Server.Contracts.Data.Synchronize.Settings;
using Quarimex.Server.Contracts.Entities.Settings;
using Quarimex.Server.Contracts.Versioning;
using Xunit;

namespace Loyalty.Tests
{
	public class ServerContractsTests
	{
		/// <summary>
		/// One options instance is passed to both Serialize and Deserialize, so both directions of
		/// the round trip follow the same resolver rules.
		/// </summary>
		private static readonly MessagePackSerializerOptions Options = MessagePackSerializerOptions.Standard.WithResolver(StandardResolverAllowPrivate.Instance);

		private static T ThroughDataContractJson<T>(T value)
		{
			// The JSON comes from the ToJson extension and is read by DataContractJsonSerializer,
			// so the test relies on both agreeing on the format.
			var json = value.ToJson();
			return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));
		}

		private static T ThroughMessagePack<T>(T value)
		{
			return MessagePackSerializer.Deserialize<T>(MessagePackSerializer.Serialize(value, Options), Options);
		}

		/// <summary>
		/// Builds a response with one command that has no parameters and one Sentry command with
		/// parameters and revision 7. The constructor values are checked back as IsLastVersion, the
		/// domain, the port and the HTTP permission, and the resync interval is set separately.
		/// </summary>
		private static ServerCommandsResponse CommandsResponse()
		{
			var sentry = new ConfigureSentryParameters("token", new[] { new ConfigureSentryParameters.ErrorFilter("msg", "stack") });
			return new ServerCommandsResponse(new[]
			{
				new ServerCommand(ServerCommandType.UploadLogs, "logs"),
				new ServerCommand(ServerCommandType.ConfigureSentry, "sentry", sentry, 7)
			}, true, "biz.local", 8080, true) { ResyncIntervalInSeconds = 30 };
		}

		[Fact]
		public void ServerCommandsResponseSurvivesDataContractJson()
		{
			var read = ThroughDataContractJson(CommandsResponse());

			Assert.True(read.IsLastVersion);
			Assert.Equal(("biz.local", 8080, true, 30), (read.BizDomainToSync, read.BizPortToSync, read.IsHttpSyncPermitted, read.ResyncIntervalInSeconds));
			// Command types come back as their names.
			Assert.Equal(new[] { "UploadLogs", "ConfigureSentry" }, read.Commands.Select(c => c.Type));
			// A command built without parameters reads back with an EmptyParameters object, not
			// null.
			Assert.IsType<EmptyParameters>(read.Commands[0].CommandParameters);
			var sentry = Assert.IsType<ConfigureSentryParameters>(read.Commands[1].CommandParameters);
			Assert.Equal("token", sentry.Token);
			Assert.Equal("stack", sentry.IgnoredErrorFilters.Single().ExceptionStackFilterRegex);
			Assert.Equal(7, read.Commands[1].Revision);
		}

		[Fact]
		public void ServerCommandsResponseSurvivesMessagePackWithParametersAsJson()
		{
			var read = ThroughMessagePack(CommandsResponse());

			Assert.Equal(("biz.local", 8080, true, 30), (read.BizDomainToSync, read.BizPortToSync, read.IsHttpSyncPermitted, read.ResyncIntervalInSeconds));
			// MessagePack does not carry the typed parameters. They travel in
			// CommandParametersJson, which is parsed here with the data-contract serializer, and a
			// parameterless command carries "{}".
			Assert.Null(read.Commands[1].CommandParameters);
			var sentry = (ConfigureSentryParameters)new DataContractJsonSerializer(typeof(ConfigureSentryParameters))
				.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(read.Commands[1].CommandParametersJson)));
			Assert.Equal("token", sentry.Token);
			Assert.Equal("{}", read.Commands[0].CommandParametersJson);
		}

		[Fact]
		public void ServerCommandsRequestKeepsWhatItWasGiven()
		{
			var posId = Guid.NewGuid();
			var info = new PosExchangeInfo(DateTime.Today, null, null, "error");
			var request = new ServerCommandsRequest(GlobalContractsVersion.V1, posId, null, Guid.Empty, "pos-1", "1.0", info, info, 5);

			var read = ThroughDataContractJson(request);

			Assert.Equal(posId, read.PosId);
			// The request holds a non-empty correlation id that JSON preserves, whereas the
			// MessagePack round trip at the end returns Guid.Empty for it.
			Assert.Equal(request.CorrelationId, read.CorrelationId);
			Assert.NotEqual(Guid.Empty, read.CorrelationId);
			// The revision is compared as 5L because KnownCommandsRevision is a long.
			Assert.Equal(("pos-1", "1.0", 5L), (read.MachineName, read.AssemblyVersion, read.KnownCommandsRevision));
			Assert.Equal("error", read.SyncExchangeInfo.LastErrorExchangeMessage);
			Assert.Equal(Guid.Empty, ThroughMessagePack(request).CorrelationId);
		}

		[Fact]
		public void SynchronizeSettingsResponseSurvivesBothSerializersAndCountsSixCollections()
		{
			var program = new Program(Guid.NewGuid(), true, false, "Bonus", DateTime.Today, null, "", ProgramType.Discount, false, false, null, default(RefillType), default(WalletNotificationType));
			var wallet = new Wallet(Guid.NewGuid(), "Wallet", ProgramType.Discount, true, program.Id);
			var response = new SynchronizeSettingsResponse(null, null, new[] { wallet }, null, null, null, new[] { program }, new ApiClientLoginEntry[0], null, null, 12);

			// The same checks run on both round trips, so the two serializers must agree on these
			// fields.
			foreach (var read in new[] { ThroughDataContractJson(response), ThroughMessagePack(response) })
			{
				Assert.Equal(12, read.MaxRevision);
				Assert.Equal("Bonus", read.Programs.Single().Name);
				Assert.Equal(ProgramType.Discount, read.Wallets.Single().ProgramType);
				Assert.True(read.IsNotEmpty);
			}

			// IsInteger is true for the Discount wallet and false for the Bonus one.
			Assert.True(wallet.IsInteger);
			Assert.False(new Wallet(Guid.NewGuid(), "Wallet", ProgramType.Bonus, true, program.Id).IsInteger);
			// A response holding only login entries, loyalty counters and custom counter settings
			// still reports itself empty, so those collections do not count toward IsNotEmpty.
			Assert.False(new SynchronizeSettingsResponse(null, null, null, null, null, null, null, new[] { new ApiClientLoginEntry() }, new[] { new LoyaltyCounter() }, new[] { new CustomCounterSettings() }, 1).IsNotEmpty);
		}
	}
}
