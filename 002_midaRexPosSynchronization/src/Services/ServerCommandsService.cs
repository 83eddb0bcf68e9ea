/*
 * Polls the main server for commands, runs them through CommandsProcessor, then copies the
 * response's sync settings into the shared PosServerState and stores them in the PosSettings
 * singleton. CreateSyncRequest builds each request from that state, including the sync and command
 * exchange info. Each poll therefore reports how the previous exchanges went, successful or
 * failed. Separately, SendUpdateResponseIfNeeded reports a pending update result kept in a queue
 * file and deletes the file once the send returns.
 */
namespace midaRex.Pos.Synchronization.Services
{
    using System;
    using System.IO;

    using midaRex.Pos.Synchronization.Clients;
    using midaRex.Pos.Synchronization.Processor;

    using jalneLio.Common;
    using jalneLio.Common.Domain.DAL;
    using jalneLio.Common.Hibernate;
    using jalneLio.Common.Logging;

    using Quarimex.Pos.Contracts;
    using Quarimex.Pos.Contracts.Data.Synchronize.PosToMain;
    using Quarimex.Pos.Domain;
    using Quarimex.Pos.Domain.BO;
    using Quarimex.Server.Contracts.Data.Synchronize.ServerCommands;
    using Quarimex.Server.Contracts.Versioning;

    using NHibernate.Linq;

    using ExchangeWithMainInfo = Quarimex.Pos.Domain.ExchangeWithMainInfo;

    public sealed class ServerCommandsService
    {
        private static readonly ILog Log = BraratroBizLogManager.GetLogger(typeof(ServerCommandsService));
        private readonly ISessionManager sessionManager;
        private readonly CommandsProcessor commandsProcessor;
        private readonly ISyncClientContainer syncClientContainer;
        private readonly PosServerState posServerState;
        /// <summary>
        /// Guards only ProcessServerCommands: an overlapping call logs a warning and returns, and
        /// finally resets the flag.
        /// </summary>
        private bool isProcessing;

        public ServerCommandsService(ISyncClientContainer syncClientContainer, PosServerState posServerState, ISessionManager sessionManager, CommandsProcessor commandsProcessor)
        {
            this.sessionManager = sessionManager;
            this.commandsProcessor = commandsProcessor;
            this.syncClientContainer = syncClientContainer;
            this.posServerState = posServerState;
        }

        public void ProcessServerCommands()
        {
            if (isProcessing)
            {
                Log.Warn("GetServerCommands is being processed, skipping.");
                return;
            }

            isProcessing = true;
            try
            {
                var client = syncClientContainer.GetApiAsyncClient();
                if (client == null)
                {
                    Log.Error("Can't request commands from Main, because POS settings are not specified.");
                    return;
                }

                // The request carries the state's current SessionId. After a successful exchange
                // that id becomes LastConfirmedSessionId.
                var syncRequest = CreateSyncRequest(posServerState);
                var response = client.GetServerCommands(syncRequest);
                // Commands are processed before any state is changed. If processing throws, none
                // of the fields below are updated and an error exchange is recorded instead.
                commandsProcessor.ProcessServerCommands(response.Commands, posServerState);

                posServerState.GetCommandsExchangeInfo.ApplySuccessExchange(SystemTime.Now);
                posServerState.IsLastVersion = response.IsLastVersion;
                posServerState.LastConfirmedSessionId = syncRequest.SessionId;
                posServerState.IsHttpSyncPermitted = response.IsHttpSyncPermitted;
                posServerState.BizDomainToSync = response.BizDomainToSync;
                posServerState.BizPortToSync = response.BizPortToSync;

                // When the state rejects the proposed interval, the response is overwritten with
                // the state's current interval, so the value stored in PosSettings matches the
                // state rather than the rejected one.
                if (!posServerState.TryUpdateResyncInterval(response.ResyncIntervalInSeconds))
                    response.ResyncIntervalInSeconds = posServerState.ResyncIntervalInSeconds;

                // Runs last, so the database is updated only after the exchange and the in-memory
                // state have succeeded.
                UpdatePosSettings(syncRequest, response);
            }
            catch (Exception exc)
            {
                // The failure time and message are stored on the state and sent to Main in the
                // next request through ConvertExchangeInfoToDto.
                posServerState.GetCommandsExchangeInfo.ApplyErrorExchange(SystemTime.Now, exc.GetErrorMessage());
                Log.Error("Can't get commands from Main.", exc);
            }
            finally
            {
                isProcessing = false;
            }
        }

        /// <summary>
        /// Writes PosSettings only when at least one of the five synced fields differs from the
        /// request or response, so an unchanged poll issues no update.
        /// </summary>
        private void UpdatePosSettings(ServerCommandsRequest request, ServerCommandsResponse response)
        {
            sessionManager.RunTransacted(session =>
            {
                var posSettings = session.GetSingleton<PosSettings>();
                if (posSettings.LastConfirmedSessionId != request.SessionId ||
                    posSettings.BizDomainToSync != response.BizDomainToSync ||
                    posSettings.BizPortToSync != response.BizPortToSync ||
                    posSettings.IsHttpSyncPermitted != response.IsHttpSyncPermitted ||
                    posSettings.ResyncIntervalInSeconds != response.ResyncIntervalInSeconds)
                {
                    posSettings.LastConfirmedSessionId = request.SessionId;
                    posSettings.BizDomainToSync = response.BizDomainToSync;
                    posSettings.BizPortToSync = response.BizPortToSync;
                    posSettings.IsHttpSyncPermitted = response.IsHttpSyncPermitted;
                    posSettings.ResyncIntervalInSeconds = response.ResyncIntervalInSeconds;
                    Repositories.PosSettings.Update(session, posSettings);
                }
            });
        }

        public void SendUpdateResponseIfNeeded()
        {
            try
            {
                // With no queue file there is nothing to report, and no client is fetched.
                if (!File.Exists(CommonConstants.UpdateVersionResponseQueueFileName))
                    return;

                var client = syncClientContainer.GetApiAsyncClient();
                if (client == null)
                {
                    Log.Error("Can't request commands from Main, because POS settings are not specified.");
                    return;
                }

                // The file is split on spaces. The first token is passed as the second argument
                // and the second is parsed as a Guid. Fewer than two tokens or a bad Guid throws;
                // the catch logs it, and the file stays for the next call.
                var lines = File.ReadAllText(CommonConstants.UpdateVersionResponseQueueFileName).Split(' ');
                client.SendCommandsResponse(CommandsResponse.Create(), lines[0], ThroughXUniqueId.XUniqueId, Guid.Parse(lines[1]));
                // Deleted only after SendCommandsResponse returns, so a failed send is retried on
                // a later call.
                File.Delete(CommonConstants.UpdateVersionResponseQueueFileName);
            }
            catch (Exception exc)
            {
                Log.Error("Can't get notify Main about successful update.", exc);
            }
        }

        /// <summary>
        /// Public and static so a request can be built from any state. With no version given, the
        /// value from EnumUtils.GetLast is used.
        /// </summary>
        public static ServerCommandsRequest CreateSyncRequest(PosServerState posState, GlobalContractsVersion? contractsVersion = null)
        {
            return new ServerCommandsRequest(
                contractsVersion ?? EnumUtils.GetLast<GlobalContractsVersion>(),
                posState.PosId,
                posState.LastConfirmedSessionId,
                posState.SessionId,
                posState.MachineName,
                posState.AssemblyVersion,
                ConvertExchangeInfoToDto(posState.SyncExchangeInfo),
                ConvertExchangeInfoToDto(posState.GetCommandsExchangeInfo),
                posState.KnownCommandsRevision);
        }

        /// <summary>
        /// Copies the last exchange time, the last success and error times, and the error message
        /// into the contract type.
        /// </summary>
        private static PosExchangeInfo ConvertExchangeInfoToDto(ExchangeWithMainInfo exchangeWithMainInfo)
        {
            return new PosExchangeInfo(
                exchangeWithMainInfo.LastExchangeTime,
                exchangeWithMainInfo.LastSuccessExchangeTime,
                exchangeWithMainInfo.LastErrorExchangeTime,
                exchangeWithMainInfo.LastErrorExchangeMessage);
        }
    }
}
