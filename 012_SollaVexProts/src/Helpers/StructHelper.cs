/*
 * Places prot_struct nodes in a tree, using a type code with 1000 as the dividing value.
 * FindStructParent picks the node to use as parent for a node. SetStructParent attaches a node and
 * its whole subtree under a parent, giving each node a fresh id and marking its values as added.
 */
using SollaVex.Business.Domain;
using System.Linq;

namespace SollaVex.Prots.Helpers
{
    public static class StructHelper
    {
        public static prot_struct FindStructParent(prot_struct ps_selected, prot_struct ps)
        {
            prot_struct pss = null;

            if (ps_selected == null || ps == null)
                return pss;

            if (ps.type >= 1000)
            {
                if (ps_selected.type >= 1000)
                {
                    // Side effect: a node of type exactly 1000 placed under another node of type
                    // 1000 or above has its type changed to 1005 in place.
                    if (ps.type == 1000)
                        ps.type = 1005;
                    pss = ps_selected;
                }
                else
                {
                    pss = ps_selected.prot_struct_parent;
                }
            }
            else
            {
                // The search starts at the selected node's parent if the selected node is below
                // 1000, otherwise at the selected node itself; a child of that start node with the
                // same type as ps wins. For example, ps.type 5 and a start node with a type-5
                // child returns that child.
                if (ps_selected.type < 1000)
                    pss = ps_selected.prot_struct_parent;
                else
                    pss = ps_selected;
                prot_struct child = pss?.prot_struct_childs?.Where((e) => e.type == ps.type)?.FirstOrDefault();
                if (child != null)
                    pss = child;
            }

            return pss;
        }

        public static int SetStructParent(prot_struct parent, prot_struct ps, int newStructId)
        {
            // Ids are handed out counting down. Starting at -1, a node with two leaf children gets
            // -1, and the children get -2 and -3; -4 is returned for the next caller.
            ps.id = newStructId--;
            ps.prot_struct_parent = parent;
            ps.parent_node_id = parent.id;
            ps.prot = parent.prot;
            ps.prot_id = parent.prot_id;
            foreach (m_values v in ps.m_values)
            {
                // Each value is reset to id 0, pointed at this node and its new id, and flagged
                // Added.
                v.id = 0;
                v.prot_struct = ps;
                v.struct_id = ps.id;
                v.DirtyFlag = SollaVex.Business.Helpers.DirtyFlagType.Added;
            }
            foreach (prot_struct item in ps.prot_struct_childs)
            {
                newStructId = SetStructParent(ps, item, newStructId);

            }
            return newStructId;

        }

    }
}
