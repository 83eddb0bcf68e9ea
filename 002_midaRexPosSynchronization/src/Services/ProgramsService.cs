/*
 * Imports externally supplied loyalty programs and their marketing campaigns into the local
 * database, reports the highest stored external program revision, and deletes all external
 * programs. Save first checks the whole request: it must be present and non-empty, program and
 * campaign ids must be unique, and service periods must not overlap. Only then does it open a
 * transaction. Inside it, each program goes to ImportProcessor, followed by each of its campaigns
 * after that campaign's external combo actions pass validation. Every public method turns
 * exceptions into an error response instead of throwing, and a failed save also resets the caching
 * repositories.
 */
namespace midaRex.Pos.Synchronization.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using midaRex.Pos.Synchronization.Processor;

    using jalneLio.Common;
    using jalneLio.Common.Domain.DAL;
    using jalneLio.Common.Logging;

    using Quarimex.Pos.Contracts.Data;
    using Quarimex.Pos.Converters.ExternalProgram;
    using Quarimex.Pos.Domain;

    using LoyaltyProgramEngine.Actions.ExternalCombo;

    using Newtonsoft.Json;

    using NHibernate;

    using Brarovo.Framework.Common;

    using MarketingCampaign = Quarimex.Pos.Contracts.Data.MarketingCampaign;
    using ExternalComboAction = LoyaltyProgramEngine.Actions.ExternalComboAction;

    public class ProgramsService : IProgramsService
    {
        /// <summary>
        /// The full CLR name of the combo action type; ValidateExternalCombos compares each
        /// action's TypeName against it to find combo actions.
        /// </summary>
        public static string ExternalComboTypeName => typeof(ExternalComboAction).FullName;

        private static readonly ILog Log = BraratroBizLogManager.GetLogger(typeof(ProgramsService));

        private readonly ISessionManager sessionManager;

        public ProgramsService(ISessionManager sessionManager)
        {
            this.sessionManager = sessionManager;
        }

        public SaveProgramsResponse Save(SaveProgramsRequest request)
        {
            // The using statement has no braces and wraps the whole try/catch, so the logged time
            // includes error handling.
            using (Util.LogExecutionTime(Log, "Save programs"))
                try
                {
                    if (request == null)
                        throw new InvalidOperationException("Request can't be deserialized");

                    Log.Debug("Request with programs contains: " + request.ToJson());

                    if (request.Programs.IsNullOrEmpty())
                        throw new InvalidOperationException("request.programs can't be null or empty");

                    // A non-empty result from GetDuplicates rejects the whole request before
                    // anything is written, and the ids are listed comma-separated in the error.
                    var duplicatedProgramIds = request.Programs.Select(p => p.Id).GetDuplicates().ToArray();
                    if (duplicatedProgramIds.Any())
                        throw new InvalidOperationException($"program ids {string.Join(",", duplicatedProgramIds)} are duplicated");

                    // Campaign ids are gathered across all programs, so the same campaign id under
                    // two different programs is also rejected.
                    var duplicatedMarketingCampaignIds =
                        request.Programs.SelectMany(p => p.MarketingCampaigns)
                            .Select(mc => mc.Id).GetDuplicates().ToArray();
                    if (duplicatedMarketingCampaignIds.Any())
                        throw new InvalidOperationException($"mc ids {string.Join(",", duplicatedMarketingCampaignIds)} are duplicated");

                    // Runs before the transaction opens, so overlapping periods fail without
                    // touching the database.
                    ValidateDatePeriods(request.Programs);
                    sessionManager.RunTransacted(session =>
                    {
                        foreach (var externalProgram in request.Programs)
                        {
                            if (externalProgram.MarketingCampaigns == null)
                                throw new InvalidOperationException($"marketingCampaigns can't be null for program {externalProgram.Id}");

                            // Each program is imported before its campaigns, with its Revision
                            // passed along.
                            ImportProcessor.ProcessProgram(session, externalProgram.ToSyncDto(), true,
                                externalProgram.Revision);
                            foreach (MarketingCampaign mc in externalProgram.MarketingCampaigns)
                            {
                                // Combo validation runs inside the loop. An invalid combo in a
                                // later campaign therefore aborts the save after earlier programs
                                // and campaigns were already passed to ImportProcessor in this
                                // transaction.
                                ValidateExternalCombos(mc.Bindings.SelectMany(b => b.Actions));
                                ImportProcessor.ProcessMarketingCampaign(session, mc.ToSyncDto(externalProgram));
                            }
                        }
                    });
                    return new SaveProgramsResponse();
                }
                catch (Exception ex)
                {
                    Log.Error("SaveExternalPrograms error : " + ex.Message, ex);
                    // After any failure the caching repositories are reset, so cached data does
                    // not outlive a failed import.
                    Repositories.ResetCachingRepositories();
                    // The outer and inner messages are joined with a space. With no inner
                    // exception the text ends in a trailing space.
                    return new SaveProgramsResponse { ErrorText = ex.Message + " " + ex.InnerException?.Message, IsSuccess = false };
                }
        }

        public GetProgramsMaxRevisionResponse GetMaxRevision()
        {
            using (Util.LogExecutionTime(Log, "Get max revision for programs"))
            {
                try
                {
                    return new GetProgramsMaxRevisionResponse
                    {
                        MaxRevision = sessionManager.CallTransacted(
                        session => Repositories.Program.GetExternalProgramsMaxRevision(session))
                    };
                }
                catch (Exception ex)
                {
                    Log.Error("GetExternalProgramsMaxRevision error : " + ex.Message, ex);
                    // Failures are reported as a MaxRevision of -1 rather than thrown.
                    return new GetProgramsMaxRevisionResponse { MaxRevision = -1 };
                }
            }
        }

        public DeleteProgramsResponse DeleteAllPrograms()
        {
            using (Util.LogExecutionTime(Log, "Delete all programs"))
            {
                try
                {
                    sessionManager.RunTransacted(session =>
                    {
                        Repositories.Program.DeleteAllExternalPrograms(session);
                        // The reset happens inside the same transaction, right after the delete.
                        Repositories.ResetCachingRepositories();
                    });
                    return new DeleteProgramsResponse();
                }
                catch (Exception ex)
                {
                    Log.Error("DeleteAllExternalPrograms error : " + ex.Message, ex);
                    return new DeleteProgramsResponse { ErrorText = ex.Message + " " + ex.InnerException?.Message, IsSuccess = false };
                }
            }
        }

        /// <summary>
        /// Only actions whose TypeName matches the combo type exactly (case-sensitive) are checked.
        /// Their Settings are loaded with FromString, and a non-blank string from ValidateSettings
        /// counts as an error. JSON reader errors are rewrapped with the action id; other
        /// exceptions propagate unchanged.
        /// </summary>
        private void ValidateExternalCombos(IEnumerable<MarketingCampaignAction> actions)
        {
            foreach (var action in actions)
            {
                if (action.TypeName.Equals(ExternalComboTypeName, StringComparison.InvariantCulture))
                {
                    var externalCombo = new ExternalComboAction { Id = action.Id };
                    try
                    {
                        externalCombo.FromString(action.Settings);

                        var error = externalCombo.ValidateSettings();
                        if (!error.IsNullOrWhiteSpace())
                            throw new InvalidOperationException($"Combo {action.Id} validation failed with message : {error}");
                    }
                    catch (JsonReaderException ex)
                    {
                        throw new InvalidOperationException($"Invalid JSON settings for action {action.Id}", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Compares each program's period with every earlier one, a quadratic check. It reports the
        /// first earlier period that overlaps, so the message names the later program of the pair.
        /// </summary>
        private void ValidateDatePeriods(Program[] requestPrograms)
        {
            var intervals = new List<TimePeriod>();
            foreach (var program in requestPrograms)
            {
                var programPeriod = new TimePeriod(program.ServiceFromDate, program.ServiceToDate);
                var intersection = intervals.FirstOrDefault(p => p.Intersects(programPeriod));
                if (intersection != null)
                    throw new InvalidOperationException($"Program '{program.Name}' service periods can't overlap: {programPeriod} and {intersection}");

                intervals.Add(programPeriod);
            }
        }

        /// <summary>
        /// A half-open period [From, To). A null To means open-ended and is treated as
        /// DateTime.MaxValue.
        /// </summary>
        private class TimePeriod
        {
            public DateTime From { get; }
            public DateTime? To { get; }

            public TimePeriod(DateTime from, DateTime? to)
            {
                // A To equal to From is accepted; only a To earlier than From throws.
                if (to != null && to < from)
                    throw new InvalidOperationException("Program end date can't be earlier than begin date.");

                From = from;
                To = to;
            }

            public bool Intersects(TimePeriod period)
            {
                // Example: A runs from day 1 to day 10 and B starts on day 10. Then 10 < 10 is
                // false, so periods that only touch do not overlap. If B started on day 9, 9 < 10
                // and 1 < B's end give an overlap. Two open-ended periods always overlap.
                return period.From < (To ?? DateTime.MaxValue) && From < (period.To ?? DateTime.MaxValue);
            }

            public override string ToString()
            {
                // An open-ended period prints DateTime.MaxValue's date as its end, in the current
                // culture's short date format.
                return $"{From.ToShortDateString()}-{(To ?? DateTime.MaxValue).ToShortDateString()}";
            }
        }
    }
}
