/*
 * Reads and maintains meter rows. The two alarm methods apply the same filter: leg_date is set,
 * falls before now plus the given days, and leg_datecheck equals 1. One builds Alarm objects and
 * the other only counts. UpdateMetersListAsync aligns the table with a given list. It marks
 * unreferenced meters that are absent from the list as deleted, copies values onto matching rows
 * and adds the rest, without saving anything itself.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Repositories;
using SollaVex.Language;

namespace SollaVex.Data.Repositories {
  public class MeterRepository : Repository<meter>, IMeterRepository {
    public MeterRepository(DbContext context) : base(context) {
    }

    public async Task<IEnumerable<Alarm>> GetAlarmsAsync(int days = 30) {
      var alarms = new List<Alarm>();
      // Days are added to the current time. With the default of 30, any past date and any date up
      // to 30 days ahead matches. A negative value moves the cut-off into the past.
      var dateTime = DateTime.Now.AddDays(days);

      var meters = await _context.meters
          .Where(e => e.leg_date != null && e.leg_date < dateTime && e.leg_datecheck == 1)
          .ToListAsync();

      foreach (var met in meters) {
        var alarm = new Alarm {
          ProtId = met.id,
          AlarmType = Resources.string_alarmlist_type_meter,
          ProtNumber = met.type,
          DateDescription = $"{met.serial} {met.description}",
          DateProt = met.leg_date ?? DateTime.Now,
          DateNext = met.leg_date ?? DateTime.Now
        };
        alarms.Add(alarm);
      }

      return alarms;
    }


    public async Task UpdateMetersListAsync(List<meter> meters) {

      var ids = meters
          .Select(u => u.id)
          .ToList();

      // A meter referenced by any p_meters row is never removed, even when it is missing from the
      // list.
      var idsToRemove = await _context.meters
          .Where(e => !_context.p_meters.Any(ee => ee.meter_id == e.id))
          .Select(u => u.id)
          .Except(ids)
          .ToListAsync();

      var toRemove = await _context.meters
          .Where(e => idsToRemove.Contains(e.id))
          .ToListAsync();

      foreach (var remove in toRemove) {
        // The rows are only marked Deleted here and disappear when the context is saved.
        _context.Entry(remove).State = EntityState.Deleted;
      }

      foreach (var m in meters) {
        // Runs one query per meter in the list. A meter whose id matches no row is added;
        // otherwise its values are copied onto the tracked row.
        var u = await _context.meters
            .SingleOrDefaultAsync(e => e.id == m.id);
        if (u != null) {
          // Update
          _context.Entry(u).CurrentValues.SetValues(m);
        } else {
          // Add
          _context.meters.Add(m);
        }
      }
    }

    public async Task<int> GetAlarmCountAsync(int days = 30) {
      // Uses the same filter as GetAlarmsAsync, so the count matches the number of alarms that
      // method returns.
      var dateTime = DateTime.Now.AddDays(days);

      var phones = await _context.meters
          .Where(e => e.leg_date != null && e.leg_date < dateTime && e.leg_datecheck == 1)
          .CountAsync();

      return phones;
    }
  }
}
