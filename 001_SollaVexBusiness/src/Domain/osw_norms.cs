/*
 * Three entity classes build a tree: a norm holds groups and a group holds values, each child
 * keeping its parent's id (norm_id, group_id) and a navigation back to it. Each constructor that
 * owns a collection seeds it empty, so children can be added to new parents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// A lighting standard with its groups of required values.
    /// </summary>
    public class osw_norms : DomainBase
    {
        public osw_norms()
        {
            osw_groups = new HashSet<osw_groups>();
        }

        public int id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        [StringLength(32)]
        public string reference { get; set; }
        public Nullable<int> licdate { get; set; }

        public virtual ICollection<osw_groups> osw_groups { get; set; }
    }

    public class osw_groups : DomainBase
    {
        public osw_groups()
        {
            osw_values = new HashSet<osw_values>();
        }

        public int id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        [StringLength(32)]
        public string reference { get; set; }
        /// <summary>
        /// Nullable, so a group may stand without a norm.
        /// </summary>
        public Nullable<int> norm_id { get; set; }

        public virtual osw_norms osw_norms { get; set; }
        public virtual ICollection<osw_values> osw_values { get; set; }
    }

    public class osw_values : DomainBase
    {
        public int id { get; set; }
        public Nullable<int> group_id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        /// <summary>
        /// The four required values are nullable, so a value row may give only some of them.
        /// </summary>
        public Nullable<double> value_E { get; set; }
        public Nullable<double> value_UGRL { get; set; }
        public Nullable<double> value_RA { get; set; }
        public Nullable<double> value_UY { get; set; }
        [StringLength(32)]
        public string reference { get; set; }
        [StringLength(255)]
        public string notes { get; set; }

        /// <summary>
        /// Navigation back to the group whose osw_values list holds this row.
        /// </summary>
        public virtual osw_groups osw_groups { get; set; }
    }
}
