using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.Language;
using SollaVex.Meters.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.Meters.Fluke
{
    /// <summary>
    /// Converts a tree of Fluke1654Record items into a prot_struct hierarchy. Test records become
    /// m_values rows of the current node, and other records become child nodes. When a level's skip
    /// setting is on, such a record is set aside and its children go into the parent node instead.
    /// Set-aside records are written back as group rows just before the first test of a node. Copy
    /// is the entry point: it resets the skipped list and stores the settings in static fields that
    /// every other method reads, so all calls share that state.
    /// </summary>
    public static class FlukeHelper
    {
        /// <summary>
        /// Records held back as nodes under Level1Skip or Level2Skip; GetSkippedParents scans this
        /// list to emit group rows.
        /// </summary>
        static List<Fluke1654Record> _skipped = new List<Fluke1654Record>();
        static AppSettings _appSettings = null;

        public static prot_struct Copy<T>(IEnumerable<TreeItem<T>> srcTree, int protId, AppSettings appSettigs)
        {
            prot_struct root = new prot_struct();
            prot_struct parent;

            int level = 1;

            _appSettings = appSettigs;
            _skipped.Clear();
            root.prot_id = protId;
            root.type = 1000;
            root.description = Resources.string_prots_results;
            // The level stays 1 here, since these are the items directly under the root.
            foreach (var tree in srcTree)
            {
                var fr = tree.Item as Fluke1654Record;
                parent = root;
                if (!AddTest(root, fr))
                {
                    // With Level1Skip on, parent is still root, so the record's children are
                    // copied straight into the root.
                    if (level == 1 && _appSettings.Settings.MetersSettings.MetersFlukeSettings.Level1Skip)
                    {
                        _skipped.Add(fr);
                    } else
                    {
                        parent = CreateNewProtStruct(fr);
                        parent.prot_id = protId;
                        parent.sort = root.prot_struct_childs.Count + 1;
                        root.prot_struct_childs.Add(parent);
                    }
                    // Only non-test records get their children copied; a test record at this level
                    // becomes a row of the root and its children are not visited.
                    CopyChildren(parent, tree, protId, level + 1);
                }
            }
            return root;
        }

        /// <summary>
        /// A test child becomes a row of parent. Any other child creates or joins a node, and its
        /// own children are then copied one level deeper.
        /// </summary>
        public static void CopyChildren<T>(prot_struct parent, TreeItem<T> original, int protId, int level)
        {
            bool firstTest = true;
            foreach (var child in original.Children)
            {
                var source = child.Item as Fluke1654Record;
                var dst = parent;
                if (!AddTest(parent, source, firstTest))
                {
                    if (level == 2 && _appSettings.Settings.MetersSettings.MetersFlukeSettings.Level2Skip)
                    {
                        _skipped.Add(source);
                    }
                    else
                    {
                        // Below level 1, nodes are shared per type, so a second record with the
                        // same Type joins the existing child. A Type 0 record gets a node of type
                        // 1005, which this lookup never matches, so each such record gets its own
                        // node.
                        dst = parent.prot_struct_childs.Where(e => e.type == source.Type).FirstOrDefault();
                        if (dst == null)
                        {
                            dst = CreateNewProtStruct(source);
                            dst.prot_id = protId;
                            dst.sort = parent.prot_struct_childs.Count + 1;
                            parent.prot_struct_childs.Add(dst);
                        }
                    }
                    CopyChildren(dst, child, protId, level + 1);
                } else
                {
                    // Only the first test under this parent pulls in the group rows from
                    // GetSkippedParents.
                    firstTest = false;
                }
            }
        }

        /// <summary>
        /// Returns false and adds nothing for non-test records (Test 0). For a test, the row is
        /// numbered from the parent's current rows. With two tests and one group already present,
        /// lp is 4 and lp_txt is 3, because groups count toward lp but not toward lp_txt.
        /// </summary>
        static bool AddTest(prot_struct parent, Fluke1654Record source, bool firstTest = false)
        {
            bool ret = false;
            if (source.Test > 0)
            {
                if (firstTest)
                {
                    List<Fluke1654Record> groups = GetSkippedParents(parent, source);
                    foreach (var group in groups)
                    {
                        AddGroup(parent, group);
                    }
                }
                var test = source.ParseMValue(_appSettings);
                int lp = parent.m_values.Count + 1;
                int lp_txt = parent.m_values.Where(e => e.isgroup == 0).ToList().Count + 1;
                test.lp = (int)(lp);
                test.lp_txt = $"{lp_txt}";
                parent.m_values.Add(test);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Finds the skipped headers of this test's set and subset by zeroing the low slots of its
        /// Id. Id 2000300040005 gives 2000300000000, the Id of a set 2, subset 3 record with type
        /// 0. It also gives 2000000000000, the Id of set 2 alone. Matches keep the order of
        /// _skipped.
        /// </summary>
        static List<Fluke1654Record> GetSkippedParents(prot_struct parent, Fluke1654Record source)
        {
            List<Fluke1654Record> groups = new List<Fluke1654Record>();
            long ppParentId = (source.Id / 100000000) * 100000000;
            long pParentId = (source.Id / 1000000000000) * 1000000000000;

            foreach (var skipped in _skipped)
            {
                if (skipped.Id == ppParentId || skipped.Id == pParentId)
                {
                    groups.Add(skipped);
                }
            }
            return groups;
        }

        /// <summary>
        /// Writes group rows only for records with Test 0, using the same numbering as AddTest and
        /// taking their text from GetDescription.
        /// </summary>
        static bool AddGroup(prot_struct parent, Fluke1654Record source)
        {
            bool ret = false;

            if (source.Test == 0)
            {
                m_values mValue = new m_values();
                mValue.isgroup = 1;
                int lp = parent.m_values.Count + 1;
                int lp_txt = parent.m_values.Where(e => e.isgroup == 0).ToList().Count + 1;
                mValue.lp = (int)(lp);
                mValue.lp_txt = $"{lp_txt}";
                mValue.circuit = GetDescription(source);
                mValue.type_id = source.Type;
                parent.m_values.Add(mValue);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Type 0 records give nodes of type 1005 titled with the set or subset label; other
        /// records use their type id and its ProtKindLang description.
        /// </summary>
        private static prot_struct CreateNewProtStruct(Fluke1654Record source)
        {
            prot_struct ret = new prot_struct();

            if (source.Type == 0)
            {
                ret.type = 1005;
                ret.description =  GetDescription(source);
            } else
            {
                ret.type = source.Type;
                ret.description = ProtKindLang.GetDescription(source.Type);
            }
            return ret;
        }

        /// <summary>
        /// Uses the level-1 label with the set number, or the level-2 label with the subset number;
        /// records at any other level get an empty string.
        /// </summary>
        private static string GetDescription(Fluke1654Record source)
        {
            string desc = string.Empty;
            var level = source.GetLevel();
            if (level == 1)
            {
                desc = $"{ _appSettings.Settings.MetersSettings.MetersFlukeSettings.Level1Description} {source.Set}";
            }
            else if (level == 2)
            {
                desc = $"{ _appSettings.Settings.MetersSettings.MetersFlukeSettings.Level2Description} {source.Subset}";
            }
            return desc;
        }
    }
}
