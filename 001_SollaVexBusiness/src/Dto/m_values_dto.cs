/*
 * A serializable flat copy of a measured row, with the same names and types as m_values. It leaves
 * out p_id, lp, lp_txt and the prot_struct navigation, so a round trip through it cannot carry
 * those.
 */
using System;

namespace SollaVex.Business.Dto
{
    /// <summary>
    /// Transfer copy of a measured row; DtoHelper maps it to and from m_values.
    /// </summary>
    [Serializable]
    public class m_values_dto
    {
        public int id { get; set; }
        /// <summary>
        /// struct_id is the only link to the node, since the dto has no navigation property.
        /// </summary>
        public Nullable<int> struct_id { get; set; }
        public Nullable<int> type_id { get; set; }
        public Nullable<int> isgroup { get; set; }
        /// <summary>
        /// Strings here have no StringLength caps, unlike the m_values columns they map to.
        /// </summary>
        public string description { get; set; }
        public string circuit { get; set; }
        public string symbol { get; set; }
        public string result { get; set; }
        public string notes { get; set; }
        public Nullable<double> value1 { get; set; }
        public Nullable<double> value2 { get; set; }
        public Nullable<double> value3 { get; set; }
        public Nullable<double> value4 { get; set; }
        public Nullable<double> value5 { get; set; }
        public Nullable<double> value6 { get; set; }
        public Nullable<double> value7 { get; set; }
        public Nullable<double> value8 { get; set; }
        public Nullable<double> value9 { get; set; }
        public Nullable<double> value10 { get; set; }
        public Nullable<double> value11 { get; set; }
        public Nullable<double> value12 { get; set; }
        public Nullable<double> value13 { get; set; }
        public Nullable<double> value14 { get; set; }
        public Nullable<double> value15 { get; set; }
        public Nullable<double> value16 { get; set; }
        /// <summary>
        /// ref1 keeps its nullable int type, so a missing reference stays null on both sides.
        /// </summary>
        public Nullable<int> ref1 { get; set; }
        public string string1 { get; set; }
        public string string2 { get; set; }
        public string string3 { get; set; }
        public string string4 { get; set; }
        public Nullable<int> vinteger1 { get; set; }
        public Nullable<int> vinteger2 { get; set; }
    }
}
