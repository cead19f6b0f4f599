/*
 * Maps table "m_type", one row per measurement type, with eleven visible flags and eleven headers
 * numbered alike from 1 to 11. It is a plain class outside DomainBase, so its edits are not
 * tracked.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// Column visibility and headers of a measurement type.
    /// </summary>
    [Table("m_type")]
    public class m_type
    {
        public int id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        /// <summary>
        /// Plain bool rather than nullable: a new row starts with every flag false until the
        /// columns are set.
        /// </summary>
        public bool visible1 { get; set; }
        public bool visible2 { get; set; }
        public bool visible3 { get; set; }
        public bool visible4 { get; set; }
        public bool visible5 { get; set; }
        public bool visible6 { get; set; }
        public bool visible7 { get; set; }
        public bool visible8 { get; set; }
        public bool visible9 { get; set; }
        public bool visible10 { get; set; }
        public bool visible11 { get; set; }
        /// <summary>
        /// Headers are nullable and capped at 50 characters, shorter than the 255 allowed for
        /// description.
        /// </summary>
        [StringLength(50)]
        public string header1 { get; set; }
        [StringLength(50)]
        public string header2 { get; set; }
        [StringLength(50)]
        public string header3 { get; set; }
        [StringLength(50)]
        public string header4 { get; set; }
        [StringLength(50)]
        public string header5 { get; set; }
        [StringLength(50)]
        public string header6 { get; set; }
        [StringLength(50)]
        public string header7 { get; set; }
        [StringLength(50)]
        public string header8 { get; set; }
        [StringLength(50)]
        public string header9 { get; set; }
        [StringLength(50)]
        public string header10 { get; set; }
        [StringLength(50)]
        public string header11 { get; set; }
    }
}
