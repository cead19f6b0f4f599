using System;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// A text template (notes, remarks) for a report kind.
    /// </summary>
    public class note : DomainBase
    {
        public int id { get; set; }
        public Nullable<int> kind_id { get; set; }
        public string firstline { get; set; }
        public string description { get; set; }
        public Nullable<int> notes_number { get; set; }
        public Nullable<int> sort { get; set; }
        public Nullable<int> add2newprot { get; set; }
    }
}
