/*
 * Text template for a report kind by kind_id; not a DomainBase, so its changes raise no notices.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.Domain
{
    public class decision
    {
        public int id { get; set; }
        public Nullable<int> kind_id { get; set; }
        [StringLength(255)]
        public string firstline { get; set; }
        public string description { get; set; }
    }
}
