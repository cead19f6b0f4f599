/*
 * Exercises the measurement-row calculations: CalculateLp over a table node numbers its rows,
 * fills limits from the report and gives verdicts, and m_values.Calculate handles single rows of
 * type ids 4, 5, 6 and some informational ids. Rows reach the report's voltages and factors
 * through their prot_struct. The Business statics collection keeps these tests from running in
 * parallel, because CalculateValue holds static state between rows.
 */
using SollaVex.Business.Core;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Language;
using Xunit;

namespace SollaVex.Tests.Business
{
    [Collection("Business statics")]
    public class CalculateValueTests
    {
        [Fact]
        public void CalculateLp_NumbersRowsAndGivesSwzVerdictsFromInheritedConditions()
        {
            // Tree.Make gives the report net_id 2, Uo 230, Ul 50, wk 1 and kr 2; the rows read
            // these through the node.
            var node = Tree.Make(4, out var report);
            var pass = new m_values { type_id = 4, value1 = 16, value2 = 80, value3 = 1.5 };
            var group = new m_values { type_id = 4, isgroup = 1, description = "Parter" };
            var fail = new m_values { type_id = 4, value1 = 16, value2 = 80, value3 = 3.5 };
            node.m_values.Add(pass);
            node.m_values.Add(group);
            node.m_values.Add(fail);
            // Called so the rows can reach the node and its report; the TT test sets prot_struct
            // by hand for the same purpose.
            node.SetProtStructInMValue();
            // Cleared first, so the Modified assertion proves that CalculateLp itself marks the
            // report.
            report.DirtyFlag = DirtyFlagType.Clear;

            Assert.True(node.CalculateLp());

            // Uo 230 V comes from the report; the limit is wk * Uo / Ia = 230 / 80.
            Assert.Equal(230, pass.value5);
            // 230 / 80 = 2.875, stored rounded to 2.88; value3 1.5 lies under it and passes, while
            // 3.5 lies over it and fails.
            Assert.Equal(2.88, pass.value4);
            Assert.Equal(CalculateValue.ResultYes, pass.result);
            Assert.Equal(CalculateValue.ResultNo, fail.result);
            Assert.Null(group.result);
            // The group row takes lp position 2 but no lp_txt, so the printed numbers run 1,
            // blank, 2.
            Assert.Equal(new int?[] { 1, 2, 3 }, new[] { pass.lp, group.lp, fail.lp });
            Assert.Equal(new[] { "1", null, "2" }, new[] { pass.lp_txt, group.lp_txt, fail.lp_txt });
            Assert.Equal(DirtyFlagType.Modified, report.DirtyFlag);
        }

        [Fact]
        public void CalculateLp_OnEmptyNodeReturnsFalse()
        {
            var node = Tree.Make(4, out _);
            // A node with no rows gives false.
            Assert.False(node.CalculateLp());
        }

        [Theory]
        [InlineData(null, 40d, false)]  // type AC: trip current must lie in 15..30 mA
        [InlineData(1d, 40d, true)]     // type A (value8 = 1): 10.5..42 mA
        [InlineData(1d, 10d, false)]
        public void Rcd_TripCurrentBandFollowsDeviceType(double? rcdType, double tripCurrent, bool passes)
        {
            // value1 is the rated current (30); a null value8 means type AC.
            var mv = new m_values { type_id = 5, value1 = 30, value2 = tripCurrent, value8 = rcdType };
            mv.Calculate();
            Assert.Equal(passes ? CalculateValue.ResultYes : CalculateValue.ResultNo, mv.result);
        }

        [Fact]
        public void Rcd_FailsWhenMarkedNegativeByHand()
        {
            // Both measured values lie in the AC band for 30 mA, so only string2 set to the "no"
            // text causes the failure.
            var mv = new m_values { type_id = 5, value1 = 30, value2 = 30, value3 = 25, string2 = Resources.string_common_result_no };
            mv.Calculate();
            Assert.Equal(CalculateValue.ResultNo, mv.result);
        }

        [Fact]
        public void SwzInTtNet_UsesEarthFactorInheritedFromTheReport()
        {
            var node = Tree.Make(4, out var report);
            // net_id 4 switches the row to the TT rule, which uses Ul and the earth factor.
            report.net_id = 4;
            var mv = new m_values { type_id = 4, value1 = 16, value2 = 20, value3 = 1.5, prot_struct = node };

            mv.Calculate();

            // Ul 50 V for TT; value7 = value3 * kr (2) = 3, limit 50 / 20 = 2.5.
            Assert.Equal(50, mv.value5);
            // 3 exceeds the limit of 2.5, so the verdict is No.
            Assert.Equal(3, mv.value7);
            Assert.Equal(CalculateValue.ResultNo, mv.result);
        }

        [Fact]
        public void HandTypedResultIsKeptAndGroupRowIsLeftAlone()
        {
            // value3 is the product value1 * value2 = 6; a result that is neither verdict is kept
            // as typed.
            var typed = new m_values { type_id = 6, value1 = 2, value2 = 3, value4 = 30, result = "do sprawdzenia" };
            var group = new m_values { type_id = 6, isgroup = 1, result = "x" };
            typed.Calculate();
            group.Calculate();
            Assert.Equal(6, typed.value3);
            Assert.Equal("do sprawdzenia", typed.result);
            Assert.Equal("x", group.result);
        }

        [Theory]
        [InlineData(13)]
        [InlineData(15)]
        [InlineData(38)]
        public void InformationalRowsLeaveTheGuardOpenForTheNextRow(int informational)
        {
            // Type ids 13, 15 and 38 get no verdict, and the following type 6 row must still be
            // judged normally.
            var info = new m_values { type_id = informational };
            var odgr = new m_values { type_id = 6, value1 = 2, value2 = 3, value4 = 30 };
            info.Calculate();
            odgr.Calculate();
            Assert.Null(info.result);
            Assert.Equal(CalculateValue.ResultYes, odgr.result);
        }

        [Fact]
        public void Odgr_ClearsStaleProductWhenAnInputIsMissing()
        {
            // value2 is missing, so the old product 6 is cleared rather than kept, and the row
            // fails.
            var mv = new m_values { type_id = 6, value1 = 2, value3 = 6, value4 = 30 };
            mv.Calculate();
            Assert.Null(mv.value3);
            Assert.Equal(CalculateValue.ResultNo, mv.result);
        }
    }
}
