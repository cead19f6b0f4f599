/*
 * Maps table "kontrolki": a control number, print and next dates and ten free text columns of up
 * to 255 characters each. It does not derive from DomainBase, so it carries no dirty flag or
 * change events.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    [Table("kontrolki")]
    public class kontrolki
    {
        public int id { get; set; }
        /// <summary>
        /// Every column but id is nullable, so a row may hold only its key.
        /// </summary>
        public Nullable<int> control_no { get; set; }
        public Nullable<DateTime> print_date { get; set; }
        public Nullable<DateTime> next_date { get; set; }
        [StringLength(255)]
        public string string1 { get; set; }
        [StringLength(255)]
        public string string2 { get; set; }
        [StringLength(255)]
        public string string3 { get; set; }
        [StringLength(255)]
        public string string4 { get; set; }
        [StringLength(255)]
        public string string5 { get; set; }
        [StringLength(255)]
        public string string6 { get; set; }
        [StringLength(255)]
        public string string7 { get; set; }
        [StringLength(255)]
        public string string8 { get; set; }
        [StringLength(255)]
        public string string9 { get; set; }
        [StringLength(255)]
        public string string10 { get; set; }
    }
}
