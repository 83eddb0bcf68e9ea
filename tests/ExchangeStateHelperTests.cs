/*
 * Tests exchange-state bookkeeping against a PosDatabase while the static clock is pinned, so
 * recorded dates can be compared exactly. One state row is created per entity type on first use.
 * Export and import updates record revisions, last entity ids and exchange dates, and the guest
 * reset rewinds only the guest-related imports.
 */
using System;
using System.Linq;
using jalneLio.Common;
using midaRex.Pos.Synchronization.Processor;
using midaRex.Pos.Synchronization.Services;
using Quarimex.Pos.Domain.BO.ExchangeState;
using Quarimex.Pos.Domain.BO.Transaction;
using Quarimex.Server.Contracts.Data.Synchronize.Guests;
using Xunit;

namespace Loyalty.Tests
{
	public class ExchangeStateHelperTests : IDisposable
	{
		/// <summary>
		/// A non-zero offset separates DateTime fields, which receive Now.DateTime without the
		/// offset, from DateTimeOffset fields, which keep the +03:00.
		/// </summary>
		private static readonly DateTimeOffset Now = new DateTimeOffset(2026, 5, 4, 3, 2, 1, TimeSpan.FromHours(3));
		private readonly PosDatabase database = new PosDatabase();

		public ExchangeStateHelperTests()
		{
			// xUnit builds a new instance for each test, so each test pins the clock here and
			// Dispose puts the real clock back.
			SystemTime.NowProvider = () => Now;
		}

		public void Dispose()
		{
			SystemTime.NowProvider = () => DateTimeOffset.Now;
			database.Dispose();
		}

		private T State<T>() where T : ExchangeState
		{
			// Single also checks that exactly one row of that state type exists, and throws if
			// there are none or several.
			return database.SessionManager.CallTransacted(s => s.Query<T>().Single());
		}

		[Fact]
		public void StateIsCreatedOnFirstUsePerEntityType()
		{
			var first = database.SessionManager.CallTransacted(s => ExchangeStateHelper.GetExchangeState(s, BatchedEntityType.Card));
			var again = database.SessionManager.CallTransacted(s => ExchangeStateHelper.GetExchangeState(s, BatchedEntityType.Card));
			var other = database.SessionManager.CallTransacted(s => ExchangeStateHelper.GetExchangeState(s, BatchedEntityType.Coupon));

			Assert.IsType<CardsExchangeState>(first);
			Assert.Equal(first.Id, again.Id);
			Assert.IsType<CouponsExchangeState>(other);
			// The repeated Card request added no row, so two entity types leave two states.
			Assert.Equal(2, database.SessionManager.CallTransacted(s => s.Query<ExchangeState>().Count()));
		}

		[Fact]
		public void ExportRecordsProgressAndExchangeDates()
		{
			var transaction = new Transaction { Id = Guid.NewGuid() };
			var client = new PosClientInfo { TerminalId = Guid.NewGuid() };
			var lastGuest = Guid.NewGuid();
			// These rows are stored first so the exchange dates that the export update writes can
			// be read back by key below.
			database.SessionManager.RunTransacted(s => { s.Save(transaction); s.Save(client); });
			var sent = new UniformSyncronizationRequestInfo(
				new[] { new BatchKnownEntitiesInfo(BatchedEntityType.Guest, 5, lastGuest) }, new[] { transaction }, new[] { client }, true);

			database.SessionManager.RunTransacted(s => ExchangeStateHelper.UpdateExportExchangeState(s, sent));

			var guests = State<GuestsExchangeState>();
			// The Guest batch's revision 5 and last id land on the guests state, together with the
			// pinned time.
			Assert.Equal((5L, lastGuest, Now.DateTime), (guests.ExportedRevision, guests.LastExportedEntityId.Value, guests.LastExchangeDate));
			Assert.Equal(Now.DateTime, database.SessionManager.CallTransacted(s => s.Get<Transaction>(transaction.Id).ExchangeDate));
			Assert.Equal(Now, database.SessionManager.CallTransacted(s => s.Get<PosClientInfo>(client.TerminalId).ExchangeDate).Value);
			// The client's date keeps the +03:00 offset rather than being converted.
			Assert.Equal(Now.Offset, database.SessionManager.CallTransacted(s => s.Get<PosClientInfo>(client.TerminalId).ExchangeDate).Value.Offset);
		}

		[Fact]
		public void ImportRecordsProgressAndResetTouchesGuestStatesOnly()
		{
			var lastCategory = Guid.NewGuid();
			database.SessionManager.RunTransacted(s =>
			{
				ExchangeStateHelper.UpdateImportExchangeState(s, new[]
				{
					new BatchKnownEntitiesInfo(BatchedEntityType.Guest, 4, null),
					new BatchKnownEntitiesInfo(BatchedEntityType.GuestStatistics, 6, null),
					new BatchKnownEntitiesInfo(BatchedEntityType.GuestCategory, 3, lastCategory)
				});
				// Settings progress goes through its own call and takes only a revision.
				ExchangeStateHelper.UpdateImportSettingsExchangeState(s, 8);
			});

			var category = State<GuestCategoriesExchangeState>();
			Assert.Equal((3L, lastCategory, Now.DateTime), (category.ImportedRevision, category.LastImportedEntityId.Value, category.LastExchangeDate));
			Assert.Equal(4, State<GuestsExchangeState>().ImportedRevision);
			Assert.Equal(8, State<SettingsExchangeState>().ImportedRevision);

			// After the reset, guests and guest statistics go back to -1, while the category state
			// keeps 3 and settings keep 8.
			database.SessionManager.RunTransacted(ExchangeStateHelper.ResetGuestImportExchangeState);

			Assert.Equal(-1, State<GuestsExchangeState>().ImportedRevision);
			Assert.Equal(-1, State<GuestStatisticsExchangeState>().ImportedRevision);
			Assert.Equal(3, State<GuestCategoriesExchangeState>().ImportedRevision);
			Assert.Equal(8, State<SettingsExchangeState>().ImportedRevision);
		}
	}
}
