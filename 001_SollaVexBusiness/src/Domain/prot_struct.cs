/*
 * Node in a tree that belongs to a prot: each node holds measurement rows (m_values), child nodes,
 * a link to its parent and to the prot, and its own optional measurement conditions. The Get*
 * methods resolve each condition by taking the node's own value, then climbing through parents,
 * then reading the prot at the top. CalculateLp runs the value calculation over the node's rows
 * and numbers them. Flatten walks the tree downward and GetFullPath walks it upward. Some
 * properties are written through the base class's SetField, and any flag other than Clear is
 * pushed up to the prot as Modified.
 */
using SollaVex.Business.Core;
using SollaVex.Business.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace SollaVex.Business.Domain
{
    public class prot_struct : DomainBase
    {
        /// <summary>
        /// Node types the meter imports build: the root and the PV measurement table.
        /// </summary>
        public enum type_prot_struct
        {
            /// <summary>
            /// Members reuse the numbers of the matching ProtDefinition.ProtKind values rather than
            /// defining their own.
            /// </summary>
            start = ProtDefinition.ProtKind.StructTypeRoot,
            prot_ukz_pomiar_ciagly = ProtDefinition.ProtKind.ProtKindPV
        }

        /// <summary>
        /// Both collections start empty, so CalculateLp, Flatten and SetProtStructInMValue can run
        /// on a freshly built node.
        /// </summary>
        public prot_struct()
        {
            m_values = new ObservableCollection<m_values>();
            prot_struct_childs = new ObservableCollection<prot_struct>();
        }

        public System.Int32 id { get; set; }
        public Nullable<int> prot_id { get; set; }
        /// <summary>
        /// A null parent_node_id marks a top-level node. GetNetId, GetItNeutral, GetVoltageUff and
        /// the GetKable* methods use this id, not prot_struct_parent, to decide when to stop
        /// climbing and read the prot.
        /// </summary>
        public Nullable<int> parent_node_id { get; set; }
        public Nullable<int> parent_node_type { get; set; }
        public Nullable<int> node_id { get; set; }
        public Nullable<int> type { get; set; }
        public Nullable<int> sort { get; set; }
        public Nullable<int> expanded { get; set; }
        [NotMapped]
        private string _description;
        [StringLength(255)]
        public string description
        {
            get { return _description; }
            set { SetField(ref _description, value); }
        }

        public Nullable<int> selected { get; set; }
        public string location { get; set; }
        public string doc { get; set; }

        [StringLength(255)]
        public string link { get; set; }

        /// <summary>
        /// net_id through meas_weather_id, together with wspwk, are the eleven condition fields of
        /// the node itself. Null means the value is inherited, which is how HaveCondition,
        /// SetIndyvidualCondition and the Get* methods treat them.
        /// </summary>
        public Nullable<int> net_id { get; set; }
        public Nullable<int> itneutral { get; set; }
        public Nullable<double> voltage_uff { get; set; }
        public Nullable<double> voltage_prob { get; set; }
        public Nullable<double> wspwk { get; set; }
        public Nullable<double> voltage_uo { get; set; }
        public Nullable<double> voltage_ul { get; set; }
        public Nullable<double> meas_temp { get; set; }
        public Nullable<double> voltage_probkable { get; set; }
        public Nullable<double> earth_kr { get; set; }
        public Nullable<int> meas_weather_id { get; set; }
        private Nullable<int> _pagebreaks;
        public Nullable<int> pagebreaks
        {
            get { return _pagebreaks; }
            set { SetField(ref _pagebreaks, value); }
        }

        [NotMapped]
        private Nullable<int> _printintoc;
        public Nullable<int> printintoc
        {
            get { return _printintoc; }
            set { SetField(ref _printintoc, value); }
        }

        [NotMapped]
        private Nullable<int> _printtitle;
        public Nullable<int> printtitle
        {
            get { return _printtitle; }
            set { SetField(ref _printtitle, value); }
        }

        /// <summary>
        /// Backs the configuration property that is declared after CalculateLp.
        /// </summary>
        [NotMapped]
        private string _configuration;

        /// <summary>
        /// Rows owned by this node. SetProtStructInMValue points each of them back here, and
        /// CalculateLp numbers them in collection order.
        /// </summary>
        virtual public ObservableCollection<m_values> m_values { get; set; }
        virtual public prot prot { get; set; }
        virtual public ObservableCollection<prot_struct> prot_struct_childs { get; set; }
        virtual public prot_struct prot_struct_parent { get; set; }

        /// <summary>
        /// Depth-first walk that yields this node, then each child's whole subtree in collection
        /// order. For R with children A (which has child A1) and B, the order is R, A, A1, B. It is
        /// lazy, so the tree is read only as the caller enumerates.
        /// </summary>
        public IEnumerable<prot_struct> Flatten()
        {
            yield return this;
            foreach (var child in prot_struct_childs.SelectMany(child => child.Flatten()))
            {
                yield return child;
            }
        }

        /// <summary>
        /// True when at least one of the eleven condition fields is set on this node itself; values
        /// inherited from parents or the prot are not looked at.
        /// </summary>
        public bool HaveCondition()
        {
            return !(
                   net_id == null &&
                   itneutral == null &&
                   voltage_uo == null &&
                   voltage_ul == null &&
                   voltage_uff == null &&
                   voltage_prob == null &&
                   meas_temp == null &&
                   voltage_probkable == null &&
                   earth_kr == null &&
                   meas_weather_id == null &&
                   wspwk == null
                );
        }

        /// <summary>
        /// With clear set, nulls all eleven condition fields so that every lookup inherits again.
        /// Otherwise it copies the prot's current values onto this node and holds them there. The
        /// copy needs prot to be loaded, because prot is dereferenced without a null check.
        /// </summary>
        public void SetIndyvidualCondition(bool clear = false)
        {
            if (clear)
            {
                net_id = null;
                itneutral = null;
                voltage_uo = null;
                voltage_ul = null;
                voltage_uff = null;
                voltage_prob = null;
                meas_temp = null;
                voltage_probkable = null;
                earth_kr = null;
                meas_weather_id = null;
                wspwk = null;
            }
            else
            {
                net_id = prot.net_id;
                itneutral = prot.itneutral;
                voltage_uo = prot.voltage_uo;
                voltage_ul = prot.voltage_ul;
                voltage_uff = prot.voltage_uff;
                voltage_prob = prot.voltage_prob;
                meas_temp = prot.meas_temp;
                voltage_probkable = prot.voltage_probkable;
                earth_kr = prot.earth_kr;
                meas_weather_id = prot.meas_weather_id;
                wspwk = prot.wspwk;
            }
        }
        /// <summary>
        /// Builds the path by putting each node's description in front while climbing, and the top
        /// node, which has no prot_struct_parent, adds nothing. For R &gt; A &gt; B, B starts with
        /// "B", A makes it "A / B", and R returns "A / B". Called on the top node with no argument,
        /// it returns null.
        /// </summary>
        public string GetFullPath(string path = null)
        {
            if (prot_struct_parent == null) return path;

            if (!String.IsNullOrEmpty(path))
                path = description + " / " + path;
            else
                path = description;

            return prot_struct_parent?.GetFullPath(path);
        }

        /// <summary>
        /// The node's own value comes first. A node with parent_node_id set asks its parent, and
        /// only a node without one reads the prot. If parent_node_id is set but prot_struct_parent
        /// is null, the result is null, not the prot's value.
        /// </summary>
        public int? GetNetId()
        {
            if (net_id != null) return net_id;
            if (parent_node_id != null) return prot_struct_parent?.GetNetId();
            else return prot?.net_id;
        }

        /// <summary>
        /// Same resolution order as GetNetId, applied to itneutral.
        /// </summary>
        public int? GetItNeutral()
        {
            if (itneutral != null) return itneutral;
            if (parent_node_id != null) return prot_struct_parent?.GetItNeutral();
            else return prot?.itneutral;
        }

        /// <summary>
        /// Nodes hold no kableFELV of their own, so this climbs to the node whose parent_node_id is
        /// null and returns its prot's value. GetKableLcalc and GetKableTcalc take the same path.
        /// </summary>
        public int? GetKableFelv()
        {
            if (parent_node_id != null) return prot_struct_parent?.GetKableFelv();
            else return prot?.kableFELV;
        }

        public int? GetKableLcalc()
        {
            if (parent_node_id != null) return prot_struct_parent?.GetKableLcalc();
            else return prot?.kableLcalc;
        }

        public int? GetKableTcalc()
        {
            if (parent_node_id != null) return prot_struct_parent?.GetKableTcalc();
            else return prot?.kableTcalc;
        }


        /// <summary>
        /// Here the climb depends on prot_struct_parent being present, so a node with a parent id
        /// but no parent object reads its own prot. GetVoltageUo, GetVoltageUl, GetVoltageProb,
        /// GetVoltageProbKable, GetEarthKr, GetMeasWeatherId and GetWspWk work the same way.
        /// </summary>
        public double? GetMeasTemp()
        {
            if (meas_temp != null) return meas_temp;
            if (prot_struct_parent != null) return prot_struct_parent?.GetMeasTemp();
            else return prot?.meas_temp;
        }

        public double? GetVoltageUo()
        {
            if (voltage_uo != null) return voltage_uo;
            if (prot_struct_parent != null) return prot_struct_parent?.GetVoltageUo();
            else return prot?.voltage_uo;
        }

        public double? GetVoltageUl()
        {
            if (voltage_ul != null) return voltage_ul;
            if (prot_struct_parent != null) return prot_struct_parent?.GetVoltageUl();
            else return prot?.voltage_ul;
        }

        /// <summary>
        /// Decides the climb by parent_node_id, as GetNetId does, not by prot_struct_parent as the
        /// methods around it do.
        /// </summary>
        public double? GetVoltageUff()
        {
            if (voltage_uff != null) return voltage_uff;
            if (parent_node_id != null) return prot_struct_parent?.GetVoltageUff();
            else return prot?.voltage_uff;
        }

        public double? GetVoltageProb()
        {
            if (voltage_prob != null) return voltage_prob;
            if (prot_struct_parent != null) return prot_struct_parent?.GetVoltageProb();
            else return prot?.voltage_prob;
        }

        public double? GetVoltageProbKable()
        {
            if (voltage_probkable != null) return voltage_probkable;
            if (prot_struct_parent != null) return prot_struct_parent?.GetVoltageProbKable();
            else return prot?.voltage_probkable;
        }

        public double? GetEarthKr()
        {
            if (earth_kr != null) return earth_kr;
            if (prot_struct_parent != null) return prot_struct_parent?.GetEarthKr();
            else return prot?.earth_kr;
        }

        public int? GetMeasWeatherId()
        {
            if (meas_weather_id != null) return meas_weather_id;
            if (prot_struct_parent != null) return prot_struct_parent?.GetMeasWeatherId();
            else return prot?.meas_weather_id;
        }

        public double? GetWspWk()
        {
            if (wspwk != null) return wspwk;
            if (prot_struct_parent != null) return prot_struct_parent?.GetWspWk();
            else return prot?.wspwk;
        }

        /// <summary>
        /// Sets each row's prot_struct to this node, so every row in m_values refers back to the
        /// node that holds it.
        /// </summary>
        public void SetProtStructInMValue()
        {
            foreach (m_values m_value in m_values)
            {
                m_value.prot_struct = this;
            }
        }

        /// <summary>
        /// Shows the description, which can be null.
        /// </summary>
        public override string ToString()
        {
            return description;
        }
        /// <summary>
        /// Main logic responsible for calculate value data and fill field's depending of it.
        /// </summary>
        public bool CalculateLp()
        {
            // image counts only non-group rows for lp_txt, while img numbers every row for lp;
            // both start at 1.
            int image = 1;
            var img = 1;
            // Example: rows group, item, item, group, item get lp 1 to 5, and the three items get
            // lp_txt "1", "2" and "3", while group rows keep whatever lp_txt they had. Any isgroup
            // other than 1, including null, counts as an item.
            foreach (m_values m_value in m_values)
            {
                // The calculation runs on every row, groups included, before the row is numbered.
                CalculateValue.Calculate(m_value);
                m_value.lp = img++;
                if (m_value.isgroup != 1)
                {
                    m_value.lp_txt = String.Format("{0}", image);
                    // Only item rows are flagged Modified here, even though group rows also get a
                    // new lp.
                    m_value.DirtyFlag = DirtyFlagType.Modified;
                    image = image + 1;
                }
            };
            // The node is marked Modified even when it has no rows.
            DirtyFlag = DirtyFlagType.Modified;

            // False tells the caller there were no rows to calculate.
            return m_values.Count > 0;
        }

        public string configuration 
        {
            get { return _configuration; }
            set { SetField(ref _configuration, value); }
        }

        /// <summary>
        /// Any flag except Clear marks the owning prot Modified; nothing happens when prot is null.
        /// </summary>
        public override void SetParentDirtyFlag(DirtyFlagType dirtyFlagType)
        {
            if (dirtyFlagType != DirtyFlagType.Clear && prot != null)
            {
                prot.DirtyFlag = DirtyFlagType.Modified;
            }
        }
    }
}
