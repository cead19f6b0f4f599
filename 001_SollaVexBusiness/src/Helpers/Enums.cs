/*
 * Enums for KableIsoTypes, access actions and levels, dirty-tracking states, network kinds, meter
 * manufacturers, internal code versions and query item kinds.
 */
namespace SollaVex.Business.Helpers;

public enum KableIsoTypes
{
    Polwinitowa,

    Polietylenowa,

    Gumowa,

    Papierowa,

    Bezhalogenowa,

    Ognioodporna
}

/// <summary>
/// Starts at 1, so the default value 0 is not a named action.
/// </summary>
public enum AccessActionType
{
    AclEdit = 1,

    DatabaseChange = 2,

    ReportEditOwn = 3,

    ReportEditAll = 4,

    StatusChangeOwn = 5,

    StatusChangeAll = 6,

    MetersEdit = 7,

    UsersEdit = 8,

    TemplatesEdit = 9,

    ProtectionsEdit = 10,

    DecisionsEdit = 11,

    StandardsEdit = 12,

    StatusesEdit = 13
}

public enum AccessLevelType
{
    All = 0,

    Admin = 1,

    Manager = 2,

    Master = 3,

    Worker = 4
}

public enum DirtyFlagType
{
    Clear,

    Deleted,

    Modified,

    Added
}

public enum NetKindType
{
    TNC = 1,

    TNS = 2,

    TNCS = 3,

    TT = 4,

    IT = 5
}

public enum MeterManufacturerType
{
    Auto = 0,

    Fluke = 1,

    Elsalix = 2
}

/// <summary>
/// CodeNone is -1 rather than 0, so default(CodeVersionType) is not CodeNone and matches no member.
/// </summary>
internal enum CodeVersionType
{
    CodeNone = -1,

    Code3Pro = 30,

    Code4Pro = 40,

    Code5Pro = 50,

    Code5Ekspert = 55
}

/// <summary>
/// What a row's query_items_* fields mark it as: the report itself, one of its meters or one of
/// its users.
/// </summary>
public enum QueryItemsType
{
    QIProt,

    QIMeters,

    QIUsers
}
