/*
 * Exercises the repositories reached through UnitOfWork against the seeded test database. Each
 * test writes its rows directly through a ProtonContext and then opens a UnitOfWork on a fresh
 * context to query or change them. It calls Complete to save and checks the outcome on another
 * fresh context, so results come from the database, not from tracked entities. The report list
 * tests sit in their own class because the list sets NumberingHelper's static format, which is
 * saved before each test and put back after it. The counts Complete returns show how many rows
 * each repository call actually wrote.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Data.Helpers;
using SollaVex.Language;
using Xunit;

namespace SollaVex.Tests.Data
{
    /// <summary>
    /// The protocol list sets NumberingHelper's static format, so it runs with the other tests of
    /// that static state.
    /// </summary>
    [Collection("Business statics")]
    public class ProtlistRepositoryTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this captures the format that was current
        /// before that test.
        /// </summary>
        private readonly string _format = NumberingHelper.NumberFormat;

        /// <summary>
        /// Restores the format so later tests in the same collection see the earlier value.
        /// </summary>
        public void Dispose() => NumberingHelper.NumberFormat = _format;

        private static async Task<ProtonConnection> FourReports()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                var admin = context.users.Single(e => e.lastname == "Admin");
                var obj = context.objects.Include(e => e.customer).Single();
                // Only report 1 has status, type, creator, customer, object and print date; the
                // others carry just a number and a deleted level.
                context.prots.Add(new prot { number_text = "1", deleted = null, status_id = 2, type_id = 1, user_createdby_id = admin.id,
                    customer_id = obj.customer_id, object_id = obj.id, print_date = new DateTime(2024, 3, 14, 10, 30, 0) });
                // Reports 1 and 2 both count as active, one with deleted null and one with 0;
                // reports 3 and 4 hold the archived and deleted levels.
                context.prots.Add(new prot { number_text = "2", deleted = 0 });
                context.prots.Add(new prot { number_text = "3", deleted = (int)ProtDeletedType.Archived });
                context.prots.Add(new prot { number_text = "4", deleted = (int)ProtDeletedType.Deleted });
                await context.SaveChangesAsync();
            }
            return connection;
        }

        [Fact]
        public async Task GetProtlist_ListsActiveReportsWithTheirJoinedNamesNewestFirst()
        {
            var connection = await FourReports();
            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                var list = (await unitOfWork.Protlist.GetProtlistAsync()).ToList();

                // Only the two active reports are listed, and report 2, stored later, comes before
                // report 1.
                Assert.Equal(new[] { "2", "1" }, list.Select(e => e.number_text));
                // Index 1 is therefore the fully filled report 1.
                var first = list[1];
                // Status 2 and type 1 resolve to these localized descriptions.
                Assert.Equal(Resources.string_protstatuses_negative, first.status_description);
                Assert.Equal(Resources.string_prottypes_periodic, first.type_description);
                Assert.Equal("Admin", first.user_lastname);
                Assert.Equal("PRIVIREX", first.c_id_txt);
                Assert.Equal("BIURO", first.o_id_txt);
                // The list keeps only the date part of the print time; the 10:30 is dropped.
                Assert.Equal(new DateTime(2024, 3, 14), first.print_date);
                // number_calc joins the number with the print year under the format the list sets,
                // so number 1 printed in 2024 reads 1/2024.
                Assert.Equal("1/2024", first.number_calc);
            }
        }

        [Theory]
        [InlineData(ProtDeletedType.Archived, 3)]
        [InlineData(ProtDeletedType.Deleted, 4)]
        public async Task GetProtlist_EachDeletedLevelWidensTheList(ProtDeletedType level, int count)
        {
            var connection = await FourReports();
            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                // Archived adds report 3 to the two active ones, giving 3; Deleted adds report 4
                // as well, giving all 4.
                Assert.Equal(count, (await unitOfWork.Protlist.GetProtlistAsync(level)).Count());
            }
        }
    }

    [Collection(DataDb.Collection)]
    public class RepositoryTests
    {
        [Fact]
        public async Task AlarmCount_CountsDueAndOverdueDatesOfActiveReportsWithTheAlarmOn()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                var active = new prot();
                // Against a 30-day window, the dates at +10 and -3 days count, +40 lies beyond it,
                // and +5 has noalarm set. The deleted report's +5 is skipped, which leaves 2.
                active.p_nextdates.Add(new p_nextdates { next_date = DateTime.Now.AddDays(10) });
                active.p_nextdates.Add(new p_nextdates { next_date = DateTime.Now.AddDays(-3) });
                active.p_nextdates.Add(new p_nextdates { next_date = DateTime.Now.AddDays(40) });
                active.p_nextdates.Add(new p_nextdates { next_date = DateTime.Now.AddDays(5), noalarm = 1 });
                var deleted = new prot { deleted = (int)ProtDeletedType.Deleted };
                deleted.p_nextdates.Add(new p_nextdates { next_date = DateTime.Now.AddDays(5) });
                context.prots.Add(active);
                context.prots.Add(deleted);
                await context.SaveChangesAsync();
            }

            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                Assert.Equal(2, await unitOfWork.Protlist.GetAlarmCount(30));
            }
        }

        [Fact]
        public async Task ProtRepository_FoundReportsAreRemovedWithTheirDependentRows()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                var report = new prot { number_text = "7" };
                report.p_nextdates.Add(new p_nextdates { next_date = DateTime.Now });
                context.prots.Add(report);
                context.prots.Add(new prot { number_text = "8" });
                await context.SaveChangesAsync();
            }

            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                // RemoveRangeAsync only marks the found reports for removal; nothing is written
                // until Complete.
                var found = await unitOfWork.Prots.Find(e => e.number_text == "7");
                unitOfWork.Prots.RemoveRangeAsync(found);
                // Complete reports one row, yet afterwards report 7's next date is gone too, while
                // report 8 stays.
                Assert.Equal(1, await unitOfWork.Complete());
            }

            using (var context = connection.CreateProtonContext())
            {
                Assert.Equal("8", context.prots.Single().number_text);
                Assert.Empty(context.p_nextdates);
            }
        }

        [Fact]
        public async Task Statuses_AreListedByPositionAndWrittenBackWithNewOnes()
        {
            var connection = await DataDb.Seeded();
            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                // Statuses come sorted by pos, which in the seed follows ids 1 to 3.
                var statuses = (await unitOfWork.Statuses.GetSortedAsync()).ToList();
                Assert.Equal(new[] { 1, 2, 3 }, statuses.Select(e => e.id));

                statuses[0].description = "Zatwierdzony";
                statuses.Add(new p_status { description = "Nowy", pos = 4 });
                // Only the changed status and the new one are written, so Complete gives 2; the
                // untouched entries add nothing.
                unitOfWork.Statuses.UpdateRange(statuses);
                Assert.Equal(2, await unitOfWork.Complete());
            }

            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                var statuses = (await unitOfWork.Statuses.GetSortedAsync()).ToList();
                // The new status with pos 4 lands at index 3.
                Assert.Equal(new[] { "Zatwierdzony", "Nowy" }, new[] { statuses[0].description, statuses[3].description });
            }
        }

        [Fact]
        public async Task Settings_ProtDefinitionsAreSavedAndLoadedByKey()
        {
            var connection = await DataDb.Seeded();
            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                // Keys pair two numbers with an underscore, and the values are stored as given.
                Assert.True(await unitOfWork.Settings.SaveProtDefinitionsAsync(new Dictionary<string, string> { ["3_7"] = "<a/>", ["4_2"] = "<b/>" }));
                await unitOfWork.Complete();
            }

            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                // A dictionary with only 3_7 updates just that key; 4_2 from the first save is
                // kept, and Complete counts the one changed row.
                await unitOfWork.Settings.SaveProtDefinitionsAsync(new Dictionary<string, string> { ["3_7"] = "<c/>" });
                Assert.Equal(1, await unitOfWork.Complete());

                var loaded = await unitOfWork.Settings.LoadProtDefinitionsAsync();
                Assert.Equal(new Dictionary<string, string> { ["3_7"] = "<c/>", ["4_2"] = "<b/>" }, loaded);
            }
        }

        [Fact]
        public async Task Notes_TheGivenSetReplacesTheStoredNotes()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                context.notes.AddRange(new[] { new note { firstline = "A", sort = 2 }, new note { firstline = "B", sort = 1 }, new note { firstline = "C", sort = 3 } });
                await context.SaveChangesAsync();
            }

            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                // Notes come back by sort, not by insertion: B (1), A (2), C (3).
                var notes = (await unitOfWork.Notes.GetSortedAsync()).ToList();
                Assert.Equal(new[] { "B", "A", "C" }, notes.Select(e => e.firstline));

                // C is left out of the set, B is marked Modified and D Added, so UpdateNotesRange
                // has to delete C, write B and add D.
                var kept = notes.Take(2).ToList();
                kept[0].description = "zmieniona";
                kept[0].DirtyFlag = DirtyFlagType.Modified;
                kept.Add(new note { firstline = "D", sort = 4, DirtyFlag = DirtyFlagType.Added });
                unitOfWork.Notes.UpdateNotesRange(kept);
                // A is offered again next to E; the write count and the final list show that only
                // E is added, and no second A appears.
                unitOfWork.Notes.AddNotesRange(new[] { new note { firstline = "A" }, new note { firstline = "E", sort = 5 } });
                // Four writes: B changed, C removed, D and E added.
                Assert.Equal(4, await unitOfWork.Complete());
            }

            using (var context = connection.CreateProtonContext())
            {
                // Stored order by sort: B 1, A 2, D 4, E 5.
                Assert.Equal(new[] { "B", "A", "D", "E" }, context.notes.OrderBy(e => e.sort).Select(e => e.firstline));
                Assert.Equal("zmieniona", context.notes.Single(e => e.firstline == "B").description);
            }
        }

        [Fact]
        public async Task Circuits_AreWrittenWithTheirKindAndListedForAKind()
        {
            var connection = await DataDb.Seeded();
            int id;
            using (var context = connection.CreateProtonContext())
            {
                var stored = context.circuts.Add(new circut { description = "Gniazda", kind_id = 1 });
                await context.SaveChangesAsync();
                id = stored.id;
            }

            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                var circuits = new List<circut>
                {
                    new circut { id = id, description = "Gniazda kuchnia", kind = new p_kind { id = 5 }, DirtyFlag = DirtyFlagType.Modified },
                    new circut { description = "Oświetlenie", kind_id = 7, DirtyFlag = DirtyFlagType.Added }
                };
                // The existing circuit is Modified with its kind given only as an object of id 5,
                // and the new one is Added with kind_id 7; both are written with their kind.
                unitOfWork.Circuts.UpdateCircutsRange(circuits, false, null);
                Assert.Equal(2, await unitOfWork.Complete());
                // After saving, each circuit's DirtyFlag is back to Clear.
                Assert.All(circuits, e => Assert.Equal(DirtyFlagType.Clear, e.DirtyFlag));

                // Filtering by kind 5 finds only the updated circuit, so its kind moved from 1 to
                // 5; without the filter both circuits are listed.
                var forKind5 = await unitOfWork.Circuts.GetAllAsync(true, 5);
                Assert.Equal(new[] { "Gniazda kuchnia" }, forKind5.Select(e => e.description));
                Assert.Equal(2, (await unitOfWork.Circuts.GetAllAsync(false, null)).Count());
            }
        }

        [Fact]
        public async Task CircuitGroups_AreListedWithTheirCircuitsAndRemovedWithThem()
        {
            var connection = await DataDb.Seeded();
            int id;
            using (var context = connection.CreateProtonContext())
            {
                var group = new circuts_groups { description = "Mieszkanie" };
                group.circuts.Add(new circut { description = "Gniazda" });
                group.circuts.Add(new circut { description = "Oświetlenie" });
                context.circuts_groups.Add(group);
                await context.SaveChangesAsync();
                id = group.id;
            }

            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                // The groups list comes with each group's circuits already loaded.
                Assert.Equal(2, (await unitOfWork.CircuitsGroups.GetCircuitsGroupsAsync()).Single().circuts.Count);

                // Removing the group takes its two circuits with it, as the empty tables checked
                // below show.
                unitOfWork.CircuitsGroups.RemoveCircuitsGroupsAsync(await unitOfWork.CircuitsGroups.GetAsync(id));
                await unitOfWork.Complete();
            }

            using (var context = connection.CreateProtonContext())
            {
                Assert.Empty(context.circuts_groups);
                Assert.Empty(context.circuts);
            }
        }

        [Fact]
        public async Task ReferenceLists_ObjectsWithCustomersTypesProtectionsAndNorms()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                context.osw_norms.Add(new osw_norms { reference = "PN-EN 12464-1" });
                await context.SaveChangesAsync();
            }

            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                // The object list includes each object's customer, so firm can be read without
                // another query.
                Assert.Equal("PRIVIREX", (await unitOfWork.Objectlist.GetObjectWithCustomerlistAsync()).Single().customer.firm);

                var types = (await unitOfWork.Prottypes.GetSortedAsync()).Select(e => e.description).ToList();
                // Types come sorted by description.
                Assert.Equal(types.OrderBy(e => e), types);

                unitOfWork.Protections.AddProtectionsRange(new[] { new protection { description = "S301B" }, new protection { description = "S303C" } });
                // The first norm repeats the reference already stored above.
                unitOfWork.Oswnorms.AddOswnormRange(new[] { new osw_norms { reference = "PN-EN 12464-1" }, new osw_norms { reference = "PN-EN 1838" } });
                // Of the four items given, Complete writes two rows.
                Assert.Equal(2, await unitOfWork.Complete());
            }
        }

        [Fact]
        public async Task Acls_OnlyModifiedEntriesAreWritten()
        {
            var connection = await DataDb.Seeded();
            var changed = new acl { id = 1, pos = 1, access_permissions = 4, DirtyFlag = DirtyFlagType.Modified };
            var unflagged = new acl { id = 2, pos = 2, access_permissions = 4 };
            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                // A null list is accepted and changes nothing.
                unitOfWork.Acls.UpdateAclsRange(null);
                unitOfWork.Acls.UpdateAclsRange(new[] { changed, unflagged });
                // Only the Modified entry is written; the unflagged id 2 keeps its stored
                // permission of 3, as the check below shows.
                Assert.Equal(1, await unitOfWork.Complete());
                // Saving clears the written entry's flag.
                Assert.Equal(DirtyFlagType.Clear, changed.DirtyFlag);
            }

            using (var context = connection.CreateProtonContext())
            {
                Assert.Equal(new int?[] { 4, 3 }, context.acls.Where(e => e.id <= 2).OrderBy(e => e.id).Select(e => e.access_permissions));
            }
        }

        [Fact]
        public async Task UsersAndMeters_AlarmsForQualificationsAndCalibration()
        {
            var connection = await DataDb.Seeded();
            using (var context = connection.CreateProtonContext())
            {
                context.users.Add(new user { lastname = "Kowalski", leg_date = DateTime.Now.AddDays(10), leg_date2 = DateTime.Now.AddDays(-1) });
                context.users.Add(new user { lastname = "Nowak", leg_date = DateTime.Now.AddDays(60) });
                context.meters.Add(new meter { type = "MPI-530", leg_date = DateTime.Now.AddDays(20), leg_datecheck = 1 });
                context.meters.Add(new meter { type = "MRU-200", leg_date = DateTime.Now.AddDays(20), leg_datecheck = 0 });
                await context.SaveChangesAsync();
            }

            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                // Against a 30-day window, Kowalski gives two alarms, one for leg_date at +10 and
                // one for leg_date2 at -1, while Nowak at +60 gives none. Each alarm carries the
                // last name in ProtNumber. The exact count also means no seeded user falls inside
                // the window.
                var userAlarms = (await unitOfWork.Users.GetAlarmsAsync(30)).ToList();
                Assert.Equal(new[] { "Kowalski", "Kowalski" }, userAlarms.Select(e => e.ProtNumber));
                Assert.Equal(2, await unitOfWork.Users.GetAlarmCountAsync(30));

                // Both meters are due at +20, but only MPI-530 has leg_datecheck 1, so only it
                // raises an alarm.
                Assert.Equal(new[] { "MPI-530" }, (await unitOfWork.Meters.GetAlarmsAsync(30)).Select(e => e.ProtNumber));
                Assert.Equal(1, await unitOfWork.Meters.GetAlarmCountAsync(30));
            }
        }

        [Fact]
        public async Task UsersAndMeters_ListsReplaceTheStoredOnesButKeepThoseReportsUse()
        {
            var connection = await DataDb.Seeded();
            int usedUser, usedMeter;
            using (var context = connection.CreateProtonContext())
            {
                var report = new prot();
                var user = context.users.Single(e => e.lastname != "Admin");
                var meter = context.meters.Single();
                report.p_users.Add(new p_users { user_id = user.id });
                report.p_meters.Add(new p_meters { meter_id = meter.id });
                context.prots.Add(report);
                context.users.Add(new user { lastname = "Zbędny" });
                context.meters.Add(new meter { type = "Zbędny" });
                await context.SaveChangesAsync();
                usedUser = user.id;
                usedMeter = meter.id;
            }

            using (var unitOfWork = new UnitOfWork(connection.CreateProtonContext()))
            {
                var admin = (await unitOfWork.Users.Find(e => e.lastname == "Admin")).Single();
                // A user that a report lists in p_users counts as used.
                Assert.True(unitOfWork.Users.IsUsed(usedUser));
                Assert.False(unitOfWork.Users.IsUsed(admin.id));

                // The admin is matched by id and renamed, and Wiśniewski, with no id, is added.
                await unitOfWork.Users.UpdateUsersListAsync(new List<user> { new user { id = admin.id, lastname = "Administrator", isadmin = 1 }, new user { lastname = "Wiśniewski" } });
                await unitOfWork.Meters.UpdateMetersListAsync(new List<meter> { new meter { type = "PAT-86" } });
                await unitOfWork.Complete();
            }

            using (var context = connection.CreateProtonContext())
            {
                // Zbędny is dropped, while Adam Przykładowy stays although he is missing from the
                // new list, because the report lists him.
                Assert.Equal(new[] { "Administrator", "Adam Przykładowy", "Wiśniewski" }, context.users.OrderBy(e => e.id).Select(e => e.lastname));
                Assert.Equal(new[] { "MI3155", "PAT-86" }, context.meters.OrderBy(e => e.id).Select(e => e.type));
                // The used meter keeps its original id, so it was kept, not written again.
                Assert.Equal(usedMeter, context.meters.OrderBy(e => e.id).First().id);
            }
        }
    }
}
