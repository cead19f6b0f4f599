/*
 * Decides a pass or fail verdict for one measurement record (m_values) and writes it into the
 * record's result text. Calculate chooses one checker by type_id. Every checker returns null for
 * group rows (isgroup == 1); otherwise it returns true, false or null, where null means there is
 * not enough data for a verdict. Several checkers also write derived fields back into the record
 * before comparing, such as a computed limit in value4, a voltage in value5 or a product in
 * value3, so calling Calculate changes more than result. A static flag makes a call that arrives
 * while another is still running return at once, and only a non-null verdict replaces result.
 */
using SollaVex.Business.Domain;
using SollaVex.Language;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.Business.Core
{
    /// <summary>
    /// Keeps no per-record state; the only shared state is the guard flag and the two verdict
    /// texts.
    /// </summary>
    public static class CalculateValue
    {
        /// <summary>
        /// Shared by all calls in the process. It is set only inside Calculate, and while it is
        /// true Calculate returns without touching the record, so a Calculate started during
        /// another one has no effect.
        /// </summary>
        private static bool _calculating = false;

        /// <summary>
        /// Verdict texts written into m_values.result. They are mutable statics, and Calculate also
        /// compares an existing result against them to decide whether it may be overwritten, so
        /// changing them at runtime changes which stored results count as replaceable.
        /// </summary>
        public static string ResultYes = "Pozytywna";
        public static string ResultNo = "Negatywna";

        /// <summary>
        /// Changes the record in place. A null record, or a type_id with no branch (for example 1,
        /// or anything above 39 except 42), leaves isResult null, so nothing is written and the
        /// record stays as it was.
        /// </summary>
        public static void Calculate(SollaVex.Business.Domain.m_values mvalue)
        {
            bool? isResult = null;

            // The guard check sits before the try, so the finally below never clears the flag that
            // belongs to the call still running.
            if (_calculating)
            {
                return;
            }

            // The flag is set before dispatch and cleared in the finally block, or every later
            // call would return without doing anything.
            _calculating = true;
            try
            {

            // Types 2 and 3 share one checker, as do 18 and 19 further down.
            if (mvalue?.type_id == 2 || mvalue?.type_id == 3)
            {
                isResult = CalculateProtKindTN(mvalue);
            }
            else if (mvalue?.type_id == 4)
            {
                isResult = CalculateProtKindSWZ(mvalue);
            }
            else if (mvalue?.type_id == 5)
            {
                isResult = CalculateProtKindRCD(mvalue);
            }
            else if (mvalue?.type_id == 6)
            {
                isResult = CalculateProtKindODGR(mvalue);
            }
            else if (mvalue?.type_id == 7)
            {
                isResult = CalculateProtKindKABLE(mvalue);
            }
            else if (mvalue?.type_id == 42)
            {
                isResult = CalculateProtKindKABLEFELV(mvalue);
            }
            else if (mvalue?.type_id == 8)
            {
                isResult = CalculateProtKindOSW(mvalue);
            }
            else if (mvalue?.type_id == 9)
            {
                isResult = CalculateProtKindTOOLS(mvalue);
            }
            else if (mvalue?.type_id == 10)
            {
                isResult = CalculateProtKindSPAW(mvalue);
            }
            else if (mvalue?.type_id == 11)
            {
                isResult = CalculateProtKindPOCHR(mvalue);
            }
            else if (mvalue?.type_id == 12)
            {
                isResult = CalculateProtKindODBRCD(mvalue);
            }
            else if (mvalue?.type_id == 13)
            {
                // Informational protocol types have no verdict. The guard is cleared here
                // before returning.
                _calculating = false;
                return;             // UkInformacyjne
            }
            else if (mvalue?.type_id == 15)
            {
                // Type 15 is handled like 13: no verdict, and result is left exactly as it was.
                _calculating = false;
                return;             // UkInformacyjne
            }
            else if (mvalue?.type_id == 14)
            {
                isResult = CalculateProtKindUZIOM(mvalue);
            }
            else if (mvalue?.type_id == 16)
            {
                isResult = CalculateProtKindRIURZ(mvalue);
            }
            else if (mvalue?.type_id == 17)
            {
                isResult = CalculateProtKindRWEZY(mvalue);
            }
            else if (mvalue?.type_id == 18 || mvalue?.type_id == 19)
            {
                isResult = CalculateProtKindLACZNIK(mvalue);
            }
            else if (mvalue?.type_id == 20)
            {
                isResult = CalculateProtKindRiZWARTE(mvalue);
            }
            else if (mvalue?.type_id == 21)
            {
                isResult = CalculateProtKindRiPODLOG(mvalue);
            }
            else if (mvalue?.type_id == 22)
            {
                isResult = CalculateProtKindPAT(mvalue);
            }
            else if (mvalue?.type_id == 23)
            {
                isResult = CalculateProtKindPPE(mvalue);
            }
            else if (mvalue?.type_id == 24)
            {
                isResult = CalculateProtKindOSWT(mvalue);
            }
            else if (mvalue?.type_id == 25)
            {
                isResult = CalculateProtKindOSWL(mvalue);
            }
            else if (mvalue?.type_id == 26)
            {
                isResult = CalculateProtKindSNTRRI(mvalue);
            }
            else if (mvalue?.type_id == 27)
            {
                isResult = CalculateProtKindSNTRRU(mvalue);
            }
            else if (mvalue?.type_id == 28)
            {
                isResult = CalculateProtKindRO(mvalue);
            }
            else if (mvalue?.type_id == 29)
            {
                isResult = CalculateProtKindSNUK(mvalue);
            }
            else if (mvalue?.type_id == 30)
            {
                isResult = CalculateProtKindSNUR(mvalue);
            }
            else if (mvalue?.type_id == 31)
            {
                isResult = CalculateProtKindSWZL(mvalue);
            }
            else if (mvalue?.type_id == 32)
            {
                isResult = CalculateProtKindRLO(mvalue);
            }
            else if (mvalue?.type_id == 33)
            {
                isResult = CalculateProtKindPNK(mvalue);
            }
            else if (mvalue?.type_id == 34)
            {
                isResult = CalculateProtKindSPR(mvalue);
            }
            else if (mvalue?.type_id == 35)
            {
                isResult = CalculateProtKindPV(mvalue);
            }
            else if (mvalue?.type_id == 36)
            {
                isResult = CalculateProtKindTRRI(mvalue);
            }
            else if (mvalue?.type_id == 37)
            {
                isResult = CalculateProtKindAKU(mvalue);
            }
            else if (mvalue?.type_id == 38)
            {
                // Type 38 is the third informational type and also leaves result untouched.
                _calculating = false;
                return;             // UkInformacyjne
            }
            else if (mvalue?.type_id == 39)
            {
                isResult = CalculateProtKindBKR(mvalue);
            }

            // A null verdict (missing data, a group row, or a type with no rule) leaves result
            // unchanged, so an earlier verdict is not cleared by later incomplete data.
            if (isResult != null)
            {
                // Overwrites only an empty result or one that already holds ResultYes or ResultNo;
                // any other text in result is kept. isResult is known to be non-null here, so the
                // ?? true fallback never applies. Example: result equal to ResultYes with isResult
                // false becomes ResultNo.
                if (string.IsNullOrEmpty(mvalue.result) || mvalue.result == ResultYes || mvalue.result == ResultNo)
                {
                    mvalue.result = (isResult ?? true) ? ResultYes : ResultNo;
                }
            }

            }
            finally
            {
                // This also runs when a checker throws; the exception still reaches the caller,
                // but the guard is reset for the next call.
                _calculating = false;
            }
        }

        /// <summary>
        /// Checks up to six readings: value4, value5 and value6 must each be above 0 and at most
        /// 0.1, and value7, value8 and value9 must each be above 0 and at most value10. A null
        /// reading is skipped. The first passing check turns null into true and a failing one sets
        /// false; since false ?? true stays false, no later pass can undo a failure. Example:
        /// value4 = 0.05 gives true, then value5 = 0.2 gives false, and false is returned. With
        /// every reading null the result is null.
        /// </summary>
        private static bool? CalculateProtKindBKR(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (mvalue.value4 != null)
            {
                if (mvalue.value4 > 0 && mvalue.value4 <= 0.1)
                {
                    result = (result ?? true);
                }
                else
                {
                    result = false;
                }
            }

            if (mvalue.value5 != null)
            {
                if (mvalue.value5 > 0 && mvalue.value5 <= 0.1)
                {
                    result = (result ?? true);
                }
                else
                {
                    result = false;
                }
            }

            if (mvalue.value6 != null)
            {
                if (mvalue.value6 > 0 && mvalue.value6 <= 0.1)
                {
                    result = (result ?? true);
                }
                else
                {
                    result = false;
                }
            }

            // value7 is skipped entirely when value10 is null, even if value7 was measured; the
            // same holds for value8 and value9 below.
            if ((mvalue.value7 != null) && (mvalue.value10 != null))
            {
                if (mvalue.value7 > 0 && mvalue.value7 <= mvalue.value10)
                {
                    result = (result ?? true);
                }
                else
                {
                    result = false;
                }
            }

            if ((mvalue.value8 != null) && (mvalue.value10 != null))
            {
                if (mvalue.value8 > 0 && mvalue.value8 <= mvalue.value10)
                {
                    result = (result ?? true);
                }
                else
                {
                    result = false;
                }
            }

            if ((mvalue.value9 != null) && (mvalue.value10 != null))
            {
                if (mvalue.value9 > 0 && mvalue.value9 <= mvalue.value10)
                {
                    result = (result ?? true);
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Gives a verdict only when value1 and value2 are both set; value1 must then be above 0
        /// and at most value2, so a zero or negative reading fails. Example: 0.4 against 0.5
        /// passes, 0.6 fails.
        /// </summary>
        private static bool? CalculateProtKindAKU(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value1 != null) && (mvalue.value2 != null))
            {
                if (mvalue.value1 > 0 && mvalue.value1 <= mvalue.value2)
                {
                    result = (true);
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Stores the ratio value3 / value2, rounded to two decimals, in value4, then requires
        /// |value2| &gt;= 1, |value3| &gt;= 1 and |value4| &gt;= value5. When value2 is 0 the ratio
        /// is not recomputed and value4 keeps what it held before. A null value5 makes the last
        /// comparison false, so the verdict is false. Example: value2 = 2 and value3 = 5 give
        /// value4 = 2.5, which passes against value5 = 2.
        /// </summary>
        private static bool? CalculateProtKindTRRI(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (mvalue.value2 != null && mvalue.value3 != null)
            {
                if (mvalue.value2 != 0)
                {
                    mvalue.value4 = Math.Round((double)(mvalue.value3 / mvalue.value2), 2);
                }

                if ((GetAbs(mvalue.value2) >= 1 && GetAbs(mvalue.value3) >= 1) && GetAbs(mvalue.value4) >= mvalue.value5)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same accumulating pattern as CalculateProtKindBKR: value1, when set, must lie
        /// in (0, 10], and value5, when set, must have a magnitude of at least 1. Example: value1 =
        /// 5 gives true, then value5 = -0.5 has magnitude 0.5 and turns it false. Both null gives
        /// null.
        /// </summary>
        private static bool? CalculateProtKindPV(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (mvalue.value1 != null)
            {
                if (mvalue.value1 > 0 && mvalue.value1 <= 10)
                {
                    result = (result ?? true);
                }
                else
                {
                    result = false;
                }
            }

            if (mvalue.value5 != null)
            {
                if (GetAbs(mvalue.value5) >= 1)
                {
                    result = (result ?? true);
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Ignores the record, so type 34 never receives a computed verdict and Calculate never
        /// overwrites its result.
        /// </summary>
        private static bool? CalculateProtKindSPR(m_values mvalue)
        {
            return null;
        }

        /// <summary>
        /// With value3 and value4 both set, passes when value3 is above 0 and at most value4;
        /// otherwise there is no verdict.
        /// </summary>
        private static bool? CalculateProtKindPNK(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value3 != null) && (mvalue.value4 != null))
            {
                if (mvalue.value3 > 0 && mvalue.value3 <= mvalue.value4)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Compares the magnitude of value1 with value2, so a negative reading is judged by its
        /// size: value1 = -3 with value2 = 5 passes. A negative value2 makes every reading fail.
        /// </summary>
        private static bool? CalculateProtKindRLO(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value1 != null) && (mvalue.value2 != null))
            {
                if (GetAbs(mvalue.value1) <= mvalue.value2)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Computes the limit value4 from a prot_struct factor, the voltage from GetVoltageUff and
        /// the reading value2, then checks the readings value7, value8 and value9 against it.
        /// value5 is written on every call and value4 unless vinteger2 is 1, so both reflect the
        /// current prot_struct settings rather than values stored earlier.
        /// </summary>
        private static bool? CalculateProtKindSWZL(m_values mvalue)
        {
            bool? result = null;

            double Wwsp;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (!string.IsNullOrEmpty(mvalue.string1) && mvalue.ref1 == null && mvalue.string1.StartsWith("?"))
            {
                mvalue.string1 = "?" + mvalue.string1;
            }

            var netid = mvalue.prot_struct?.GetNetId();
            // Falls back to a factor of 1 when there is no prot_struct, so the limit then reduces
            // to value5 / value2.
            Wwsp = mvalue.prot_struct?.GetWspWk() ?? 1;

            // Overwritten on every call; null when prot_struct is null, which in turn makes the
            // computed limit null.
            mvalue.value5 = mvalue.prot_struct?.GetVoltageUff();

            // vinteger2 == 1 keeps value4 as already stored instead of recomputing it. Otherwise
            // value2 == 0 gives null, and a null value2 or value5 also yields null through
            // nullable arithmetic. Example: factor 1, value5 = 230 and value2 = 0.5 give value4 =
            // 460.
            if (mvalue.vinteger2 != 1)
            {
                mvalue.value4 = mvalue.value2 == 0 ? null : (Wwsp * mvalue?.value5) / mvalue.value2;
            }

            if (mvalue.value4 != null)
            {
                // Rounds to two decimals with Math.Round's default midpoint rule, which sends
                // halves to the even digit.
                mvalue.value4 = Math.Round((double)mvalue.value4, 2);
            }

            // UkSkutkuje
            if (mvalue.value4 != null && (mvalue.value7 != null || mvalue.value8 != null || mvalue.value9 != null))
            {
                result = (true);

                if (mvalue.value7 != null && mvalue.value7 >= 0)
                {
                    if (mvalue.value7 <= mvalue.value4)
                    {
                        result = (result ?? true);
                    }
                    else
                    {
                        result = false;
                    }
                }

                if (mvalue.value8 != null && mvalue.value8 >= 0)
                {
                    if (mvalue.value8 <= mvalue.value4)
                    {
                        result = (result ?? true);
                    }
                    else
                    {
                        result = false;
                    }
                }

                if (mvalue.value9 != null && mvalue.value9 >= 0)
                {
                    if (mvalue.value9 <= mvalue.value4)
                    {
                        result = (result ?? true);
                    }
                    else
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// With value4 and value5 both set, passes when value4 is at most value5. There is no lower
        /// bound, so zero and negative readings pass.
        /// </summary>
        private static bool? CalculateProtKindSNUR(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value4 != null) && (mvalue.value5 != null))
            {
                if (mvalue.value4 <= mvalue.value5)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Same rule as CalculateProtKindSNUR, applied to type 29 records.
        /// </summary>
        private static bool? CalculateProtKindSNUK(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value4 != null) && (mvalue.value5 != null))
            {
                if (mvalue.value4 <= mvalue.value5)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null for every record, so type 28 gets no computed verdict.
        /// </summary>
        private static bool? CalculateProtKindRO(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// Unlike most checkers this one gives a verdict even with no readings: each of value3,
        /// value4 and value5 must be null or lie in (0, 100], so a record with all three null is
        /// judged true. Example: value3 = 80 with value4 = 120 fails on value4.
        /// </summary>
        private static bool? CalculateProtKindSNTRRU(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value3 == null || (mvalue.value3 > 0 && mvalue.value3 <= 100)) &&
                (mvalue.value4 == null || (mvalue.value4 > 0 && mvalue.value4 <= 100)) &&
                (mvalue.value5 == null || (mvalue.value5 > 0 && mvalue.value5 <= 100)))
            {
                result = (true);
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same ratio as CalculateProtKindTRRI (value3 / value2 rounded into value4, unchanged when
        /// value2 is 0), but the tests use signed values: value2 and value3 must be at least 1 and
        /// value4 at least value5. Example: value2 = -2 and value3 = -5 give value4 = 2.5 but fail
        /// because both signed readings are below 1. A null value5 fails.
        /// </summary>
        private static bool? CalculateProtKindSNTRRI(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (mvalue.value2 != null && mvalue.value3 != null)
            {
                if (mvalue.value2 != 0)
                {
                    mvalue.value4 = Math.Round((double)(mvalue.value3 / mvalue.value2), 2);
                }

                if (((mvalue.value2 >= 1 && mvalue.value3 >= 1) && mvalue.value4 >= mvalue.value5))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Passes when value1 is at least value2, comparing signed values, so a negative reading
        /// fails against a positive threshold.
        /// </summary>
        private static bool? CalculateProtKindOSWL(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value1 != null) && (mvalue.value2 != null))
            {
                if (mvalue.value1 >= mvalue.value2)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Like CalculateProtKindOSWL but on the magnitude of value1: value1 = -120 passes against
        /// value2 = 100.
        /// </summary>
        private static bool? CalculateProtKindOSWT(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value1 != null) && (mvalue.value2 != null))
            {
                if (GetAbs(mvalue.value1) >= mvalue.value2)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// With value3 and value4 both set, value3 must be above 0 and at most value4.
        /// </summary>
        private static bool? CalculateProtKindPPE(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value3 != null) && (mvalue.value4 != null))
            {
                if (mvalue.value3 > 0 && mvalue.value3 <= mvalue.value4)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// string2 holds the comparison to apply between the reading value1 and the reference
        /// value2. "&lt;" and "&lt;=" need a positive value1 and compare it with the magnitude of
        /// value2; "=" and "===" test exact equality of the signed values; "&gt;" and "&gt;="
        /// compare magnitudes on both sides. A string2 containing a digit is read as a tolerance
        /// band around value2. Other text, with both values set, gives null.
        /// </summary>
        private static bool? CalculateProtKindPAT(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value1 != null) && (mvalue.value2 != null))
            {
                // porównanie wg string2
                if (mvalue.string2 == "<")
                {
                    if (mvalue.value1 > 0 && mvalue.value1 < GetAbs(mvalue.value2))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else if (mvalue.string2 == "<=")
                {
                    if (mvalue.value1 > 0 && mvalue.value1 <= GetAbs(mvalue.value2))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else if (mvalue.string2 == "=" || mvalue.string2 == "===")
                {
                    if ((mvalue.value1 == mvalue.value2))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else if (mvalue.string2 == ">")
                {
                    if (GetAbs(mvalue.value1) > GetAbs(mvalue.value2))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else if (mvalue.string2 == ">=")
                {
                    if (GetAbs(mvalue.value1) >= GetAbs(mvalue.value2))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else if (mvalue.string2?.Any(char.IsDigit) ?? false)
                {
                    // value2 is known to be non-null here, so val equals value2. The band starts
                    // as the single point val. "+" widens it upward, "-" widens it downward, "±"
                    // widens it both ways, and "%" makes the number a percentage of val. Example:
                    // string2 "±5%" with value2 = 200 gives d = 10 and the band [190, 210], so
                    // value1 = 195 passes.
                    var val = mvalue.value2 ?? 0;
                    var valMin = val;
                    var valMax = val;

                    var p = mvalue.string2.Contains("+");
                    var m = mvalue.string2.Contains("-");
                    var t = mvalue.string2.Contains("%");

                    if (mvalue.string2.Contains("±"))
                    {
                        p = true;
                        m = true;
                    }

                    // Only these four symbols are stripped, so other text such as a unit letter
                    // makes TryParse fail and the verdict stays null. This TryParse overload uses
                    // the current culture, so the accepted decimal separator depends on it.
                    var sval = mvalue.string2.Replace("+", "").Replace("-", "").Replace("±", "").Replace("%", "");
                    double d = 3;
                    if (double.TryParse(sval, out d))
                    {
                        if (t)
                        {
                            d = d * val / 100;
                        }
                        // Example with a single sign: "+10" and value2 = 50 leave valMin at 50,
                        // giving [50, 60]. A number with no sign keeps both ends at val, so only
                        // an exact match passes.
                        if (m)
                        {
                            valMin = val - d;
                        }
                        if (p)
                        {
                            valMax = val + d;
                        }

                        if (mvalue.value1 >= valMin && mvalue.value1 <= valMax)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }

                }
            }
            else if (string.IsNullOrEmpty(mvalue.string2) && mvalue.isgroup != 1)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Treats every text as positive except the two localized negative answers, so null, empty
        /// or unexpected text also counts as positive.
        /// </summary>
        private static bool IsPositive(string text)
        {
            return text != SollaVex.Language.Resources.string_common_result_no &&
                   text != SollaVex.Language.Resources.string_common_result_negative;
        }

        /// <summary>
        /// While result is still null, presets value2, value4 and value6 from the class in string1
        /// ("I", "II" or "III"). Calculate writes result after the first verdict, so later calls
        /// skip the presets and keep whatever those fields hold. If a call yields no verdict, the
        /// presets are written again on the next call. Example: class "II" sets value2 = 7, value4
        /// = 2 and value6 = 5.
        /// </summary>
        private static bool? CalculateProtKindTOOLS(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (mvalue.result == null)
            {
                if (mvalue.string1 == "I")
                {
                    mvalue.value2 = 2;
                    mvalue.value4 = null;
                    mvalue.value6 = 1;
                }
                else if (mvalue.string1 == "II")
                {
                    mvalue.value2 = 7;
                    mvalue.value4 = 2;
                    mvalue.value6 = 5;
                }
                else if (mvalue.string1 == "III")
                {
                    mvalue.value2 = 2;
                    mvalue.value4 = 2;
                    mvalue.value6 = 5;

                }
            }

            // UkWzorcowe
            if ((mvalue.value1 != null) && (mvalue.value2 != null) &&
                mvalue.string1 != null && mvalue.string2 != null && mvalue.string3 != null && mvalue.string4 != null)
            {
                // A verdict needs value1, value2 and all four strings. The base test is value1 >=
                // value2, with none of string2 to string4 holding a negative answer.
                bool passes = (mvalue.value1 >= mvalue.value2);
                passes = passes && IsPositive(mvalue.string2);
                passes = passes && IsPositive(mvalue.string3);
                passes = passes && IsPositive(mvalue.string4);

                // Class "I" adds value5 <= value6, and class "II" adds value3 >= value4 and value5
                // >= value6. Any other class, "III" included, is judged by the base test alone. A
                // null reading in an added test makes that test false, so the verdict fails.
                if (mvalue.string1 == "I")
                {
                    if (mvalue.value6 != null)
                    {
                        passes = passes && (mvalue.value5 <= mvalue.value6);
                    }
                }
                else if (mvalue.string1 == "II")
                {
                    if ((mvalue.value4 != null) && (mvalue.value6 != null))
                    {
                        passes = passes && (mvalue.value3 >= mvalue.value4);
                        passes = passes && (mvalue.value5 >= mvalue.value6);
                    }
                }

                result = passes;

            }

            return result;
        }

        /// <summary>
        /// Same rule as CalculateProtKindOSWT: the magnitude of value1 must reach value2.
        /// </summary>
        private static bool? CalculateProtKindOSW(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value1 != null) && (mvalue.value2 != null))
            {
                if (GetAbs(mvalue.value1) >= mvalue.value2)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// When GetKableFelv on prot_struct returns 1, applies the CalculateProtKindKABLEFELV rule
        /// inline and stops. Otherwise the cable type in string2 picks a default limit for value5
        /// and, when temperature correction is on, a factor k. The reading value3 is corrected by k
        /// and may be scaled by length into value4, which must reach value5 while string1 holds the
        /// positive answer. Past the group check every path yields true or false, except a type
        /// list with fewer than five entries, which gives null.
        /// </summary>
        private static bool? CalculateProtKindKABLE(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (mvalue.prot_struct?.GetKableFelv() == 1)
            {
                if (mvalue.value3 > 0 && mvalue.value5 > 0 && mvalue.string1 == SollaVex.Language.Resources.string_common_result_yes)
                {
                    if (mvalue.value3 >= mvalue.value5)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }

                return result;
            }

            // The cable type names come from a comma-separated localized resource and are matched
            // with string2 by position, so the order of that list decides which default limit and
            // factor each type gets.
            var type_items = SollaVex.Language.Resources.string_prots_kable_istype_items?
                                .Split(',')?.ToList();

            // type_items[5] is read below only when the list has more than five items.
            if (type_items.Count < 5)
                return result;

            // Stays 1 when string2 matches no entry; value5 is then also left as entered.
            double k = 1d;

            // Both switches default to 0 when prot_struct is null, which turns off temperature
            // correction and length scaling.
            var lCalc = mvalue.prot_struct?.GetKableLcalc() ?? 0;
            var tCalc = mvalue.prot_struct?.GetKableTcalc() ?? 0;

            // With no prot_struct the temperature is 20, for which every factor function returns
            // 1.
            double measTemp = mvalue.prot_struct?.GetMeasTemp() ?? 20;

            if (mvalue.string2 == type_items[0])
            {
                // Replaces value5 only when it is null or one of 1, 20, 75 or 100, so a limit
                // outside that set is kept. Example: value5 = 20 with this first type becomes 75,
                // while value5 = 50 stays 50.
                if (mvalue.value5 == null || mvalue.value5 == 1 || mvalue.value5 == 20 || mvalue.value5 == 75 || mvalue.value5 == 100)
                {
                    mvalue.value5 = 75;
                }

                k = (tCalc == 1 ? calcKGuma(measTemp) : 1);
            }
            else if (mvalue.string2 == type_items[1])
            {
                if (mvalue.value5 == null || mvalue.value5 == 1 || mvalue.value5 == 20 || mvalue.value5 == 75 || mvalue.value5 == 100)
                {
                    mvalue.value5 = 20;
                }

                k = (tCalc == 1 ? calcKPapier(measTemp) : 1);
            }
            else if (mvalue.string2 == type_items[2])
            {
                if (mvalue.value5 == null || mvalue.value5 == 1 || mvalue.value5 == 20 || mvalue.value5 == 75 || mvalue.value5 == 100)
                {
                    mvalue.value5 = 20;
                }

                k = (tCalc == 1 ? calcKPolwinit(measTemp) : 1);
            }
            else if (mvalue.string2 == type_items[3])
            {
                if (mvalue.value5 == null || mvalue.value5 == 1 || mvalue.value5 == 20 || mvalue.value5 == 75 || mvalue.value5 == 100)
                {
                    mvalue.value5 = 100;
                }

                k = (tCalc == 1 ? calcKPolietylen(measTemp) : 1);
            }
            else if (mvalue.string2 == type_items[4])
            {
                if (mvalue.value5 == null || mvalue.value5 == 1 || mvalue.value5 == 20 || mvalue.value5 == 75 || mvalue.value5 == 100)
                {
                    mvalue.value5 = 100;
                }

                k = (tCalc == 1 ? calcKBezhalogenek(measTemp) : 1);
            }
            else if (type_items.Count > 5 && mvalue.string2 == type_items[5])
            {
                if (mvalue.value5 == null || mvalue.value5 == 1 || mvalue.value5 == 20 || mvalue.value5 == 75 || mvalue.value5 == 100)
                {
                    mvalue.value5 = 75;
                }

                k = (tCalc == 1 ? calcKGuma(measTemp) : 1);
            }

            double? Iperm = null;

            // When value3 is null, Iperm stays null, value4 becomes null and the verdict below is
            // false.
            if (mvalue.value3 != null)
            {
                Iperm = mvalue.value3;

                if (tCalc == 1)
                {
                    Iperm = k * mvalue.value3;
                }

                // Scaling also runs when value1 exceeds 1000 with length scaling off, and a null
                // value1 with lCalc on makes Iperm null. Example: value3 = 500 and k = 0.47 give
                // 235; with value1 = 2000 that becomes 235 / 1000 * 2000 = 470.
                if (mvalue.value1 > 1000 || lCalc == 1)
                {
                    Iperm = (Iperm / 1000) * mvalue.value1;
                }

                if (Iperm != null)
                {
                    Iperm = Math.Round((double)Iperm, 2);
                }
            }

            // value4 is overwritten on every call, so a value stored there earlier does not
            // survive.
            mvalue.value4 = Iperm;

            // Fails when value4 or value5 is missing or string1 is not the localized positive
            // answer; the reading is compared by magnitude.
            if (mvalue.value4 != null && mvalue.value5 != null && mvalue.string1 == SollaVex.Language.Resources.string_common_result_yes)
            {
                if (GetAbs(mvalue.value4) >= mvalue.value5)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Passes only when value3 and value5 are both above 0, string1 equals the localized
        /// positive answer and value3 reaches value5. A null value compares false, so missing data
        /// gives false rather than null. Example: 120 against 100 passes.
        /// </summary>
        private static bool? CalculateProtKindKABLEFELV(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (mvalue.value3 > 0 && mvalue.value5 > 0 && mvalue.string1 == SollaVex.Language.Resources.string_common_result_yes)
            {
                if (mvalue.value3 >= mvalue.value5)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Picks limits from an RcdType parsed from value8: a window (TMin, TMax] for value3 and a
        /// band (tripValueMin, tripValueMax] derived from value1 for value2. With value3 present,
        /// the ratio of value2 to value1 decides which test applies; without value3, value2 must
        /// fall in the band. string2 holding the localized negative answer fails every test.
        /// </summary>
        private static bool? CalculateProtKindRCD(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            var TMin = 0d;
            var TMax = 200d;

            var tripValueMin = 0d;
            var tripValueMax = 0d;

            RcdType rcdType = RcdType.AC;
            // value8 is turned into text and parsed by name or number, ignoring case. A null
            // value8 gives empty text, which Enum.Parse rejects, and any rejected text falls back
            // to AC. A whole number that matches no named member still parses and then takes the
            // default branches below.
            try
            {
                rcdType = (RcdType)Enum.Parse(typeof(RcdType), mvalue.value8.ToString(), true);
            }
            catch (Exception)
            {
                rcdType = RcdType.AC;
            }

            // Window for value3 by type: the four _S types use (40, 500], A uses (0, 420], G uses
            // (10, 300], and all others use (0, 300].
            switch (rcdType)
            {
                case RcdType.AC_S:
                case RcdType.A_S:
                case RcdType.B_S:
                case RcdType.F_S:
                    TMin = 40; TMax = 500;
                    break;
                case RcdType.A:
                    TMin = 0; TMax = 420;
                    break;
                case RcdType.G:
                    TMin = 10; TMax = 300;
                    break;
                default:
                    TMin = 0; TMax = 300;
                    break;
            }

            // Bounds for value2 as multiples of value1: A and A_S 0.35 to 1.4, B and B_S 0.5 to 2,
            // all others 0.5 to 1. Example: value1 = 30 with type A gives (10.5, 42]. With value1
            // null both bounds stay 0.
            if (mvalue.value1 != null)
            {
                switch (rcdType)
                {
                    case RcdType.A:
                    case RcdType.A_S:
                        tripValueMin = 0.35 * (double)mvalue.value1;
                        tripValueMax = 1.4 * (double)mvalue.value1;
                        break;
                    case RcdType.B:
                    case RcdType.B_S:
                        tripValueMin = 0.5 * (double)mvalue.value1;
                        tripValueMax = 2 * (double)mvalue.value1;
                        break;
                    case RcdType.F_S:
                        tripValueMin = 0.5 * (double)mvalue.value1;
                        tripValueMax = 1 * (double)mvalue.value1;
                        break;
                    default:
                        tripValueMin = 0.5 * (double)mvalue.value1;
                        tripValueMax = 1 * (double)mvalue.value1;
                        break;
                }

            }

            // With value3 present, the branch depends on value2 as an exact multiple of value1. At
            // 1, 2, 3 or 5 times, value3 must be in the window or exactly -0.004. At exactly half,
            // value3 must be negative. Above half up to 1 times (1 itself is caught first), the
            // window is used, and any other value2 fails. These are exact floating-point
            // equalities. Example: value1 = 30, value2 = 60, value3 = 25 with type AC passes.
            if ((mvalue.value1 != null) && (mvalue.value2 != null) && (mvalue.value3 != null))
            {
                // prąd 1, 2, 3, 5-krotność IN
                if (mvalue.value2 == mvalue.value1 ||
                    mvalue.value2 == 2 * mvalue.value1 ||
                    mvalue.value2 == 3 * mvalue.value1 ||
                    mvalue.value2 == 5 * mvalue.value1)
                {
                    if (mvalue.string2 != SollaVex.Language.Resources.string_common_result_no &&
                        (mvalue.value3 > TMin && mvalue.value3 <= TMax || mvalue.value3 == -0.004))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else if (mvalue.value2 == 0.5 * mvalue.value1)
                {
                    if (mvalue.string2 != SollaVex.Language.Resources.string_common_result_no &&
                        mvalue.value3 < 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else if (mvalue.value2 > 0.5 * mvalue.value1 && mvalue.value2 <= mvalue.value1)
                {
                    if (mvalue.string2 != SollaVex.Language.Resources.string_common_result_no &&
                       (mvalue.value3 > TMin && mvalue.value3 <= TMax))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else if (mvalue.value1 != null && mvalue.value2 != null && mvalue.value3 == null)
            {
                // Without a time, value2 must lie in the band from value1. Example: value1 = 30
                // with type AC gives (15, 30], so value2 = 22 passes and 15 fails. With value1 or
                // value2 null there is no verdict.
                if (mvalue.string2 != SollaVex.Language.Resources.string_common_result_no && (mvalue.value2 > tripValueMin && mvalue.value2 <= tripValueMax))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Recomputes value3 as value1 * value2 on every call (null if either is missing). The
        /// record then passes when 0 &lt; value3 &lt;= value4 and string1 is not the localized
        /// negative answer; missing data gives false. Example: 2 * 3 = 6 against value4 = 10
        /// passes.
        /// </summary>
        private static bool? CalculateProtKindODGR(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (mvalue.value1 != null && mvalue.value2 != null)
            {
                mvalue.value3 = mvalue.value1 * mvalue.value2;
            }
            else
            {
                mvalue.value3 = null;
            }

            if (mvalue.value3 > 0 && mvalue.value4 > 0 && (mvalue.value3 <= mvalue.value4) && mvalue.string1 != SollaVex.Language.Resources.string_common_result_no)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Each of value1 to value10 must be null, at least as large in magnitude as value11, or
        /// exactly -0.004. GetAbs turns a null value11 into 0, so every reading passes when value11
        /// is missing, and a record with all ten readings null is true. Example: with value11 = 1,
        /// value3 = -0.5 fails while value3 = -1.2 passes.
        /// </summary>
        private static bool? CalculateProtKindTN(m_values mvalue)
        {
            bool? result = null;

            List<double> l_min = new List<double>();
            l_min.Add(-0.006);
            l_min.Add(-0.005);

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            // && binds tighter than ||, so each clause reads as: null, or (set and large enough),
            // or exactly -0.004.
            if ((mvalue.value1 == null || (mvalue.value1 != null && GetAbs(mvalue.value1) >= GetAbs(mvalue.value11) || (mvalue.value1 == -0.004))) &&
                (mvalue.value2 == null || (mvalue.value2 != null && GetAbs(mvalue.value2) >= GetAbs(mvalue.value11) || (mvalue.value2 == -0.004))) &&
                (mvalue.value3 == null || (mvalue.value3 != null && GetAbs(mvalue.value3) >= GetAbs(mvalue.value11) || (mvalue.value3 == -0.004))) &&
                (mvalue.value4 == null || (mvalue.value4 != null && GetAbs(mvalue.value4) >= GetAbs(mvalue.value11) || (mvalue.value4 == -0.004))) &&
                (mvalue.value5 == null || (mvalue.value5 != null && GetAbs(mvalue.value5) >= GetAbs(mvalue.value11) || (mvalue.value5 == -0.004))) &&
                (mvalue.value6 == null || (mvalue.value6 != null && GetAbs(mvalue.value6) >= GetAbs(mvalue.value11) || (mvalue.value6 == -0.004))) &&
                (mvalue.value7 == null || (mvalue.value7 != null && GetAbs(mvalue.value7) >= GetAbs(mvalue.value11) || (mvalue.value7 == -0.004))) &&
                (mvalue.value8 == null || (mvalue.value8 != null && GetAbs(mvalue.value8) >= GetAbs(mvalue.value11) || (mvalue.value8 == -0.004))) &&
                (mvalue.value9 == null || (mvalue.value9 != null && GetAbs(mvalue.value9) >= GetAbs(mvalue.value11) || (mvalue.value9 == -0.004))) &&
                (mvalue.value10 == null || (mvalue.value10 != null && GetAbs(mvalue.value10) >= GetAbs(mvalue.value11) || (mvalue.value10 == -0.004))))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The TN rule for value1 alone: a null value1, |value1| &gt;= |value11|, or value1 exactly
        /// -0.004 passes, so a missing value1 gives true rather than null.
        /// </summary>
        static private bool? CalculateProtKindRiZWARTE(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (mvalue.value1 == null || (mvalue.value1 != null && (GetAbs(mvalue.value1) >= GetAbs(mvalue.value11) || mvalue.value1 == -0.004)))
            {
                result = (true);
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Builds the limit value4 like CalculateProtKindSWZL, but value5 comes from GetVoltageUo,
        /// or from GetVoltageUl when the net id is 4. The verdict then depends on the net id: ids 1
        /// to 3 compare value3 with value4, id 4 first scales value3 by an earth factor into
        /// value7, and id 5 also requires string2 not to be the negative answer. Any other net id,
        /// including null, gives no verdict.
        /// </summary>
        private static bool? CalculateProtKindSWZ(m_values mvalue)
        {
            bool? result = null;

            double Wwsp;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (!string.IsNullOrEmpty(mvalue.string1) && mvalue.ref1 == null && mvalue.string1.StartsWith("?"))
            {
                mvalue.string1 = "?" + mvalue.string1;
            }

            var netid = mvalue.prot_struct?.GetNetId();
            Wwsp = mvalue.prot_struct?.GetWspWk() ?? 1;

            mvalue.value5 = netid != 4 ? mvalue.prot_struct?.GetVoltageUo() : mvalue.prot_struct?.GetVoltageUl();

            if (mvalue.vinteger2 != 1)
            {
                // Example: factor 1, value5 = 230 and value2 = 10 give value4 = 23.
                mvalue.value4 = mvalue.value2 == 0 ? null : (Wwsp * mvalue?.value5) / mvalue.value2;
            }

            if (mvalue.value4 != null)
            {
                mvalue.value4 = Math.Round((double)mvalue.value4, 2);
            }

            if (netid == 2 || netid == 1 || netid == 3)
            {
                // All three readings must be above 0 and value3 within the limit. As an
                // alternative, value3 of exactly -0.007 with string3 equal to the literal "Tak"
                // passes; that literal is not the localized resource used elsewhere.
                if ((mvalue.value1 > 0 && mvalue.value2 > 0 && mvalue.value3 > 0) && (mvalue.value3 <= mvalue.value4))
                {
                    result = (true);
                }
                else if (mvalue.value3 == -0.007 && mvalue.string3 == "Tak")
                {
                    result = (true);
                }
                else
                {
                    result = false;
                }

                // A limit of exactly -0.004 overrides any pass set just above.
                if (mvalue.value4 == -0.004)
                {
                    result = false;
                }
            }
            else if (netid == 4)
            {
                var kr = mvalue.prot_struct?.GetEarthKr();

                // value7 is rewritten on every call: value3 times kr when both are positive,
                // otherwise null, and a null value7 makes its comparison false.
                if (mvalue.value3 > 0 && kr > 0)
                {
                    mvalue.value7 = mvalue.value3 * kr;
                }
                else
                {
                    mvalue.value7 = null;
                }

                // Passes when value7 is within value4, or alternatively when value11 lies in (0,
                // value5]; either way value1 to value3 must be above 0. Example: value3 = 0.5 and
                // kr = 2 give value7 = 1, which passes against value4 = 23.
                if ((mvalue.value1 > 0 && mvalue.value2 > 0 && mvalue.value3 > 0) && (mvalue.value7 <= mvalue.value4 || ((mvalue.value11 > 0) && (mvalue.value11 <= mvalue.value5))))
                {
                    result = (true);
                }
                else
                {
                    result = false;
                }
            }
            else if (netid == 5)
            {
                // Same test as net ids 1 to 3, but it also fails when string2 is the localized
                // negative answer.
                if ((mvalue.value1 > 0 && mvalue.value2 > 0 && mvalue.value3 > 0) && (mvalue.value3 <= mvalue.value4) && mvalue.string2 != SollaVex.Language.Resources.string_common_result_no)
                {
                    result = (true);
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// A null value1 passes. Otherwise |value1| must reach value10 and value1 must lie in (0,
        /// value11]; a null value10 or value11 makes its comparison false. Example: with value10 =
        /// 1 and value11 = 50, value1 = 20 passes while value1 = -20 fails the range test.
        /// </summary>
        private static bool? CalculateProtKindRiPODLOG(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value1 == null) || ((mvalue.value1 != null) && (GetAbs(mvalue.value1) >= mvalue.value10) && (mvalue.value1 > 0 && mvalue.value1 <= mvalue.value11)))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns 1 for every temperature, so temperature correction leaves this cable type's
        /// reading unchanged.
        /// </summary>
        static private double calcKBezhalogenek(double measTemp)
        {
            double k = 1;
            return k;
        }

        /// <summary>
        /// Like calcKBezhalogenek, returns a constant 1.
        /// </summary>
        static private double calcKPolietylen(double measTemp)
        {
            double k = 1;
            return k;
        }

        /// <summary>
        /// Piecewise in the temperature: a fixed value at 4 or below, a cubic above 4 and below 20,
        /// exactly 1 at 20, a second cubic above 20 up to 28, and a fixed value above 28. A NaN
        /// temperature matches no branch and returns 1.
        /// </summary>
        static private double calcKPolwinit(double measTemp)
        {
            double k = 1;
            if (measTemp <= 4)
            {
                k = 0.11;
            }
            else if (measTemp > 4 && measTemp < 20)
            {
                k = 0.0000263060490693497 * Math.Pow(measTemp, 3) + 0.00237766648537673 * Math.Pow(measTemp, 2) + -0.0144861916848045 * measTemp + 0.130634517766522;
            }
            else if (measTemp == 20)
            {
                k = 1;
            }
            else if (measTemp > 20 && measTemp <= 28)
            {
                k = 0.0022656250000453 * Math.Pow(measTemp, 3) + -0.149843750003285 * Math.Pow(measTemp, 2) + 3.50687500007873 * measTemp + -27.3250000006230;
            }
            else if (measTemp > 28)
            {
                k = 3.125;
            }

            return k;
        }

        /// <summary>
        /// Same piecewise layout as calcKPolwinit, with its own end values and cubic coefficients;
        /// 20 again gives exactly 1.
        /// </summary>
        static private double calcKPapier(double measTemp)
        {
            double k = 1;
            if (measTemp <= 4)
            {
                k = 0.21;
            }
            else if (measTemp > 4 && measTemp < 20)
            {
                k = 0.000240323604060863 * Math.Pow(measTemp, 3) + -0.00574729574570761 * Math.Pow(measTemp, 2) + 0.0681529489968378 * measTemp + 0.0117766497462525;
            }
            else if (measTemp == 20)
            {
                k = 1;
            }
            else if (measTemp > 20 && measTemp <= 28)
            {
                k = -0.00317708333321388 * Math.Pow(measTemp, 3) + 0.240312499991329 * Math.Pow(measTemp, 2) + -5.80541666645867 * measTemp + 46.3999999983528;
            }
            else if (measTemp > 28)
            {
                k = 2.51;
            }


            return k;
        }

        /// <summary>
        /// Same piecewise layout, used for the first cable type and for the sixth when the list has
        /// one; at the default temperature of 20 it returns 1.
        /// </summary>
        static private double calcKGuma(double measTemp)
        {
            double k = 1;
            if (measTemp <= 4)
            {
                k = 0.47;
            }
            else if (measTemp > 4 && measTemp < 20)
            {
                k = 0.0000100465313028732 * Math.Pow(measTemp, 3) + 0.000455493110950080 * Math.Pow(measTemp, 2) + 0.0172032874063319 * measTemp + 0.394111675126907;
            }
            else if (measTemp == 20)
            {
                k = 1;
            }
            else if (measTemp > 20 && measTemp <= 28)
            {
                k = 0.000729166666634227 * Math.Pow(measTemp, 3) + -0.0518749999976466 * Math.Pow(measTemp, 2) + 1.26583333327692 * measTemp + -9.39999999955346;
            }
            else if (measTemp > 28)
            {
                k = 1.38;
            }


            return k;
        }

        /// <summary>
        /// Maps null to 0 before taking the magnitude, so a missing bound behaves like zero: |x|
        /// &gt;= GetAbs(null) holds for any ordinary number x, and GetAbs(null) &gt;= 1 is false.
        /// </summary>
        private static double GetAbs(double? value)
        {
            return Math.Abs((double)value.GetValueOrDefault());
        }

        /// <summary>
        /// Each of value4, value5 and value6 must be null or in (0, 1], and each of value7 to
        /// value12 must be null or at least 1 in magnitude. All null gives true. Example: value4 =
        /// 0.8 passes but value7 = -0.5 fails, so the record fails.
        /// </summary>
        private static bool? CalculateProtKindLACZNIK(m_values mvalue)
        {
            bool? result = null;

            double LnThr;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            LnThr = 1;

            if ((mvalue.value4 == null || (mvalue.value4 != null && mvalue.value4 > 0 && mvalue.value4 <= 1)) &&
                (mvalue.value5 == null || (mvalue.value5 != null && mvalue.value5 > 0 && mvalue.value5 <= 1)) &&
                (mvalue.value6 == null || (mvalue.value6 != null && mvalue.value6 > 0 && mvalue.value6 <= 1)) &&
                (mvalue.value7 == null || (mvalue.value7 != null && (GetAbs(mvalue.value7) >= LnThr))) &&
                (mvalue.value8 == null || (mvalue.value8 != null && (GetAbs(mvalue.value8) >= LnThr))) &&
                (mvalue.value9 == null || (mvalue.value9 != null && (GetAbs(mvalue.value9) >= LnThr))) &&
                (mvalue.value10 == null || (mvalue.value10 != null && (GetAbs(mvalue.value10) >= LnThr))) &&
                (mvalue.value11 == null || (mvalue.value11 != null && (GetAbs(mvalue.value11) >= LnThr))) &&
                (mvalue.value12 == null || (mvalue.value12 != null && (GetAbs(mvalue.value12) >= LnThr))))
            {
                result = (true);
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// With value1 and value2 both set, passes when value1 is above 0 and at most value2.
        /// </summary>
        static private bool? CalculateProtKindRWEZY(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value1 != null) && (mvalue.value2 != null))
            {
                if (mvalue.value1 > 0 && mvalue.value1 <= mvalue.value2)
                {
                    result = (true);
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Like CalculateProtKindTN, but readings are compared with value11 itself rather than its
        /// magnitude and there is no -0.004 exception. A null value11 fails every reading that is
        /// set, and a negative value11 lets any set reading pass. All ten readings null gives true.
        /// </summary>
        static private bool? CalculateProtKindRIURZ(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value1 == null || (mvalue.value1 != null && GetAbs(mvalue.value1) >= mvalue.value11)) &&
                (mvalue.value2 == null || (mvalue.value2 != null && GetAbs(mvalue.value2) >= mvalue.value11)) &&
                (mvalue.value3 == null || (mvalue.value3 != null && GetAbs(mvalue.value3) >= mvalue.value11)) &&
                (mvalue.value4 == null || (mvalue.value4 != null && GetAbs(mvalue.value4) >= mvalue.value11)) &&
                (mvalue.value5 == null || (mvalue.value5 != null && GetAbs(mvalue.value5) >= mvalue.value11)) &&
                (mvalue.value6 == null || (mvalue.value6 != null && GetAbs(mvalue.value6) >= mvalue.value11)) &&
                (mvalue.value7 == null || (mvalue.value7 != null && GetAbs(mvalue.value7) >= mvalue.value11)) &&
                (mvalue.value8 == null || (mvalue.value8 != null && GetAbs(mvalue.value8) >= mvalue.value11)) &&
                (mvalue.value9 == null || (mvalue.value9 != null && GetAbs(mvalue.value9) >= mvalue.value11)) &&
                (mvalue.value10 == null || (mvalue.value10 != null && GetAbs(mvalue.value10) >= mvalue.value11)))
            {
                result = (true);
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Compares value1 with value4 (not value2): value1 must be above 0 and at most value4.
        /// With either missing there is no verdict.
        /// </summary>
        static private bool? CalculateProtKindUZIOM(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value1 != null) && (mvalue.value4 != null))
            {
                if (mvalue.value1 > 0 && mvalue.value1 <= mvalue.value4)
                {
                    result = (true);
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Needs value4, value5 and value7 before judging. Then value6 must be at most 500 and
        /// value7 must lie in [0, value4]; a null value6 compares false and so fails. Example:
        /// value6 = 300, value7 = 20 and value4 = 30 pass.
        /// </summary>
        static private bool? CalculateProtKindODBRCD(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if (mvalue.value4 != null && mvalue.value5 != null && mvalue.value7 != null)
            {
                if (mvalue.value6 <= 500 && (mvalue.value7 <= mvalue.value4 && mvalue.value7 >= 0))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// With value4 and value5 both set, value4 must be above 0 and at most value5.
        /// </summary>
        static private bool? CalculateProtKindPOCHR(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value4 != null) && (mvalue.value5 != null))
            {
                if (mvalue.value4 > 0 && mvalue.value4 <= mvalue.value5)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Requires value1 and value2 before judging. Then every listed comparison must hold, and a
        /// null in any of value3 to value14 makes its comparison false, so any gap fails the
        /// record. string2 and string3 must equal the localized positive answer exactly.
        /// </summary>
        static private bool? CalculateProtKindSPAW(m_values mvalue)
        {
            bool? result = null;

            if (mvalue.isgroup == 1)
            {
                return result;
            }

            if ((mvalue.value1 != null) && (mvalue.value2 != null))
            {
                if ((mvalue.value1 >= mvalue.value2) &&
                    (mvalue.string2 == SollaVex.Language.Resources.string_common_result_yes) &&       // widocznie
                    (mvalue.string3 == SollaVex.Language.Resources.string_common_result_yes) &&           // oznakowane
                    (mvalue.value3 >= mvalue.value6) &&     // Ić >= Iemax
                    (mvalue.value4 >= mvalue.value6) &&     // Iśr2 >= Iemax
                    (mvalue.value5 >= mvalue.value6) &&     // Isum >= Iemax
                    (mvalue.value7 >= mvalue.value8) &&     // Ros >= Rbmax
                    (mvalue.value9 >= mvalue.value10) &&    // Rc >= Rcmin
                    (mvalue.value11 >= mvalue.value12) &&   // Rc//T >= Rpmin
                    (mvalue.value13 >= mvalue.value14))     // Rpbc >= Rpmin
                {
                    result = (true);
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }
    }
}
