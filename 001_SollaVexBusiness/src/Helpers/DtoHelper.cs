/*
 * Converts protocol tree nodes and their measurement values between domain and DTO types by
 * copying fields one by one. Mapping a prot_struct recurses through its child collection, so
 * converting a root copies the whole subtree, with every node's values, in one call and builds new
 * collections at each level. Both directions list the same fields. A field added to a domain or
 * DTO type must therefore be added to both maps to survive a round trip, and any target field not
 * listed keeps its default.
 */
using SollaVex.Business.Domain;
using System.Collections.ObjectModel;

namespace SollaVex.Business.Helpers
{
    public static class DtoHelper
    {
        #region Domain
        /// <summary>
        /// Children go through prot_struct_collection_map_to_dto, which calls back into this method
        /// for each child. Recursion depth therefore equals tree depth, and a node reachable from
        /// its own children would never finish.
        /// </summary>
        public static Dto.prot_struct_dto prot_struct_map_to_dto(prot_struct ps) =>
            new Dto.prot_struct_dto()
            {
                id = ps.id,
                prot_id = ps.prot_id,
                parent_node_id = ps.parent_node_id,
                type = ps.type,
                sort = ps.sort,
                expanded = ps.expanded,
                description = ps.description,
                selected = ps.selected,
                location = ps.location,
                doc = ps.doc,
                net_id = ps.net_id,
                voltage_uff = ps.voltage_uff,
                voltage_prob = ps.voltage_prob,
                meas_temp = ps.meas_temp,
                wspwk = ps.wspwk,
                voltage_uo = ps.voltage_uo,
                voltage_ul = ps.voltage_ul,
                pagebreaks = ps.pagebreaks,
                printintoc = ps.printintoc,
                printtitle = ps.printtitle,
                prot_struct_childs = prot_struct_collection_map_to_dto(ps.prot_struct_childs),
                m_values = m_values_collection_map_to_dto(ps.m_values),
            };

        /// <summary>
        /// Mirror of prot_struct_map_to_dto. The rebuilt nodes get fresh collections, so adding or
        /// removing children in the result leaves the DTO's collections unchanged.
        /// </summary>
        public static prot_struct prot_struct_map_from_dto(Dto.prot_struct_dto ps) =>
            new prot_struct()
        {
                id = ps.id,
                prot_id = ps.prot_id,
                parent_node_id = ps.parent_node_id,
                type = ps.type,
                sort = ps.sort,
                expanded = ps.expanded,
                description = ps.description,
                selected = ps.selected,
                location = ps.location,
                doc = ps.doc,
                net_id = ps.net_id,
                voltage_uff = ps.voltage_uff,
                voltage_prob = ps.voltage_prob,
                meas_temp = ps.meas_temp,
                wspwk = ps.wspwk,
                voltage_uo = ps.voltage_uo,
                voltage_ul = ps.voltage_ul,
                pagebreaks = ps.pagebreaks,
                printintoc = ps.printintoc,
                printtitle = ps.printtitle,
                prot_struct_childs = prot_struct_collection_map_from_dto(ps.prot_struct_childs),
                m_values = m_values_collection_map_from_dto(ps.m_values),
        };

        /// <summary>
        /// Copies every numbered value, string and integer slot; a slot left out here would come
        /// back as its default after a round trip.
        /// </summary>
        public static Dto.m_values_dto m_values_map_to_dto(m_values mv) =>
            new Dto.m_values_dto()
            {
                id = mv.id,
                type_id = mv.type_id,
                description = mv.description,
                circuit = mv.circuit,
                symbol = mv.symbol,
                result = mv.result,
                notes = mv.notes,
                value1 = mv.value1,
                value2 = mv.value2,
                value3 = mv.value3,
                value4 = mv.value4,
                value5 = mv.value5,
                value6 = mv.value6,
                value7 = mv.value7,
                value8 = mv.value8,
                value9 = mv.value9,
                value10 = mv.value10,
                value11 = mv.value11,
                value12 = mv.value12,
                value13 = mv.value13,
                value14 = mv.value14,
                value15 = mv.value15,
                value16 = mv.value16,
                ref1 = mv.ref1,
                string1 = mv.string1,
                string2 = mv.string2,
                string3 = mv.string3,
                string4 = mv.string4,
                isgroup = mv.isgroup,
                vinteger1 = mv.vinteger1,
                vinteger2 = mv.vinteger2,
                struct_id = mv.struct_id,
            };

        /// <summary>
        /// Inverse of m_values_map_to_dto with the identical field list, so going to a DTO and back
        /// reproduces all copied fields.
        /// </summary>
        public static m_values m_values_map_from_dto(Dto.m_values_dto mv) =>
            new m_values()
            {
                id = mv.id,
                type_id = mv.type_id,
                description = mv.description,
                circuit = mv.circuit,
                symbol = mv.symbol,
                result = mv.result,
                notes = mv.notes,
                value1 = mv.value1,
                value2 = mv.value2,
                value3 = mv.value3,
                value4 = mv.value4,
                value5 = mv.value5,
                value6 = mv.value6,
                value7 = mv.value7,
                value8 = mv.value8,
                value9 = mv.value9,
                value10 = mv.value10,
                value11 = mv.value11,
                value12 = mv.value12,
                value13 = mv.value13,
                value14 = mv.value14,
                value15 = mv.value15,
                value16 = mv.value16,
                ref1 = mv.ref1,
                string1 = mv.string1,
                string2 = mv.string2,
                string3 = mv.string3,
                string4 = mv.string4,
                isgroup = mv.isgroup,
                vinteger1 = mv.vinteger1,
                vinteger2 = mv.vinteger2,
                struct_id = mv.struct_id,
            };


        /// <summary>
        /// A null collection maps to null rather than to an empty one, so the DTO keeps the
        /// difference between no collection and zero children. Items keep their order.
        /// </summary>
        private static ObservableCollection<Dto.prot_struct_dto> prot_struct_collection_map_to_dto(ObservableCollection<prot_struct> collection)
        {
            if (collection == null)
            {
                return null;
            }
            // Built fresh even for an empty source, so an empty collection maps to an empty
            // result, not to null.
            var c = new ObservableCollection<Dto.prot_struct_dto>();
            foreach (var i in collection)
            {
                c.Add(prot_struct_map_to_dto(i));
            }
            return c;
        }
        /// <summary>
        /// Same null rule and order as the to-DTO version, producing new domain nodes recursively.
        /// </summary>
        private static ObservableCollection<prot_struct> prot_struct_collection_map_from_dto(ObservableCollection<Dto.prot_struct_dto> collection)
        {
            if (collection == null)
            {
                return null;
            }
            var c = new ObservableCollection<prot_struct>();
            foreach (var i in collection)
            {
                c.Add(prot_struct_map_from_dto(i));
            }
            return c;
        }

        /// <summary>
        /// Returns null for null input; otherwise one DTO per value, in the same order.
        /// </summary>
        private static ObservableCollection<Dto.m_values_dto> m_values_collection_map_to_dto(ObservableCollection<m_values> collection)
        {
            if (collection == null)
            {
                return null;
            }
            var c = new ObservableCollection<Dto.m_values_dto>();
            foreach (var i in collection)
            {
                c.Add(m_values_map_to_dto(i));
            }
            return c;
        }

        /// <summary>
        /// Null stays null; each DTO becomes a new m_values in the same order.
        /// </summary>
        private static ObservableCollection<m_values> m_values_collection_map_from_dto(ObservableCollection<Dto.m_values_dto> collection)
        {
            if (collection == null)
            {
                return null;
            }
            var c = new ObservableCollection<m_values>();
            foreach (var i in collection)
            {
                c.Add(m_values_map_from_dto(i));
            }
            return c;
        }
        #endregion

    }
}
