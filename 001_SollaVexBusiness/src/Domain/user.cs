/*
 * Represents a user row with name, firm and address fields, a second set of fields carrying a 2
 * suffix, a password string, flags stored as nullable ints, and a set of related p_users entries.
 * DirtyFlag tracks change state outside the stored columns.
 */
namespace SollaVex.Business.Domain
{
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SollaVex.Business.Helpers;
using SollaVex.Business.Domain;

public class user
{
    public user()
    {
        // The collection starts empty, so it is never null on a new user.
        this.p_users = new HashSet<p_users>();
    }
    
    /// <summary>
    /// Because it is excluded from the stored columns, the flag exists only on the in-memory object
    /// and starts at the enum's default value.
    /// </summary>
    [NotMapped]
    private DirtyFlagType _dirtyFlag;

    [NotMapped]
    public DirtyFlagType DirtyFlag
    {
        get { return _dirtyFlag; }
        // For example, once the flag is Added, setting any other value leaves it Added. Setting
        // Clear resets it, and after that any value is accepted again.
        set
        {
            // An added entity keeps its flag until it is reset to Clear
            if (_dirtyFlag != DirtyFlagType.Added || value == DirtyFlagType.Clear)
                _dirtyFlag = value;
        }
    }

    public int id { get; set; }
    [StringLength(64)]
    public string firstname { get; set; }
    [StringLength(64)]
    public string lastname { get; set; }
    [StringLength(128)]
    public string firm { get; set; }
    [StringLength(128)]
    public string street { get; set; }
    [StringLength(6)]
    public string zip { get; set; }
    [StringLength(64)]
    public string post { get; set; }
    [StringLength(13)]
    public string nip { get; set; }
    [StringLength(64)]
    public string leg_name { get; set; }
    [StringLength(32)]
    public string leg_no { get; set; }
    [StringLength(128)]
    public string password { get; set; }
    public Nullable<int> leg_datecheck { get; set; }
    public Nullable<System.DateTime> leg_date { get; set; }
    public Nullable<int> add2newprot { get; set; }
    [StringLength(255)]
    public string func { get; set; }
    [StringLength(255)]
    public string leg_doc { get; set; }
    public Nullable<int> leg_print { get; set; }
    [StringLength(64)]
    public string leg_name2 { get; set; }
    [StringLength(32)]
    public string leg_no2 { get; set; }
    public Nullable<System.DateTime> leg_date2 { get; set; }
    public Nullable<int> isadmin { get; set; }
    [StringLength(255)]
    public string leg_stamp { get; set; }
    public Nullable<int> notactive { get; set; }
    public virtual ICollection<p_users> p_users { get; set; }
}
}
