/*
 * Maps an id to a description of at most 64 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.Domain
{
    public class protections_menufacturers
    {
        public int id { get; set; }
        [StringLength(64)]
        public string description { get; set; }
    }
}
