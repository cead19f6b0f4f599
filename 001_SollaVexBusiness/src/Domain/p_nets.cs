/*
 * Lookup row with an id and a description of at most 128 characters; the empty constructor does no
 * setup.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    public class p_nets
    {
        public p_nets()
        { }
        public int id { get; set; }

        [StringLength(128)]
        public string description { get; set; }
    }
}
