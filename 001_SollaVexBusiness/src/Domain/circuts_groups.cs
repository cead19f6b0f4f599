/*
 * Holds a circuit group: an id, a description of at most 255 characters, a nullable use_desc and
 * type_id, and the circut entities in the group. The description and use_desc setters pass their
 * values through SetField.
 */
using SollaVex.Business.Helpers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    public class circuts_groups : DomainBase
    {
        public circuts_groups()
        {
            // Starts with an empty set, so callers can add circuits to a new group without a null
            // check.
            this.circuts = new HashSet<circut>();
        }

        public int id { get; set; }
        [NotMapped]
        private string _description;
        [StringLength(255)]
        public string description 
        {
            get { return _description; }
            set { SetField(ref _description, value); } 
        }

        [NotMapped]
        private int? _use_desc;
        public int? use_desc 
        {
            get { return _use_desc; }
            set { SetField(ref _use_desc, value); }
        }
        public int? type_id { get; set; }


        public virtual ICollection<circut> circuts { get; set; }
    }
}
