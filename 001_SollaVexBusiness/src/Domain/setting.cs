/*
 * Parameter row with a param_name of at most 128 characters, an optional year, and both an integer
 * slot and an unbounded string slot, with no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    public class setting
    {
        public int id { get; set; }
        public Nullable<int> year { get; set; }
        [StringLength(128)]
        public string param_name { get; set; }
        public Nullable<int> param_int { get; set; }
        public string param_str { get; set; }

        public setting()
        { }
    }
}
