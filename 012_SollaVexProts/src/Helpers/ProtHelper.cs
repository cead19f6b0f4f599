/*
 * Prepares a new prot record by working out its next number and filling its child collections. The
 * number comes from this year's record with the highest number_sort. Meters and users flagged with
 * add2newprot are copied in as snapshot rows, and a default next-date row can be added. Lookups go
 * through the passed ProtonContext, while the add helpers only append to the prot's collections
 * and never save. Errors in the add paths are logged and reported as a null return.
 */
using SollaVex.Business.Domain;
using SollaVex.Language;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using SollaVex.Data;

namespace SollaVex.Prots.Helpers
{
    public static class ProtHelper
    {
        /// <summary>
        /// Takes the leading run of digits from the number_text of this year's record (by
        /// print_date) with the largest number_sort, ignoring records whose deleted is 2, and
        /// stores it plus one plus offset. For example, "PR-0042/2024" yields "0042", so offset 0
        /// gives "43". The record is chosen by number_sort, not by number_text.
        /// </summary>
        public static void SetNewProtNumber(ProtonContext protonContext, prot p, int offset = 0)
        {
            int thisYear = DateTime.Now.Year;
            string newProtNumber = "1";
            var biggestProtNumber = protonContext.prots.Where(e => e.print_date.Value.Year == thisYear && e.deleted != 2)
                    .OrderByDescending(e => e.number_sort).FirstOrDefault();
            // When no record matches, the extracted digits do not parse, so IncProtNumber counts
            // from zero and returns 1 plus offset; any exception here resets the number to "1"
            // without the offset.
            try
            {
                newProtNumber = IncProtNumber( new string(biggestProtNumber?.number_text.SkipWhile(c => !char.IsDigit(c))
                    .TakeWhile(c => char.IsDigit(c)).ToArray()), offset);
            }
            catch
            {
                newProtNumber = "1";
            }
            p.number_text = newProtNumber;
        }

        /// <summary>
        /// Text that fails to parse or overflows int counts as zero, so "41" with offset 2 gives
        /// "44" and "abc" gives "3".
        /// </summary>
        public static string IncProtNumber(string number, int offset = 0)
        {
            int n = 0;
            try
            {
                n = int.Parse(number);
            }
            catch
            {
                n = 0;
            }
            n += 1 + offset;
            return n.ToString();
        }

        /// <summary>
        /// Meters are those with add2newprot 1 and notactive not 1, read without change tracking.
        /// Only the last AddMeter result is returned, so null can mean there were no meters, the
        /// last one was a duplicate, or an error occurred. Meters added before an error stay in
        /// p.p_meters.
        /// </summary>
        public static p_meters AddSelectedMeters(ProtonContext protonContext, prot p)
        {
            p_meters pm = null;
            try
            {
                List<meter> meters = protonContext.meters.Where(m => m.add2newprot == 1 && m.notactive != 1).AsNoTracking().ToList();
                foreach (meter m in meters)
                {
                    pm = AddMeter(p, m);
                }
            }
            catch (Exception e)
            {
                pm = null;
                Logger.Error(e);
            }
            return pm;
        }

        /// <summary>
        /// Copies the meter's description, type, serial and leg fields into a new row. Nothing is
        /// added and null is returned when m, p or p.p_meters is null, or when a row with this
        /// meter_id already exists.
        /// </summary>
        public static p_meters AddMeter(this prot p, meter m)
        {
            p_meters pm = null;
            if (m == null)
            {
                return pm;
            }
            try
            {
                if (p != null)
                {
                    if (p.p_meters?.Where(existing => existing.meter_id == m.id).Count() == 0)
                    {
                        pm = new p_meters
                        {
                            prot = p,
                            meter_id = m.id,
                            p_description = m.description,
                            p_type = m.type,
                            p_serial = m.serial,
                            p_leg_print = m.leg_print,
                            p_leg_doc = m.leg_doc
                        };
                        p?.p_meters.Add(pm);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
                pm = null;
            }
            return pm;
        }
        /// <summary>
        /// Due date is print_date plus months (default 60, five years), so print_date must have a
        /// value or .Value throws. Existing rows are not checked, so each call adds another row.
        /// </summary>
        public static p_nextdates AddNextDate(this prot p, int months = 60)
        {
            p_nextdates n = new p_nextdates
            {
                prot = p,
                noprint = 0,
                noalarm = 0,
                kind_id = 1,
            };
            n.next_date = p.print_date.Value.AddMonths(months);
            n.description = Resources.string_prots_nextdates_nolater;
            p.p_nextdates.Add(n);
            return n;
        }

        /// <summary>
        /// Same flow as AddSelectedMeters, for users with add2newprot 1 and no active filter; only
        /// the last AddUser result is returned.
        /// </summary>
        public static p_users AddSelectedUsers(this ProtonContext protonContext, prot p)
        {
            p_users pu = null;
            try
            {
                List<user> users = protonContext.users?.Where(u => u.add2newprot == 1).AsNoTracking().ToList();
                foreach (user u in users)
                {
                    pu = AddUser(p, u);
                }
            }
            catch (Exception e)
            {
                pu = null;
                Logger.Error(e);
            }
            return pu;
        }

        /// <summary>
        /// Copies last name, function and leg fields into a new row; a null user, prot or p_users,
        /// or an existing row with this user_id, gives null and no change.
        /// </summary>
        public static p_users AddUser(this prot p, user u)
        {
            p_users pu = null;
            if (u == null)
            {
                return pu;
            }
            try
            {
                if (p != null)
                {
                    if (p.p_users?.Where(existing => existing.user_id == u.id).Count() == 0)
                    {
                        pu = new p_users
                        {
                            prot = p,
                            user_id = u.id,
                            p_lastname = u.lastname,
                            p_leg_print = u.leg_print,
                            p_leg_doc = u.leg_doc,
                            p_leg_name = u.leg_name,
                            p_leg_name2 = u.leg_name2,
                            p_leg_stamp = u.leg_stamp,
                            user_func = u.func,
                        };
                        p.p_users.Add(pu);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
                pu = null;
            }
            return pu;
        }
    }
}
