/*
 * Holds one circuit template for a report kind: kind_id with kind names the kind, circuts_groups
 * lists its group links, and its value, integer and string fields match the measured row fields of
 * m_values. No Table attribute names its table here, so the table mapping comes from the context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// A circuit template; its values line up with the same names on m_values.
    /// </summary>
    public class circut : DomainBase
    {
        /// <summary>
        /// Seeds circuts_groups with an empty set, so links can be added before the template is
        /// saved.
        /// </summary>
        public circut()
        {
            circuts_groups = new HashSet<circuts_groups>();
        }

        public int id { get; set; }
        public Nullable<int> kind_id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        [StringLength(64)]
        public string symbol { get; set; }
        public Nullable<int> isgroup { get; set; }
        public Nullable<int> ref1 { get; set; }
        public Nullable<double> value1 { get; set; }
        public Nullable<double> value2 { get; set; }
        public Nullable<double> value3 { get; set; }
        public Nullable<double> value4 { get; set; }
        public Nullable<double> value5 { get; set; }
        public Nullable<double> value6 { get; set; }
        public Nullable<double> value7 { get; set; }
        public Nullable<double> value8 { get; set; }
        public Nullable<double> value9 { get; set; }
        public Nullable<double> value10 { get; set; }
        public Nullable<double> value11 { get; set; }
        public Nullable<double> value12 { get; set; }
        public Nullable<double> value13 { get; set; }
        public Nullable<double> value14 { get; set; }
        public Nullable<double> value15 { get; set; }
        public Nullable<double> value16 { get; set; }
        public Nullable<int> vinteger1 { get; set; }
        public Nullable<int> vinteger2 { get; set; }
        /// <summary>
        /// These four strings are capped at 64 characters, while the matching m_values strings
        /// allow 128.
        /// </summary>
        [StringLength(64)]
        public string string1 { get; set; }
        [StringLength(64)]
        public string string2 { get; set; }
        [StringLength(64)]
        public string string3 { get; set; }
        [StringLength(64)]
        public string string4 { get; set; }

        public virtual ICollection<circuts_groups> circuts_groups { get; set; }
        /// <summary>
        /// Ties kind to the kind_id column, so both refer to the same p_kind row, and a null
        /// kind_id means the template has no kind.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("kind_id")]
        public virtual p_kind kind { get; set; }
    }
}
