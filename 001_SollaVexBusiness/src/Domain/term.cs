/*
 * Plain row with a kind_id, three nullable integers y, m and d, and a description, with no logic.
 */
using System;

namespace SollaVex.Business.Domain
{
    public class term
    {
        public int id { get; set; }
        public Nullable<int> kind_id { get; set; }
        public Nullable<int> y { get; set; }
        public Nullable<int> m { get; set; }
        public Nullable<int> d { get; set; }
        public string description { get; set; }

        public term() { }
    }
}
