/*
 * Holds one measured row: sixteen numbers, two integers, four strings and ref1, with its verdict
 * in result and its node in prot_struct. Calculate hands the whole row to
 * CalculateValue.Calculate. The data properties are auto-properties, so setting a value does not
 * mark the row; only an assignment to DirtyFlag does.
 */
using SollaVex.Business.Core;
using System;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// One measured row of a structure node; Calculate sets its verdict and derived values.
    /// </summary>
    public class m_values : DomainBase
    {
        public int id { get; set; }
        public Nullable<int> p_id { get; set; }
        /// <summary>
        /// struct_id is the plain key of the owning node; a PXML export copies it along with the
        /// other simple values.
        /// </summary>
        public Nullable<int> struct_id { get; set; }
        public Nullable<int> type_id { get; set; }
        public Nullable<int> isgroup { get; set; }
        public Nullable<int> lp { get; set; }
        [StringLength(4)]
        public string lp_txt { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        [StringLength(255)]
        public string circuit { get; set; }
        [StringLength(64)]
        public string symbol { get; set; }
        [StringLength(32)]
        public string result { get; set; }
        [StringLength(255)]
        public string notes { get; set; }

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

        public Nullable<int> ref1 { get; set; }

        [StringLength(128)]
        public string string1 { get; set; }
        [StringLength(128)]
        public string string2 { get; set; }
        [StringLength(128)]
        public string string3 { get; set; }
        [StringLength(128)]
        public string string4 { get; set; }

        public Nullable<int> vinteger1 { get; set; }
        public Nullable<int> vinteger2 { get; set; }

        /// <summary>
        /// Left null in PXML export copies, which hold simple values only;
        /// SerializationHelper.ReadProts sets it back to the node whose m_values list holds the
        /// row.
        /// </summary>
        public virtual prot_struct prot_struct { get; set; }

        /// <summary>
        /// Delegates to CalculateValue.Calculate with this row; nothing else in this class changes
        /// the row.
        /// </summary>
        public void Calculate()
        {
            CalculateValue.Calculate(this);
        }
    }
}
