/*
 * Drives the monitoring service against a fresh SQLite file per test and reads back what it stored
 * as monitoring events. Each stored event carries a type and a deserialized payload. The tests
 * cast the payload to the concrete event class to check its fields.
 */
using System;
using System.Linq;
using midaRex.Pos.Synchronization.Services;
using Quarimex.Pos.Domain;
using Quarimex.Pos.Domain.BO.Monitoring;
using Xunit;

namespace Loyalty.Tests
{
	public class PosMonitoringServiceTests : IDisposable
	{
		private readonly PosDatabase database = new PosDatabase();
		private readonly PosMonitoringService service;

		public PosMonitoringServiceTests()
		{
			service = new PosMonitoringService(null, database.SessionManager, new PosServerState(), null);
		}

		public void Dispose() => database.Dispose();

		private MonitoringEvent[] Events()
		{
			// Reads every event inside one transaction, and ToArray materializes them before the
			// transaction ends.
			return database.SessionManager.CallTransacted(s => Repositories.MonitoringEvent.GetAll(s).ToArray());
		}

		[Fact]
		public void OfflineStartOpensOnePeriodAndFinishClosesIt()
		{
			service.LogOfflineStart(new DateTime(2026, 1, 2, 10, 0, 0));
			// A second start while a period is open adds no event, and the period keeps the first
			// start time, 10:00.
			service.LogOfflineStart(new DateTime(2026, 1, 2, 10, 5, 0));
			service.LogOfflineFinish(new DateTime(2026, 1, 2, 11, 0, 0));

			var offline = (PosOfflineEvent)Events().Single().DeserializedEvent;
			// Begin and End are compared as ISO-style strings, so the stored text format is part
			// of what is checked.
			Assert.Equal(("2026-01-02T10:00:00", "2026-01-02T11:00:00"), (offline.Begin, offline.End));

			// Once the period is finished, a new start opens a second period, which gives two
			// events.
			service.LogOfflineStart(new DateTime(2026, 1, 3, 9, 0, 0));
			Assert.Equal(2, Events().Length);
		}

		[Fact]
		public void FailedPaymentAndAvailabilityChangesAreStored()
		{
			var terminal = Guid.NewGuid();
			service.LogFailedPayment(default(FailedPaymentReason));
			service.LogPosAvailabilityChanged(new[]
			{
				new Quarimex.Pos.Contracts.Data.PosAvailabilityChangedEvent { DateTime = DateTime.UtcNow, CrmId = "crm", TerminalId = terminal, Value = true },
				new Quarimex.Pos.Contracts.Data.PosAvailabilityChangedEvent { CrmId = "crm", TerminalId = terminal, Value = false }
			});

			var events = Events();
			Assert.Single(events, e => e.Type == EventType.FailedPayment && e.DeserializedEvent is FailedPaymentEvent);
			// Ordering by DateTime == null puts the dated change first, since false sorts before
			// true.
			var changes = events.Select(e => e.DeserializedEvent).OfType<PosAvailabilityChangedEvent>().OrderBy(e => e.DateTime == null).ToArray();
			Assert.Equal(new[] { true, false }, changes.Select(e => e.Value));
			Assert.All(changes, e => Assert.Equal(terminal, e.TerminalId));
			// The UTC timestamp is kept with a zero offset, and the undated change stays null
			// rather than receiving a default.
			Assert.Equal(TimeSpan.Zero, changes[0].DateTime.Value.Offset);
			Assert.Null(changes[1].DateTime);
		}
	}
}
