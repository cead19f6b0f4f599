/*
 * Lists how often backups are taken, with explicit values 0 to 4 so a saved number keeps its
 * meaning if members move. Each member carries a localized description through
 * LocalizeDescription.
 */
using SollaVex.Language;

namespace SollaVex.Business.ApplicationSettings;

public enum BackupPeriodType
{
    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_backup_period_type_none))]
    None = 0,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_backup_period_type_every_time))]
    EveryTime = 1,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_backup_period_type_once_a_day))]
    OnceaDay = 2,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_backup_period_type_once_a_week))]
    OnceaWeek = 3,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_options_backup_period_type_once_a_month))]
    OnceaMonth = 4
}
