/*
 * Shared enums for the business core: connection back ends, license versions, Elsalix structure
 * functions, wizard kinds, Rcd types, Osw correction causes and measurement types. The file also
 * holds message-box codes whose numbers follow the Windows message-box constants.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System.ComponentModel;

namespace SollaVex.Business.Core;

public enum ProtonConnectionType
{
    MsAccess,

    MsSqlServer,

    MsSqlLocalDb,

    BackUp
}

/// <summary>
/// Explicit values 0 to 6 keep each version's number fixed even if members are reordered.
/// </summary>
public enum ProtonLicenseVersion
{
    VersionDemo = 0,

    VersionLumo = 1,

    VersionStandard = 2,

    VersionPro = 3,

    VersionPat = 4,

    VersionEkspert = 5,

    VersionNet = 6
}

public enum ElsalixStructFunctionType
{
    /// <summary>
    /// Only Prot carries ReadOnly(false); the other members have no ReadOnly attribute.
    /// </summary>
    [ReadOnly(false)]
    [LocalizeDescription(typeof(Resources), nameof(Resources.string_elsalix_struct_function_prot))]
    Prot,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_elsalix_struct_function_skip))]
    Skip,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_elsalix_struct_function_struct))]
    Struct,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_elsalix_struct_function_symbol))]
    Symbol,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_elsalix_struct_function_circuit))]
    Circuit
}

/// <summary>
/// Values are implicit from None = 0 upward, so inserting a member mid-list renumbers every later
/// one; if these numbers are stored, new members belong at the end.
/// </summary>
public enum WizardType
{
    None,
    INSPStandard,
    INSPTest,
    INSPInitialVerificationStandard,
    INSPBkrVerificationStandard,
    PATVDE0701,
    PATVDE0751,
    PATClassI,
    PATClassII,
    PATClassIII,
    PATMedEndoskop,
    PATMedInsuflator,
    PATMedElektrochirurg,
    SilnikUzwojeniaZwarte,
    PATSpaw,
    PATValid,
    PATPrzedluzacz,
    Cable4Wire,
    Cable4WirePe,
    Cable5Wire,
    IsolationSntrri,
    IsolationTrriYyn,
    Isolation3Phase,
    Isolation1Phase,
    Isolation1PhaseShifted,
    Isolation2Phase,
    Isolation3PhaseNoN,
    Isolation1PhaseL1N,
    Isolation1PhaseL1PE,
    TrruResistance,
    CableDialog,
    OswDialog,
    OswlDialog,
    RcdFulltest
}

/// <summary>
/// Values 8 to 11 are the _S counterparts of AC, A, B and F; the plain types occupy 0 to 7.
/// </summary>
public enum RcdType
{
    AC = 0,

    A = 1,

    B = 2,

    G = 3,

    F = 4,

    EV = 5,

    MI = 6,

    U = 7,

    AC_S = 8,

    A_S = 9,

    B_S = 10,

    F_S = 11
}

/// <summary>
/// After None = 0, the causes take values 1 to 9 in declaration order.
/// </summary>
public enum OswCorrectionCauseType
{
    [LocalizeDescription(typeof(Resources), nameof(Resources.string_osw_correction_cause_none))]
    None = 0,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_osw_correction_cause_critical))]
    Critical,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_osw_correction_cause_cost))]
    Cost,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_osw_correction_cause_accuracy))]
    Accuracy,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_osw_correction_cause_smallsize))]
    SmallSize,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_osw_correction_cause_longtime))]
    LongTime,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_osw_correction_cause_lowdaylight))]
    LowDaylight,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_osw_correction_cause_visualcapacity))]
    VisiualCapacity,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_osw_correction_cause_largezise))]
    LargeSize,

    [LocalizeDescription(typeof(Resources), nameof(Resources.string_osw_correction_cause_shorttime))]
    ShortTime
}

/// <summary>
/// Numbering starts at 1, so default(OswMeasTypesType), which is 0, matches no member.
/// </summary>
public enum OswMeasTypesType
{
    MiejscePracyOgolne = 1,

    MiejscePracyObszarZadania,

    MiejscePracyObszarOtoczenia,

    MiejscePracyObszarTla,

    AwaryjneZapasowe,

    AwaryjneEwakuacyjneDrogaSrodek,

    AwaryjneEwakuacyjneDrogaPas,

    AwaryjneEwakuacyjneStrefaOtwarta,

    AwaryjneEwakuacyjneStrefaWysokiegoRyzyka,

    AwaryjneEwakuacyjneOswietlenieUrzadzenPPOZ
}

/// <summary>
/// Numbers match WPF MessageBoxImage. Stop and Error alias Hand, Warning aliases Exclamation and
/// Information aliases Asterisk, so a switch may name only one member per value, and ToString on
/// 0x10 may print any of its names.
/// </summary>
public enum EtMessageBoxImage
{
    None = 0,
    Hand = 0x00000010,
    Question = 0x00000020,
    Exclamation = 0x00000030,
    Asterisk = 0x00000040,
    Stop = Hand,
    Error = Hand,
    Warning = Exclamation,
    Information = Asterisk
}

/// <summary>
/// Numbers match WPF MessageBoxButton, which also has no member with the value 2.
/// </summary>
public enum EtMessageBoxButton
{
    OK = 0,
    OKCancel = 1,
    YesNoCancel = 3,
    YesNo = 4
}

/// <summary>
/// Numbers match WPF MessageBoxResult, which explains the gap between Cancel = 2 and Yes = 6.
/// </summary>
public enum EtMessageBoxResult
{
    None = 0,
    OK = 1,
    Cancel = 2,
    Yes = 6,
    No = 7
}
