using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    public class tool
    {
        public int id { get; set; }
        [StringLength(64)]
        public string symbol { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        [StringLength(255)]
        public string details { get; set; }
        public Nullable<System.DateTime> next_date { get; set; }
        public Nullable<int> customer_id { get; set; }
        [StringLength(255)]
        public string sn { get; set; }
        public Nullable<System.DateTime> man_date { get; set; }
        public Nullable<double> nominal_P { get; set; }
        public Nullable<double> nominal_I { get; set; }
        public Nullable<double> nominal_U { get; set; }
        public Nullable<int> period { get; set; }
        public Nullable<int> type { get; set; }
        /// <summary>
        /// class is a C# keyword, so the property is named _class and the Column attribute maps it
        /// to the column named class.
        /// </summary>
        [Column("class")]
        public Nullable<int> _class { get; set; }
        public Nullable<int> standard { get; set; }
        [StringLength(255)]
        public string notes { get; set; }

        public tool() { }
    }
}
