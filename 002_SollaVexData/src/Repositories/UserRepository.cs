/*
 * Reads and maintains user rows through the shared context: it builds alarm entries for users
 * whose two leg dates fall before a cutoff, counts those entries, checks whether a user is
 * referenced elsewhere, and syncs the stored users to a given list. GetAlarmsAsync and
 * GetAlarmCountAsync use the same filters, so for the same days value the count matches the number
 * of alarms built.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Repositories;
using SollaVex.Data.Repositories;
using SollaVex.Language;

namespace SollaVex.Data.Repositories
{
    public class UserRepository : Repository<user>, IUserRepository
    {
        public UserRepository(DbContext context)
            : base(context)
        {}

        public ProtonContext ProtonContext
        {
            // The as cast yields null when the context is not a ProtonContext.
            get { return _context as ProtonContext; }
        }

        public async Task<IEnumerable<Alarm>> GetAlarmsAsync(int days = 30)
        {
            var alarms = new List<Alarm>();
            // The cutoff is now plus days, and only dates before it match, so past dates match
            // too; with days = 30, a date 10 days ahead matches and one 40 days ahead does not.
            var dateTime = DateTime.Now.AddDays(days);

            var legUser = await _context.users.Where(e => (e.leg_date != null) && (e.leg_date < dateTime)).ToListAsync();
            var legUser2 = await _context.users.Where(e => (e.leg_date2 != null) && (e.leg_date2 < dateTime)).ToListAsync();

            // A user with both dates set produces two alarms, one per date.
            foreach (var u in legUser)
            {
                var a = new Alarm();
                a.ProtId = u.id;
                a.AlarmType = Resources.string_alarmlist_type_user;
                a.ProtNumber = u.lastname;
                a.DateDescription = String.Format("{0} {1}", u.leg_name, u.leg_no);
                a.DateProt = u.leg_date ?? DateTime.Now;
                a.DateNext = u.leg_date ?? DateTime.Now;
                alarms.Add(a);
            }
            foreach (var u in legUser2)
            {
                var a = new Alarm();
                a.ProtId = u.id;
                a.AlarmType = Resources.string_alarmlist_type_user;
                a.ProtNumber = u.lastname;
                a.DateDescription = String.Format("{0} {1}", u.leg_name2, u.leg_no2);
                a.DateProt = u.leg_date2 ?? DateTime.Now;
                a.DateNext = u.leg_date2 ?? DateTime.Now;
                alarms.Add(a);
            }

            return alarms;
        }

        public async Task<int> GetAlarmCountAsync(int days = 30)
        {
            var dateTime = DateTime.Now.AddDays(days);

            var count = await _context.users.Where(e => (e.leg_date != null) && (e.leg_date < dateTime)).CountAsync();
            // Adding both counts counts a user with both dates twice, as GetAlarmsAsync does.
            count += await _context.users.Where(e => (e.leg_date2 != null) && (e.leg_date2 < dateTime)).CountAsync();

            return count;
        }

        public bool IsUsed(int? id)
        {
            var used = false;

            // A null or non-positive id returns false without querying.
            if ((id != null) && (id > 0))
            {
                used = ProtonContext.p_users.Any(e => e.user_id == id);
                // The || skips the prots query once a p_users reference is found.
                used = used || ProtonContext.prots.Any(e => e.user_createdby_id == id);
            }
            
            return used;
        }

        /// <summary>
        /// Syncs stored users to the given list: stored users absent from it and not referenced by
        /// p_users or prots are marked deleted, listed users whose id matches a stored row get its values
        /// overwritten, others are added. Nothing is saved here; the caller must commit.
        /// </summary>
        public async Task UpdateUsersListAsync(List<user> users)
        {
            var ids = users.Select(u => u.id).ToList();

            // Both p_users and prots.user_createdby_id references are checked, as IsUsed does.
            var idsToRemove = await _context.users
                .Where(e => !_context.p_users.Any(ee => ee.user_id == e.id))
                .Where(e => !_context.prots.Any(ee => ee.user_createdby_id == e.id))
                .Select(u => u.id)
                .Except(ids)
                .ToListAsync();

            // The entities are loaded so that the context tracks them and can mark them deleted.
            var usersToRemove = await _context.users.Where(e => idsToRemove.Contains(e.id)).ToListAsync();

            foreach (var u in usersToRemove)
            {
                _context.Entry(u).State = EntityState.Deleted;
            }

            foreach (var u in users)
            {
                // This runs one query per listed user, and SingleOrDefaultAsync throws if more
                // than one row shares the id.
                var user = await _context.users.SingleOrDefaultAsync(e => e.id == u.id);

                if (user != null)
                {
                    // SetValues copies the listed user's property values onto the tracked row,
                    // which is then saved as an update.
                    _context.Entry(user).CurrentValues.SetValues(u);
                }
                else
                {
                    _context.users.Add(u);
                }
            }
        }
    }
}
