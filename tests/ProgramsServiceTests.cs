/*
 * Checks the service that stores external programs. A save maps contract programs and their
 * campaigns into domain rows, and a later save with the same id updates instead of inserting. The
 * service also reports the highest stored revision and can delete everything. Invalid requests are
 * refused with an error text. Each test runs against a fresh SQLite file and counts the stored
 * programs and campaigns to see what reached the database.
 */
using System;
using System.Linq;
using midaRex.Pos.Synchronization.Services;
using Quarimex.Pos.Contracts.Data;
using Quarimex.Pos.Domain;
using Xunit;
using DomainCampaign = Quarimex.Pos.Domain.BO.Programs.MarketingCampaign;
using DomainProgram = Quarimex.Pos.Domain.BO.Programs.Program;

namespace Loyalty.Tests
{
	public class ProgramsServiceTests : IDisposable
	{
		private readonly PosDatabase database = new PosDatabase();
		private readonly ProgramsService service;

		public ProgramsServiceTests()
		{
			service = new ProgramsService(database.SessionManager);
			// Repositories is reached through static members, so its caching repositories are
			// reset for each new database.
			Repositories.ResetCachingRepositories();
		}

		public void Dispose() => database.Dispose();

		/// <summary>
		/// Each program gets exactly one campaign holding one binding with one external combo
		/// action, so every stored program adds one campaign row. The default settings name two
		/// products and a price, and callers pass other JSON to make the combo invalid.
		/// </summary>
		private static Program NewProgram(DateTime from, DateTime? to, long revision, string comboSettings = "{\"productIds\":[\"" + "11111111-1111-1111-1111-111111111111\",\"22222222-2222-2222-2222-222222222222\"],\"price\":100}")
		{
			var action = new MarketingCampaignAction { Id = Guid.NewGuid(), TypeName = ProgramsService.ExternalComboTypeName, Settings = comboSettings };
			var campaign = new MarketingCampaign { Id = Guid.NewGuid(), Bindings = new[] { new MarketingCampaignBinding { Actions = new[] { action } } } };
			return new Program { Id = Guid.NewGuid(), Name = "P" + revision, ServiceFromDate = from, ServiceToDate = to, Revision = revision, MarketingCampaigns = new[] { campaign } };
		}

		private (int programs, int campaigns) Stored()
		{
			return database.SessionManager.CallTransacted(s => (s.Query<DomainProgram>().Count(), s.Query<DomainCampaign>().Count()));
		}

		[Fact]
		public void SaveImportsProgramsAndCampaignsThenMaxRevisionAndDeleteAll()
		{
			var first = NewProgram(new DateTime(2026, 1, 1), new DateTime(2026, 2, 1), 3);
			var second = NewProgram(new DateTime(2026, 2, 1), null, 7);

			Assert.True(service.Save(new SaveProgramsRequest { Programs = new[] { first, second } }).IsSuccess);
			// Two programs with one campaign each give (2, 2).
			Assert.Equal((2, 2), Stored());
			Assert.Equal(7, service.GetMaxRevision().MaxRevision);

			first.Name = "renamed";
			first.Revision = 9;
			Assert.True(service.Save(new SaveProgramsRequest { Programs = new[] { first } }).IsSuccess);
			// Saving the first program again under its id updates it in place. The counts stay (2,
			// 2) while its name and revision change, and the max revision follows to 9.
			Assert.Equal((2, 2), Stored());
			Assert.Equal("renamed", database.SessionManager.CallTransacted(s => s.Get<DomainProgram>(first.Id).Name));
			Assert.Equal(9, service.GetMaxRevision().MaxRevision);

			Assert.True(service.DeleteAllPrograms().IsSuccess);
			Assert.Equal((0, 0), Stored());
			// With nothing stored, the max revision is reported as 0.
			Assert.Equal(0, service.GetMaxRevision().MaxRevision);
		}

		/// <summary>
		/// Each case pairs a fragment expected in ErrorText with a factory, so every run builds its
		/// own programs. The cases are: one program listed twice; two programs sharing one campaign
		/// array and so the same campaign id; a range of day to day+10 overlapping an open range
		/// from day+5; an end one day before the start; a combo with no products; and settings that
		/// are not JSON.
		/// </summary>
		public static TheoryData<string, Func<Program[]>> InvalidRequests()
		{
			var day = new DateTime(2026, 3, 1);
			return new TheoryData<string, Func<Program[]>>
			{
				{ "are duplicated", () => { var p = NewProgram(day, day.AddDays(1), 1); return new[] { p, p }; } },
				{ "mc ids", () => { var p = NewProgram(day, day.AddDays(1), 1); var q = NewProgram(day.AddDays(5), null, 2); q.MarketingCampaigns = p.MarketingCampaigns; return new[] { p, q }; } },
				{ "can't overlap", () => new[] { NewProgram(day, day.AddDays(10), 1), NewProgram(day.AddDays(5), null, 2) } },
				{ "end date can't be earlier", () => new[] { NewProgram(day, day.AddDays(-1), 1) } },
				{ "at least two products", () => new[] { NewProgram(day, day.AddDays(1), 1), NewProgram(day.AddDays(2), null, 2, "{\"productIds\":[],\"price\":5}") } },
				{ "Invalid JSON settings", () => new[] { NewProgram(day, day.AddDays(1), 1), NewProgram(day.AddDays(2), null, 2, "{not json") } },
			};
		}

		[Theory]
		[MemberData(nameof(InvalidRequests))]
		public void SaveRefusesAnInvalidRequestAndStoresNothing(string reason, Func<Program[]> programs)
		{
			var response = service.Save(new SaveProgramsRequest { Programs = programs() });

			Assert.False(response.IsSuccess);
			Assert.Contains(reason, response.ErrorText);
			// In the last two cases the first program is valid, yet nothing is stored, so a single
			// bad program rejects the whole request.
			Assert.Equal((0, 0), Stored());
		}

		[Fact]
		public void DeleteExternalProgramsBeforeDateRemovesOnlyThoseEndedBefore()
		{
			var ended = NewProgram(new DateTime(2026, 1, 1), new DateTime(2026, 1, 31), 1);
			var running = NewProgram(new DateTime(2026, 2, 1), new DateTime(2026, 12, 31), 2);
			var open = NewProgram(new DateTime(2027, 1, 1), null, 3);
			service.Save(new SaveProgramsRequest { Programs = new[] { ended, running, open } });

			// The cutoff falls between the first program's end and the second's. Only the first
			// program is removed, because a later end or no end at all keeps a program.
			var deleted = database.SessionManager.CallTransacted(s => Repositories.Program.DeleteExternalProgramsBeforeDate(s, new DateTime(2026, 6, 1)));

			Assert.Equal(1, deleted);
			// The removed program's campaign goes with it, so both counts drop from 3 to 2.
			Assert.Equal((2, 2), Stored());
			Assert.Null(database.SessionManager.CallTransacted(s => s.Get<DomainProgram>(ended.Id)));
		}
	}
}
