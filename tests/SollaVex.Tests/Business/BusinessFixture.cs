using SollaVex.Business.Domain;
using Xunit;

namespace SollaVex.Tests.Business
{
    /// <summary>
    /// CalculateValue, NumberingHelper and LicenseHelper keep static state, so these tests run
    /// one at a time.
    /// </summary>
    [CollectionDefinition("Business statics", DisableParallelization = true)]
    public class BusinessStatics
    {
    }

    /// <summary>
    /// A report with its measurement root (1000) and one table node of the given kind under it.
    /// </summary>
    internal static class Tree
    {
        public static prot_struct Make(int kind, out prot report)
        {
            report = new prot { net_id = 2, voltage_uo = 230, voltage_ul = 50, wspwk = 1, earth_kr = 2, meas_temp = 20, voltage_prob = 500 };
            var root = new prot_struct { id = 1, type = 1000, prot = report, description = "Budynek" };
            var node = new prot_struct { id = 2, type = kind, parent_node_id = 1, prot_struct_parent = root, prot = report, description = "Rozdzielnia" };
            root.prot_struct_childs.Add(node);
            report.prot_struct.Add(root);
            report.prot_struct.Add(node);
            return node;
        }
    }
}
