/*
 * Queues monitoring events in the local database and pushes them, together with execution-time
 * metrics, to the main server through the async API client. The Log* methods each write
 * MonitoringEvent rows in their own transaction. SendStatsData later reads every stored row,
 * converts it with MonitoringEventBuilder, sends the non-null results and deletes only those rows.
 * SendMetricsData takes a cache and no-cache snapshot from the exec-time metric service, sends it
 * and clears the service. Both send methods share one isProcessing flag, so while either runs, a
 * call to either one is skipped.
 */
namespace midaRex.Pos.Synchronization.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Quarimex.Server.Contracts.Data.Monitoring;

    using midaRex.Pos.Synchronization.Clients;
    using midaRex.Pos.Synchronization.Helpers;
    using midaRex.Pos.Synchronization.Metrics;

    using jalneLio.Common;
    using jalneLio.Common.Domain.DAL;
    using jalneLio.Common.Hibernate;
    using jalneLio.Common.Logging;

    using Quarimex.Pos.Contracts.Data;
    using Quarimex.Pos.Domain;
    using Quarimex.Pos.Domain.BO;
    using Quarimex.Pos.Domain.BO.Monitoring;

    using NHibernate;
    using NHibernate.Linq;

    public sealed class PosMonitoringService
    {
        /// <summary>
        /// Passed as the method-name argument of SendData for the stats batch; the metrics call
        /// uses its own constant.
        /// </summary>
        private const string SendPosStatsMethodName = "sendPosStats";
        private const string SendPosMetricsMethodName = "sendPosMetrics";
        private static readonly ILog Log = BraratroBizLogManager.GetLogger(typeof(PosMonitoringService));
        private readonly ISessionManager sessionManager;
        private readonly ISyncClientContainer syncClientContainer;
        private readonly PosServerState posServerState;
        private readonly IExecTimeMetricService execTimeMetricService;
        /// <summary>
        /// Shared by SendStatsData and SendMetricsData. It is set while either one runs, so an
        /// overlapping call to either logs a warning and returns at once. Each finally block resets
        /// it, even after a failure or an early return.
        /// </summary>
        private bool isProcessing;

        public PosMonitoringService(ISyncClientContainer syncClientContainer, ISessionManager sessionManager, PosServerState posServerState, IExecTimeMetricService execTimeMetricService)
        {
            this.sessionManager = sessionManager;
            this.syncClientContainer = syncClientContainer;
            this.posServerState = posServerState;
            this.execTimeMetricService = execTimeMetricService;
        }

        public void SendStatsData()
        {
            if (isProcessing)
            {
                Log.Warn("SendStatsData is being processed, skipping.");
                return;
            }

            isProcessing = true;
            try
            {
                // A null client means no POS settings, as the log says. The early return still
                // passes through finally, so the flag is reset.
                var client = syncClientContainer.GetApiAsyncClient();
                if (client == null)
                {
                    Log.Error("Can't send stats data to Main, because POS settings are not specified.");
                    return;
                }

                // Read once per call, outside the transaction, and stamped on every event built in
                // this run.
                var posId = posServerState.PosId;
                var builder = new MonitoringEventBuilder();
                sessionManager.RunTransacted(session =>
                {
                    var posEvents = Repositories.MonitoringEvent.GetAll(session);
                    // With no PosSettings row the login is null, and null is what the builder
                    // receives.
                    var posLogin = session.TryGetSingleton<PosSettings>()?.Login;
                    var dtoEvents = posEvents.Select(posEvent => builder.Build(posEvent, posLogin, posId))
                        .Where(dtoEvent => dtoEvent != null)
                        .ToArray();

                    if (dtoEvents.Any())
                    {
                        client.SendData(dtoEvents, SendPosStatsMethodName);
                        // Deletes only the rows that were sent: an open offline event, which the
                        // builder turns into null, stays for LogOfflineFinish, and rows added
                        // meanwhile stay for the next call. The delete runs only after SendData
                        // returns. If every event builds to null, nothing is sent and nothing is
                        // deleted.
                        var sentIds = posEvents.Where(posEvent => builder.Build(posEvent, posLogin, posId) != null).Select(posEvent => posEvent.Id).ToArray();
                        // A bulk delete through NHibernate.Linq, restricted to the collected ids
                        // and run in the same transaction as the read.
                        session.Query<MonitoringEvent>().Where(posEvent => sentIds.Contains(posEvent.Id)).Delete();
                    }
                });
            }
            catch (Exception exc)
            {
                // Errors are logged, not rethrown. If SendData throws, the delete above is never
                // reached, so the rows remain for the next call.
                Log.Error("Can't send stats data to Main.", exc);
            }
            finally
            {
                isProcessing = false;
            }
        }

        public void SendMetricsData()
        {
            if (isProcessing)
            {
                Log.Warn("SendMetricsData is being processed, skipping.");
                return;
            }

            isProcessing = true;
            try
            {
                var client = syncClientContainer.GetApiAsyncClient();
                if (client == null)
                {
                    Log.Error("Can't send metrics data to Main, because POS settings are not specified.");
                    return;
                }

                // Two snapshots are taken, one for cached and one for non-cached executions, each
                // converted with ToDto.
                var execTimeMetrics = new PosExecTimeMetrics
                {
                    ExecTimeByCache = execTimeMetricService.GetMetrics(isCache: true).ToDto(),
                    ExecTimeNoCache = execTimeMetricService.GetMetrics(isCache: false).ToDto()
                };

                var metricsData = new PosMetricsData
                {
                    CrmId = posServerState.CrmId,
                    ExecTimeMetrics = execTimeMetrics
                };

                client.SendData(metricsData, SendPosMetricsMethodName);
                // Cleared only after SendData returns, so a send that throws a non-cancellation
                // error keeps the collected metrics for the next attempt.
                execTimeMetricService.Clear();
            }
            catch (AggregateException exc)
            {
                // Every inner exception is marked handled, so Handle never rethrows. A
                // cancellation also clears the metrics, which drops that snapshot. Any other inner
                // error is only logged, and the metrics stay.
                exc.Handle(inner =>
                {
                    if (inner is OperationCanceledException)
                    {
                        execTimeMetricService.Clear();
                        Log.Error($"Async http request failed: {nameof(OperationCanceledException)}");
                        return true;
                    }

                    Log.Error("Can't send metrics data to Main.", inner);
                    return true;
                });
            }
            catch (Exception exc)
            {
                Log.Error("Can't send metrics data to Main.", exc);
            }
            finally
            {
                isProcessing = false;
            }
        }

        /// <summary>
        /// Adds a start row only when no offline period is open. Repeated calls while offline
        /// therefore keep the first Begin time. The time is stored in the sortable "s" pattern
        /// (yyyy-MM-ddTHH:mm:ss) with no offset.
        /// </summary>
        public void LogOfflineStart(DateTime time)
        {
            sessionManager.RunTransacted(session =>
            {
                if (ExistingOfflineEvent(session) == null)
                {
                    var beginEvent = new PosOfflineEvent { Begin = time.ToString("s") };
                    var posEvent = new MonitoringEvent(EventType.PosOfflineStart, beginEvent.ToJson());
                    Repositories.MonitoringEvent.Add(session, posEvent);
                }
            });
        }

        /// <summary>
        /// Looks among the events from GetAll for an open offline start: type PosOfflineStart whose
        /// deserialized PosOfflineEvent has End == null. SingleOrDefault gives null when there is
        /// none and throws when there are two or more, which LogOfflineStart prevents by adding
        /// only when none exists.
        /// </summary>
        private MonitoringEvent ExistingOfflineEvent(ISession session)
        {
            return Repositories.MonitoringEvent.GetAll(session)
                .SingleOrDefault(e => e.Type == EventType.PosOfflineStart &&
                    e.DeserializedEvent is PosOfflineEvent && ((PosOfflineEvent)e.DeserializedEvent).End == null);
        }

        public void LogOfflineFinish(DateTime time)
        {
            sessionManager.RunTransacted(session =>
            {
                var posEvent = ExistingOfflineEvent(session);
                // Does nothing when no offline period is open.
                if (posEvent?.DeserializedEvent is PosOfflineEvent offlineEvent)
                {
                    offlineEvent.End = time.ToString("s");
                    // The stored JSON is rebuilt from the changed object before Update, so the
                    // persisted row carries the End time and is no longer found as open.
                    posEvent.Event = offlineEvent.ToJson();
                    Repositories.MonitoringEvent.Update(session, posEvent);
                }
            });
        }

        /// <summary>
        /// Each call stores one FailedPayment row holding only the reason; these rows are sent and
        /// deleted by SendStatsData like all others.
        /// </summary>
        public void LogFailedPayment(FailedPaymentReason reason)
        {
            sessionManager.RunTransacted(session =>
            {
                var failedEvent = new FailedPaymentEvent { Reason = reason };
                var posEvent = new MonitoringEvent(EventType.FailedPayment, failedEvent.ToJson());
                Repositories.MonitoringEvent.Add(session, posEvent);
            });
        }

        public void LogPosAvailabilityChanged(IEnumerable<Quarimex.Pos.Contracts.Data.PosAvailabilityChangedEvent> posAvailabilityChangedEvents)
        {
            // Select is lazy, so this mapping runs inside the transaction below, during the
            // foreach. A missing DateTime stays null. A present one becomes a DateTimeOffset whose
            // offset follows its Kind: zero for Utc, the local offset otherwise.
            var monitoringEvents = posAvailabilityChangedEvents.Select(e => new MonitoringEvent(
                EventType.PosAvailabilityChanged,
                new Quarimex.Pos.Domain.BO.Monitoring.PosAvailabilityChangedEvent(
                    e.DateTime.HasValue ? new DateTimeOffset(e.DateTime.GetValueOrDefault()) : default(DateTimeOffset?),
                    e.CrmId,
                    e.TerminalId,
                    e.AgentId,
                    e.Value)
                .ToJson()));

            // All rows go in one transaction; an empty sequence adds nothing.
            sessionManager.RunTransacted(session =>
            {
                foreach (var monitoringEvent in monitoringEvents)
                {
                    Repositories.MonitoringEvent.Add(session, monitoringEvent);
                }
            });
        }
    }
}
