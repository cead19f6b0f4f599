/*
 * Plain link row pairing a p_id with a method_id under its own id, with no navigation properties
 * and no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    public class p_method
    {
        public int id { get; set; }
        public Nullable<int> p_id { get; set; }
        public Nullable<int> method_id { get; set; }
    }
}
