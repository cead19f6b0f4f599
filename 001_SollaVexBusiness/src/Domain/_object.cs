/*
 * Maps one row of table "objects" for Entity Framework: StringLength caps the text columns,
 * customer links the object to its owner and prots lists the protocols made for it. Its properties
 * are plain auto-properties that do not go through SetField, so assigning one neither raises
 * PropertyChanged nor sets DirtyFlag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// An inspected object of a customer; "object" is a keyword, so the class is _object on table
    /// "objects".
    /// </summary>
    [Table("objects")]
    public class _object : DomainBase
    {
        /// <summary>
        /// Seeds prots with an empty set, so protocols can be added to a new object before any
        /// database load.
        /// </summary>
        public _object()
        {
            prots = new HashSet<prot>();
        }

        public int id { get; set; }
        /// <summary>
        /// Nullable, so an object may exist with no customer; customer then stays null.
        /// </summary>
        public Nullable<int> customer_id { get; set; }
        [StringLength(128)]
        public string description { get; set; }
        [StringLength(128)]
        public string address { get; set; }
        [StringLength(16)]
        public string voltage { get; set; }
        [StringLength(32)]
        public string id_txt { get; set; }
        public Nullable<int> type { get; set; }
        [StringLength(64)]
        public string serial_number { get; set; }
        [StringLength(64)]
        public string appliance_class { get; set; }
        public Nullable<double> nominal_power { get; set; }
        public Nullable<double> line_length { get; set; }
        public Nullable<double> line_cross { get; set; }
        public Nullable<int> conductors_number { get; set; }
        public Nullable<double> output_voltage { get; set; }
        [StringLength(64)]
        public string test_stadard { get; set; }
        public Nullable<int> test_interval { get; set; }
        public Nullable<DateTime> test_date { get; set; }
        public Nullable<DateTime> test_nextdate { get; set; }
        [StringLength(32)]
        public string benning_sequence { get; set; }
        public Nullable<double> nominal_current { get; set; }
        public Nullable<double> impedance_voltage { get; set; }
        [StringLength(64)]
        public string trafo_couplage { get; set; }

        /// <summary>
        /// Virtual navigation properties, which Entity Framework can override in a proxy to load
        /// the linked rows.
        /// </summary>
        public virtual customer customer { get; set; }
        public virtual ICollection<prot> prots { get; set; }
    }
}
