/*
 * A serializable structure node that nests its child nodes and measured rows in its own
 * collections, unlike the flat prot_struct list of a PXML file. It still carries parent_node_id
 * and prot_id, so the tree can also be matched by id.
 */
using System;
using System.Collections.ObjectModel;

namespace SollaVex.Business.Dto
{
    /// <summary>
    /// Transfer copy of a structure node with its child nodes and rows; DtoHelper maps it to and
    /// from prot_struct.
    /// </summary>
    [Serializable]
    public class prot_struct_dto
    {
        public int id { get; set; }
        public Nullable<int> prot_id { get; set; }
        public Nullable<int> parent_node_id { get; set; }
        public Nullable<int> type { get; set; }
        public Nullable<int> sort { get; set; }
        public Nullable<int> expanded { get; set; }
        public string description { get; set; }
        public Nullable<int> selected { get; set; }
        public string location { get; set; }
        public string doc { get; set; }
        public Nullable<int> net_id { get; set; }
        /// <summary>
        /// Voltage and temperature fields are nullable, so an unmeasured value stays null.
        /// </summary>
        public Nullable<double> voltage_uff { get; set; }
        public Nullable<double> voltage_prob { get; set; }
        public Nullable<double> meas_temp { get; set; }
        public Nullable<double> wspwk { get; set; }
        public Nullable<double> voltage_uo { get; set; }
        public Nullable<double> voltage_ul { get; set; }
        public Nullable<int> pagebreaks { get; set; }
        public Nullable<int> printintoc { get; set; }
        public Nullable<int> printtitle { get; set; }

        /// <summary>
        /// No constructor fills these collections, so a new dto has both null until a caller sets
        /// them.
        /// </summary>
        public ObservableCollection<prot_struct_dto> prot_struct_childs { get; set; }
        public ObservableCollection<m_values_dto> m_values { get; set; }
    }
}
