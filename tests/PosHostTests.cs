/*
 * Runs the real POS host once per test class and reaches it two ways: as a remote client over its
 * HTTP endpoints, and directly through the host's dependency container and database. The fixture
 * is shared, so every test sees state left by the others, such as stored programs, monitoring
 * events and the POS login.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Autofac;
using jalneLio.Common.Domain.DAL;
using midaRex.Pos.Synchronization.Clients;
using Quarimex.Pos.Contracts;
using Quarimex.Pos.Contracts.Data;
using Quarimex.Pos.Domain;
using Quarimex.Pos.Host;
using Quartz.Impl;
using Quartz.Impl.Matchers;
using Xunit;

namespace Loyalty.Tests
{
	/// <summary>
	/// The POS host started from its real modules and settings, with a new SQLite file.
	/// </summary>
	public sealed class PosHostFixture : IDisposable
	{
		public PosHostFixture()
		{
			// Removing the database file from the working directory before start makes the host
			// begin with a fresh one.
			File.Delete("QuarimexPos.db");
			Host = PosHost.Start();
		}

		public PosHost Host { get; }

		public void Dispose() => Host.Dispose();
	}

	public class PosHostTests : IClassFixture<PosHostFixture>
	{
		private readonly PosHostFixture fixture;

		public PosHostTests(PosHostFixture fixture)
		{
			this.fixture = fixture;
		}

		private static TContract Client<TContract>()
		{
			// The endpoint is the fixed base address followed by the contract's type name, so
			// IQuarimexService is reached at /QuarimexPos/IQuarimexService.
			return new ChannelFactory<TContract>(new BasicHttpBinding(), "http://127.0.0.1:8731/QuarimexPos/" + typeof(TContract).Name).CreateChannel();
		}

		[Fact]
		public void ExternalProgramsAreSavedAndReadBackThroughTheService()
		{
			var program = new Program { Id = Guid.NewGuid(), Name = "Lunch", ServiceFromDate = DateTime.Today, Revision = 12, MarketingCampaigns = new MarketingCampaign[0] };

			var client = Client<IQuarimexService>();
			Assert.True(client.SaveExternalPrograms(new SaveProgramsRequest { Programs = new[] { program } }).IsSuccess);
			// Expects 12 because it is the highest revision stored. A program with a higher
			// revision left in the shared database would change this result.
			Assert.Equal(12, client.GetExternalProgramsMaxRevision().MaxRevision);
			Assert.True(client.DeleteAllExternalPrograms().IsSuccess);
		}

		[Fact]
		public void TheConfiguredLoginMakesTheClientToMainAvailable()
		{
			var clients = fixture.Host.Container.Resolve<ISyncClientContainer>();
			// Null before login, which holds only if no other test in the class has already set a
			// login on the shared host.
			Assert.Null(clients.GetApiAsyncClient());

			Client<IQuarimexPosConfigurationService>().SetPosLogin("pos-7");

			Assert.NotNull(clients.GetApiAsyncClient());
			Assert.NotEqual(Guid.Empty, fixture.Host.Container.Resolve<PosServerState>().PosId);
		}

		[Fact]
		public void TerminalsAvailabilityEventsAreStored()
		{
			var terminal = Guid.NewGuid();

			Client<IQuarimexGuestsService>().LogPosAvailabilityChanged(new[] { new PosAvailabilityChangedEvent { TerminalId = terminal, Value = true } });

			var stored = fixture.Host.Container.Resolve<ISessionManager>().CallTransacted(Repositories.MonitoringEvent.GetAll);
			// The event is sent as the contract type and read back as the domain monitoring type,
			// matched by its terminal id.
			Assert.Contains(stored, e => e.DeserializedEvent is Quarimex.Pos.Domain.BO.Monitoring.PosAvailabilityChangedEvent changed && changed.TerminalId == terminal);
		}

		[Fact]
		public async Task EveryListedJobIsScheduled()
		{
			var scheduler = await new StdSchedulerFactory().GetScheduler();

			var jobs = (await scheduler.GetJobKeys(GroupMatcher<Quartz.JobKey>.AnyGroup())).Select(k => k.Name);

			// The sorted job names must equal exactly these five, so adding or removing a
			// scheduled job fails the test.
			Assert.Equal(new[] { "CleanupOldExternalProgramsJob", "LogCompressorJob", "LogVersionJob", "PosMonitoringJob", "ServerCommandsJob" }, jobs.OrderBy(n => n));
		}
	}
}
