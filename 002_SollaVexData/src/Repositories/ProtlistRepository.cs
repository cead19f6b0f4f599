/*
 * Builds the protocol list view with a raw SQL query that joins each protocol to its status, type,
 * creating user, customer and object. The deleted filter is widened to match the requested level.
 * It also counts upcoming next-date alarms for protocols that are not deleted. The number format
 * is stored in the static NumberingHelper before the query runs, so it is shared state that other
 * users of that helper see.
 */
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Business.Repositories;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data.Entity;

namespace SollaVex.Data.Repositories
{
    public class ProtlistRepository : Repository<ProtlistItem>, IProtlistRepository
    {
        public ProtlistRepository(ProtonContext context) : base(context) { }

        public ProtonContext ProtonContext
        {
            get { return _context; }
        }

        public async Task<IEnumerable<ProtlistItem>> GetProtlistAsync(ProtDeletedType protDeletedType = ProtDeletedType.Normal, string numberFormat = "#/yyyy")
        {
            IEnumerable<ProtlistItem> result = null;

            // The format is set on static state and is not reset afterwards, so it stays in effect
            // for other NumberingHelper users until the next call sets it again.
            NumberingHelper.NumberFormat = numberFormat;

            try
            {
                string commwhere = " WHERE p.deleted IS NULL OR p.deleted = 0";
                // Each deleted level widens the filter: Normal shows active protocols, Archived
                // adds the archived ones, Deleted adds both archived and deleted ones.
                if (protDeletedType == ProtDeletedType.Archived)
                    commwhere += string.Format(" OR p.deleted = {0}", (int)protDeletedType);
                if (protDeletedType == ProtDeletedType.Deleted)
                    commwhere += string.Format(" OR p.deleted = {0}  OR p.deleted = {1}",
                      (int)ProtDeletedType.Archived,
                      (int)ProtDeletedType.Deleted);

                // SqlQuery maps the result columns to ProtlistItem properties by name, so each
                // alias must match a property. With Archived, the filter reads WHERE p.deleted IS
                // NULL OR p.deleted = 0 OR p.deleted = the Archived value. Rows come back with the
                // highest number_sort first.
                string strSql = "SELECT p.id, p.nonoparse, p.number_text, p.printed, p.deleted, CAST(p.print_date AS DATE) as print_date, ps.description AS status_description, ps.color AS status_color, pt.description as type_description, u.lastname AS user_lastname, c.id_txt AS c_id_txt, o.id_txt AS o_id_txt, p.customer_firm, p.customer_address, p.object_description, p.object_address, p.number_sort " +
                    "FROM prot AS p LEFT JOIN p_status AS ps ON p.status_id=ps.id LEFT JOIN p_type AS pt ON p.type_id=pt.id LEFT JOIN users AS u ON p.user_createdby_id=u.id LEFT JOIN customers AS c ON p.customer_id=c.id LEFT JOIN objects AS o ON p.object_id=o.id" +
                     commwhere + " ORDER BY p.number_sort DESC";

                // On any error the exception is passed on to the caller.
                result = (await _context.Database.SqlQuery<ProtlistItem>(strSql).ToListAsync());
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        public async Task<int> GetAlarmCount(int days)
        {
            // The cutoff is now plus days. With days = 7, any next date up to a week ahead is
            // counted, and so is any date already past. A negative value moves the cutoff into the
            // past.
            DateTime alarmDate = DateTime.Now.AddDays(days);
            return await _context.p_nextdates
                .CountAsync(e => (e.prot.deleted == 0 || e.prot.deleted == null) && (e.next_date <= alarmDate) && e.noalarm!=1);
        }
    }
}
