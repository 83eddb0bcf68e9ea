/*
 * Reads and advances the per-entity-type synchronization state kept through the NHibernate
 * session. GetExchangeState maps a BatchedEntityType to its concrete state record, creating the
 * record if absent, and the update methods build on it. After an export they stamp transactions,
 * POS clients and two-way states with the export position; after an import they record the
 * imported revision and last entity id for each type. Settings have their own import state, and
 * guest-related import states can be reset to revision -1. Every change goes through
 * Repositories.ExchangeState.Update on the caller's session.
 */
using System;
using System.Linq;
using Quarimex.Pos.Domain;
using Quarimex.Pos.Domain.BO.ExchangeState;
using midaRex.Pos.Synchronization.Services;
using jalneLio.Common;
using NHibernate;
using NHibernate.Linq;
using Quarimex.Server.Contracts.Data.Synchronize.Guests;

namespace midaRex.Pos.Synchronization.Processor
{
	internal static class ExchangeStateHelper
	{
		/// <summary>
		/// Получение состояния синхронизации для указанного типа
		/// </summary>
		/// <param name="session">Сессия NHibernate</param>
		/// <param name="entityType">Тип объекта</param>
		public static ExchangeState GetExchangeState(ISession session, BatchedEntityType entityType)
		{
			// Six types (Guest, Card, WalletBalance, Transaction, PosClientInfo, GuestsToPosLink)
			// are fetched as two-way states, which also carry export fields; the rest use the
			// one-way getter. Any enum value without a case throws ArgumentOutOfRangeException.
			switch (entityType)
			{
				case BatchedEntityType.Guest:
					return Repositories.ExchangeState.GetOrCreateTwoWayExchangeState<GuestsExchangeState>(session);
				case BatchedEntityType.GuestCategory:
					return Repositories.ExchangeState.GetOrCreateExchangeState<GuestCategoriesExchangeState>(session);
				case BatchedEntityType.Card:
					return Repositories.ExchangeState.GetOrCreateTwoWayExchangeState<CardsExchangeState>(session);
				case BatchedEntityType.WalletBalance:
					return Repositories.ExchangeState.GetOrCreateTwoWayExchangeState<WalletBalancesExchangeState>(session);
				case BatchedEntityType.Coupon:
					return Repositories.ExchangeState.GetOrCreateExchangeState<CouponsExchangeState>(session);
				case BatchedEntityType.CouponSerie:
					return Repositories.ExchangeState.GetOrCreateExchangeState<CouponSeriesExchangeState>(session);
				case BatchedEntityType.Certificate:
					return Repositories.ExchangeState.GetOrCreateExchangeState<CertificatesExchangeState>(session);
				case BatchedEntityType.CertificateSerie:
					return Repositories.ExchangeState.GetOrCreateExchangeState<CertificateSeriesExchangeState>(session);
				case BatchedEntityType.GuestCounter:
					return Repositories.ExchangeState.GetOrCreateExchangeState<GuestCountersExchangeState>(session);
				case BatchedEntityType.UserWalletCounter:
					return Repositories.ExchangeState.GetOrCreateExchangeState<UserWalletCountersExchangeState>(session);
				case BatchedEntityType.Transaction:
					return Repositories.ExchangeState.GetOrCreateTwoWayExchangeState<OrdersExchangeState>(session);
				case BatchedEntityType.GuestStatistics:
					return Repositories.ExchangeState.GetOrCreateExchangeState<GuestStatisticsExchangeState>(session);
				case BatchedEntityType.CardMask:
					return Repositories.ExchangeState.GetOrCreateExchangeState<CardMasksExchangeState>(session);
				case BatchedEntityType.GuestLoyaltyCounter:
					return Repositories.ExchangeState.GetOrCreateExchangeState<GuestLoyaltyCounterExchangeState>(session);
				case BatchedEntityType.GuestsReferer:
					return Repositories.ExchangeState.GetOrCreateExchangeState<GuestReferrersExchangeState>(session);
				case BatchedEntityType.PosClientInfo:
					return Repositories.ExchangeState.GetOrCreateTwoWayExchangeState<PosClientInfoExchangeState>(session);
				case BatchedEntityType.GuestsToPosLink:
					return Repositories.ExchangeState.GetOrCreateTwoWayExchangeState<GuestToPosLinkExchangeState>(session);
				default:
					throw new ArgumentOutOfRangeException("entityType", entityType, null);
			}
		}

		/// <summary>
		/// Обновление состояния синхронизации на выгрузку
		/// </summary>
		/// <param name="session">Сессия NHibernate</param>
		/// <param name="sentEntitiesInfo">Информация о выгруженных объектах</param>
		public static void UpdateExportExchangeState(ISession session, UniformSyncronizationRequestInfo sentEntitiesInfo)
		{
			if (sentEntitiesInfo == null)
				throw new ArgumentNullException("sentEntitiesInfo");

			// Taken once, so the transactions, the POS clients and every state record in this
			// export share one timestamp. Transactions and states receive its DateTime part, while
			// POS clients get the full offset.
			DateTimeOffset now = SystemTime.NowOffset;

			// Обновим состояние для транзакций
			Repositories.TransactionExchangeState.SetStateForTransactions(session, sentEntitiesInfo.Transactions, now.DateTime);

			// Обновим состояние для клиентов
			Repositories.PosClientInfo.SetExchangeDate(session, sentEntitiesInfo.PosClientInfos.Select(x => x.TerminalId), now);

			// Обновим информацию о последних выгруженных сущностях
			foreach (BatchKnownEntitiesInfo sentInfo in sentEntitiesInfo.SentEntitiesInfo)
			{
				// The cast needs every sent entity type to map to a two-way state in
				// GetExchangeState. A state that is not a TwoWayExchangeState makes it throw
				// InvalidCastException.
				var exchangeState = (TwoWayExchangeState)GetExchangeState(session, sentInfo.EntityType);
				// Example: for KnownRevision 120 and EntityId E, the stored export position
				// becomes revision 120 with entity E, dated now.
				exchangeState.ExportedRevision = sentInfo.KnownRevision;
				exchangeState.LastExportedEntityId = sentInfo.EntityId;
				exchangeState.LastExchangeDate = now.DateTime;
				Repositories.ExchangeState.Update(session, exchangeState);
			}
		}

		/// <summary>
		/// Обновление состояния синхронизации на загрузку
		/// </summary>
		/// <param name="session">Сессия</param>
		/// <param name="importedEntitiesInfo">Информация о загруженных объектах</param>
		public static void UpdateImportExchangeState(ISession session, BatchKnownEntitiesInfo[] importedEntitiesInfo)
		{
			if (importedEntitiesInfo == null)
				throw new ArgumentNullException("importedEntitiesInfo");

			DateTime now = SystemTime.Now;

			// An empty array updates nothing.
			foreach (BatchKnownEntitiesInfo importInfo in importedEntitiesInfo)
			{
				// Uses the base type, so one-way and two-way states are both handled. Only the
				// import fields and the date change; export fields keep their values.
				ExchangeState exchangeState = GetExchangeState(session, importInfo.EntityType);
				exchangeState.ImportedRevision = importInfo.KnownRevision;
				exchangeState.LastImportedEntityId = importInfo.EntityId;
				exchangeState.LastExchangeDate = now;
				Repositories.ExchangeState.Update(session, exchangeState);
			}
		}

		/// <summary>
		/// Обновление состояния синхронизации на загрузку в согласно переданной ревизии
		/// </summary>
		/// <param name="session">Сессия</param>
		/// <param name="maxRevision">Ревизия</param>
		public static void UpdateImportSettingsExchangeState(ISession session, long maxRevision)
		{
			DateTime now = SystemTime.Now;

			// Settings have no BatchedEntityType, so their state is fetched directly rather than
			// through GetExchangeState. The revision is stored as passed, with no comparison
			// against the current value.
			SettingsExchangeState exchangeState = Repositories.ExchangeState.GetOrCreateExchangeState<SettingsExchangeState>(session);
			exchangeState.LastExchangeDate = now;
			exchangeState.ImportedRevision = maxRevision;
			Repositories.ExchangeState.Update(session, exchangeState);
		}

		/// <summary>
		/// Сброс информации о загрузке гостей, которая возникает при изменении системного программного обеспечения.
		/// </summary>
		/// <param name="session">Сессия</param>
		public static void ResetGuestImportExchangeState(ISession session)
		{
			// Unlike the other methods, this uses GetAll rather than a GetOrCreate call, so it
			// changes only the records GetAll returns.
			var guestExchangeStates = Repositories.ExchangeState
				.GetAll(session)
				.Where(
					state =>
						state is GuestsExchangeState || state is GuestStatisticsExchangeState);

			foreach (ExchangeState state in guestExchangeStates)
			{
				// The last imported entity id and the exchange date are left unchanged; only the
				// revision is reset.
				state.ImportedRevision = -1;
				Repositories.ExchangeState.Update(session, state);
			}
		}
	}
}
