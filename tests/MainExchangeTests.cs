/*
 * Tests the POS side of the exchange with Main against a MainServer on a free loopback port. That
 * server records each call and answers with the commands and interval the test queued. Services
 * are built fresh for each call over a shared database, server state and metrics, so state carries
 * from one call to the next. A free port with no listener gives a refused connection, and a
 * listener that never answers gives a timeout.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using jalneLio.Common;
using MainStandIn;
using midaRex.Pos.Synchronization.Clients;
using midaRex.Pos.Synchronization.Metrics;
using midaRex.Pos.Synchronization.Processor;
using midaRex.Pos.Synchronization.Services;
using Quarimex.Pos.Contracts;
using Quarimex.Pos.Domain;
using Quarimex.Pos.Domain.BO;
using Quarimex.Pos.Domain.BO.ExchangeState;
using Quarimex.Pos.Domain.BO.Monitoring;
using Quarimex.Server.Contracts.Data.Monitoring;
using Quarimex.Server.Contracts.Data.Synchronize.ServerCommands;
using Xunit;

namespace Loyalty.Tests
{
	/// <summary>
	/// The POS's exchange with Main, against the Main stand-in on this machine.
	/// </summary>
	public class MainExchangeTests : IDisposable
	{
		private readonly PosDatabase database = new PosDatabase();
		private readonly int port = FreePort();
		private readonly MainServer main;
		private readonly PosServerState state = new PosServerState();
		private readonly ExecTimeMetricService metrics = new ExecTimeMetricService();
		private readonly Guid posId = Guid.NewGuid();

		public MainExchangeTests()
		{
			main = new MainServer(port);
			main.Start();
		}

		public void Dispose()
		{
			main.Dispose();
			database.Dispose();
			// The update-response queue file has a fixed path, so it is removed after each test.
			File.Delete(CommonConstants.UpdateVersionResponseQueueFileName);
		}

		/// <summary>
		/// Port 0 lets the OS pick a free port. After Stop nothing listens there, so callers either
		/// start a server on it or use it as a refused address.
		/// </summary>
		public static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>
		/// Requests time out after two seconds.
		/// </summary>
		private SyncClientContainer Clients(int mainPort) => new SyncClientContainer(database.SessionManager, state, $"http://127.0.0.1:{mainPort}/", TimeSpan.FromSeconds(2));

		private ServerCommandsService Commands(int mainPort) => new ServerCommandsService(Clients(mainPort), state, database.SessionManager, new CommandsProcessor(database.SessionManager));

		private PosMonitoringService Monitoring(int mainPort) => new PosMonitoringService(Clients(mainPort), database.SessionManager, state, metrics);

		private void Configure() => database.SessionManager.RunTransacted(s => s.Save(new PosSettings { Id = posId, Login = "pos-1" }));

		private PosSettings Settings() => database.SessionManager.CallTransacted(s => s.Query<PosSettings>().Single());

		[Fact]
		public void ProcessServerCommandsRecordsTheExchangeOrItsFailure()
		{
			// Before Configure there are no PosSettings, so nothing is sent.
			Commands(port).ProcessServerCommands();
			Assert.Empty(main.Received);

			Configure();
			// Setting the settings import to 1 and guests to 5 lets the reset command's effect
			// show below.
			database.SessionManager.RunTransacted(s => ExchangeStateHelper.UpdateImportSettingsExchangeState(s, 1));
			database.SessionManager.RunTransacted(s => Repositories.ExchangeState.GetOrCreateTwoWayExchangeState<GuestsExchangeState>(s).ImportedRevision = 5);
			main.QueueCommand("pos-1", ServerCommandType.ResetExchangeState, "reset");
			main.QueueCommand("pos-1", ServerCommandType.UploadLogs, "logs");
			main.ResyncIntervalInSeconds = 45;

			Commands(port).ProcessServerCommands();

			// The first request carries the POS id and known revision 0.
			var request = main.Received.Single().Json.FromJson<ServerCommandsRequest>();
			Assert.Equal((posId, 0L), (request.PosId, request.KnownCommandsRevision));
			// The two queued commands bring the known revision to 2. The state also takes Main's
			// interval and the port Main was reached on.
			Assert.Equal((2L, 45, port, true), (state.KnownCommandsRevision, state.ResyncIntervalInSeconds, state.BizPortToSync, state.IsHttpSyncPermitted));
			Assert.NotNull(state.GetCommandsExchangeInfo.LastSuccessExchangeTime);
			// The reset command rewinds guests to -1 and leaves settings at 1.
			Assert.Equal(-1, database.SessionManager.CallTransacted(s => s.Query<GuestsExchangeState>().Single().ImportedRevision));
			Assert.Equal(1, database.SessionManager.CallTransacted(s => s.Query<SettingsExchangeState>().Single().ImportedRevision));
			var settings = Settings();
			// The confirmed session, domain, port and interval are stored in PosSettings.
			Assert.Equal((state.SessionId, "127.0.0.1", port, 45), (settings.LastConfirmedSessionId.Value, settings.BizDomainToSync, settings.BizPortToSync, settings.ResyncIntervalInSeconds));

			main.ResyncIntervalInSeconds = 0;
			Commands(port).ProcessServerCommands();
			// The next request reports revision 2, and an interval of 0 from Main leaves the
			// stored 45 in place.
			Assert.Equal(2, main.Received.Last().Json.FromJson<ServerCommandsRequest>().KnownCommandsRevision);
			Assert.Equal(45, Settings().ResyncIntervalInSeconds);

			Commands(FreePort()).ProcessServerCommands();
			// A refused call records an error and keeps the last good port and interval.
			Assert.NotNull(state.GetCommandsExchangeInfo.LastErrorExchangeMessage);
			Assert.Equal((port, 45), (state.BizPortToSync, state.ResyncIntervalInSeconds));
		}

		[Fact]
		public void UpdateResponseIsSentOnceThenTheQueueFileIsDeleted()
		{
			Configure();
			var commandId = Guid.NewGuid();
			// The queue file holds a version and a command id separated by a space.
			File.WriteAllText(CommonConstants.UpdateVersionResponseQueueFileName, "1.2.3 " + commandId);

			Commands(FreePort()).SendUpdateResponseIfNeeded();
			// A failed send keeps the file for a later attempt.
			Assert.True(File.Exists(CommonConstants.UpdateVersionResponseQueueFileName));

			Commands(port).SendUpdateResponseIfNeeded();
			var call = main.Received.Single();
			Assert.Equal(("sendCommandsResponse", "pos-1", "1.2.3", commandId.ToString()), (call.Method, call.Login, call.Version, call.CommandId));
			Assert.NotNull(call.XUniqueId);
			// After a successful send the file is gone, so the response is sent only once.
			Assert.False(File.Exists(CommonConstants.UpdateVersionResponseQueueFileName));
		}

		[Fact]
		public void StatsAreSentThenDeleted()
		{
			Configure();
			var service = Monitoring(port);
			service.LogOfflineStart(new DateTime(2026, 1, 1, 8, 0, 0));
			service.LogOfflineFinish(new DateTime(2026, 1, 1, 9, 0, 0));
			service.LogFailedPayment(default(FailedPaymentReason));

			service.SendStatsData();

			var sent = main.Received.Single(c => c.Method == "sendPosStats").Json.FromJson<PosMonitoringEvent[]>();
			// The start and finish pair arrives as one PosOfflineStart event alongside the
			// FailedPayment, sorted in descending order of type name.
			Assert.Equal(new[] { "PosOfflineStart", "FailedPayment" }, sent.Select(e => e.Type).OrderByDescending(t => t));
			Assert.All(sent, e => Assert.Equal((posId, "pos-1"), (e.PosId, e.PosLogin)));
			// Events that were sent are deleted locally.
			Assert.Empty(database.SessionManager.CallTransacted(Repositories.MonitoringEvent.GetAll));
		}

		[Fact]
		public void MetricsAreSentThenClearedACancelledRequestClearsThemTooAndARefusedOneKeepsThem()
		{
			Configure();
			metrics.Add(true, TimeSpan.FromMilliseconds(30));
			metrics.Add(false, TimeSpan.FromMilliseconds(10));

			Monitoring(port).SendMetricsData();

			var sent = main.Received.Single(c => c.Method == "sendPosMetrics").Json.FromJson<PosMetricsData>();
			// The true entry shows up under ExecTimeByCache with a count of 1 and a maximum of 30
			// ms.
			Assert.Equal((1L, 30.0), (sent.ExecTimeMetrics.ExecTimeByCache.Count, sent.ExecTimeMetrics.ExecTimeByCache.MaxMilliseconds));
			Assert.Equal(0, metrics.GetMetrics(true).Count);

			// This listener accepts connections but never replies, so the request runs into the
			// two-second timeout; the metrics are still cleared, as after a success.
			var silent = new TcpListener(IPAddress.Loopback, 0);
			silent.Start();
			metrics.Add(true, TimeSpan.FromMilliseconds(5));
			Monitoring(((IPEndPoint)silent.LocalEndpoint).Port).SendMetricsData();
			silent.Stop();
			Assert.Equal(0, metrics.GetMetrics(true).Count);

			metrics.Add(true, TimeSpan.FromMilliseconds(5));
			// A refused connection keeps the new metric for the next send.
			Monitoring(FreePort()).SendMetricsData();
			Assert.Equal(1, metrics.GetMetrics(true).Count);
		}
	}
}
