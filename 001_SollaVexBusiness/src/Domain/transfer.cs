/*
 * Header row with a type, a description, a meter given both as meter_id and as text of at most 64
 * characters, a transfer time and id_ref, plus two child collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.Domain
{
    public class transfer
    {
        public transfer()
        {
            // Both child collections start as empty sets, so structure and value rows can be added
            // to a new transfer straight away.
            this.transfers_struct = new HashSet<transfers_struct>();
            this.transfers_values = new HashSet<transfers_values>();
        }

        public int id { get; set; }
        public Nullable<int> type_id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        public Nullable<int> meter_id { get; set; }
        [StringLength(64)]
        public string meter { get; set; }
        public Nullable<System.DateTime> transfer_time { get; set; }
        public Nullable<int> id_ref { get; set; }
    
        public virtual ICollection<transfers_struct> transfers_struct { get; set; }
        public virtual ICollection<transfers_values> transfers_values { get; set; }
    }
}
