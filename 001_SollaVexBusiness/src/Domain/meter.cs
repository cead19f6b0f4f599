/*
 * An instrument entity whose p_meters set collects the protocol copies made from it; the
 * constructor seeds that set empty, so entries can be added before a load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// A measuring instrument with its legalisation data; reports copy it into p_meters.
    /// </summary>
    public class meter : DomainBase
    {
        public meter()
        {
            p_meters = new HashSet<p_meters>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }
        [StringLength(64)]
        public string type { get; set; }
        [StringLength(64)]
        public string serial { get; set; }
        /// <summary>
        /// leg_datecheck, add2newprot, leg_print and notactive are nullable ints, so null is a
        /// state apart from zero.
        /// </summary>
        public Nullable<int> leg_datecheck { get; set; }
        public Nullable<DateTime> leg_date { get; set; }
        public Nullable<int> add2newprot { get; set; }
        [StringLength(255)]
        public string leg_doc { get; set; }
        public Nullable<int> leg_print { get; set; }
        public Nullable<int> notactive { get; set; }

        public virtual ICollection<p_meters> p_meters { get; set; }
    }
}
