/*
 * Fills the value columns of m_values rows with random numbers around a base value, walking rows
 * in lp order and skipping rows whose isgroup is 1. Each method is one layout that decides which
 * of value1 to value10 get values, which are cleared, and which depend on type_id 3 or 16. Every
 * value comes from MathValueHelper.GetRandValue with the same base, deviation and decimal count.
 * The three single-column methods share the static phase counter, so the column Rand1Phase picks
 * depends on earlier calls to any of them.
 */
using SollaVex.Business.Domain;
using SollaVex.Infrastructure.Helpers;
using System.Collections.ObjectModel;
using System.Linq;

namespace SollaVex.Prots.Helpers
{
    public static class RisoHelper
    {

        /// <summary>
        /// Rotating counter over 1, 2 and 3 that starts at 0, so the first advance gives 1. Being
        /// static, it persists between calls and is shared by every caller.
        /// </summary>
        private static int phase;

        /// <summary>
        /// Fills value1 to value6 on every non-group row, and value7 to value10 only on rows of
        /// type_id 3 or 16.
        /// </summary>
        public static void Rand3Phase(ObservableCollection<m_values> mValues, double baseValue = 100, double deviationValue = 10, int valueDecimals = 0, bool randFirstColumnBase = false)
        {
            double bvalue = baseValue;
            foreach (var m in mValues.OrderBy(m => m.lp))
            {
                if (m.isgroup != 1)
                {
                    // With randFirstColumnBase, the row's current value1 becomes the base when
                    // positive, and it is read before being overwritten below. Otherwise the
                    // previous row's base carries over, so value1 values of 230, null and 400 give
                    // bases 230, 230 and 400.
                    if (randFirstColumnBase)
                    {
                        if (m.value1 > 0)
                        {
                            bvalue = m.value1 ?? baseValue;
                        }
                    }
                    m.value1 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value2 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value3 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value4 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value5 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value6 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);

                    // Rows of other types stop here and keep whatever value7 to value10 already
                    // hold.
                    if (m?.type_id != 3 && m?.type_id != 16)
                    {
                        continue;
                    }

                    m.value7 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value8 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value9 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value10 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                }
            }
        }


        /// <summary>
        /// Clears all ten columns and fills one of value4, value5 or value6, chosen by phase. Rows
        /// of type_id 3 also get the matching one of value7, value8 or value9, plus value10. Type
        /// 16 gets no extra columns here.
        /// </summary>
        public static void Rand1Phase(ObservableCollection<m_values> mValues, double baseValue = 100,
            double deviationValue = 10, int valueDecimals = 0, bool shifted = false, bool randFirstColumnBase = false)
        {
            double bvalue = baseValue;
            // Advancing before the loop makes consecutive calls rotate: the first call ever uses
            // 1, the next 2, then 3, then 1 again.
            phase = (phase % 3) + 1;
            foreach (var m in mValues.OrderBy(m => m.lp))
            {
                if (m.isgroup != 1)
                {
                    // Must run before the clearing below, which would erase the existing value1.
                    if (randFirstColumnBase)
                    {
                        if (m.value1 > 0)
                        {
                            bvalue = m.value1 ?? baseValue;
                        }
                    }
                    m.value1 = null;
                    m.value2 = null;
                    m.value3 = null;
                    m.value4 = null;
                    m.value5 = null;
                    m.value6 = null;

                    m.value7 = null;
                    m.value8 = null;
                    m.value9 = null;
                    m.value10 = null;

                    if (phase == 1)
                    {
                        m.value4 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                        if (m?.type_id == 3)
                        {
                            m.value7 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                            m.value10 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                        }
                    }
                    else if (phase == 2)
                    {
                        m.value5 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                        if (m?.type_id == 3)
                        {
                            m.value8 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                            m.value10 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                        }
                    }
                    else if (phase == 3)
                    {
                        m.value6 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                        if (m?.type_id == 3)
                        {
                            m.value9 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                            m.value10 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                        }
                    }

                    // With shifted, each non-group row moves the phase on, so rows rotate through
                    // the columns. If phase was 3 before the call, rows A to D use 1, 2, 3, 1, and
                    // phase is left at 2 for the next call.
                    if (shifted)
                    {
                        phase = (phase % 3) + 1;
                    }
                }
            }
        }


        /// <summary>
        /// Clears all ten columns and fills only value7, whatever the row's type. Advancing phase
        /// here without reading it still moves the next Rand1Phase call one step on.
        /// </summary>
        public static void Rand1PhaseL1N(ObservableCollection<m_values> mValues, double baseValue = 100,
            double deviationValue = 10, int valueDecimals = 0, bool randFirstColumnBase = false)
        {
            double bvalue = baseValue;
            phase = (phase % 3) + 1;
            foreach (var m in mValues.OrderBy(m => m.lp))
            {
                if (m.isgroup != 1)
                {
                    if (randFirstColumnBase)
                    {
                        if (m.value1 > 0)
                        {
                            bvalue = m.value1 ?? baseValue;
                        }
                    }
                    m.value1 = null;
                    m.value2 = null;
                    m.value3 = null;
                    m.value4 = null;
                    m.value5 = null;
                    m.value6 = null;

                    m.value7 = null;
                    m.value8 = null;
                    m.value9 = null;
                    m.value10 = null;

                    m.value7 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                }
            }
        }


        /// <summary>
        /// Like Rand1PhaseL1N, but value4 is the single filled column; the shared phase advances
        /// the same way.
        /// </summary>
        public static void Rand1PhaseL1PE(ObservableCollection<m_values> mValues, double baseValue = 100,
            double deviationValue = 10, int valueDecimals = 0, bool randFirstColumnBase = false)
        {
            double bvalue = baseValue;
            phase = (phase % 3) + 1;
            foreach (var m in mValues.OrderBy(m => m.lp))
            {
                if (m.isgroup != 1)
                {
                    if (randFirstColumnBase)
                    {
                        if (m.value1 > 0)
                        {
                            bvalue = m.value1 ?? baseValue;
                        }
                    }
                    m.value1 = null;
                    m.value2 = null;
                    m.value3 = null;
                    m.value4 = null;
                    m.value5 = null;
                    m.value6 = null;

                    m.value7 = null;
                    m.value8 = null;
                    m.value9 = null;
                    m.value10 = null;

                    m.value4 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                }
            }
        }


        /// <summary>
        /// Fills value1, value4 and value5 and clears value2, value3 and value6. Rows of type_id 3
        /// or 16 also get value7, value8 and value10 with value9 cleared, while other types keep
        /// value7 to value10. The phase counter is not touched.
        /// </summary>
        public static void Rand2Phase(ObservableCollection<m_values> mValues, double baseValue = 100, 
            double deviationValue = 10, int valueDecimals = 0, bool shifted = false, bool randFirstColumnBase = false)
        {
            double bvalue = baseValue;
            foreach (var m in mValues.OrderBy(m => m.lp))
            {
                if(m.isgroup != 1)
                {
                    if (randFirstColumnBase)
                    {
                        if (m.value1 > 0)
                        {
                            bvalue = m.value1 ?? baseValue;
                        }
                    }
                    m.value1 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value2 = null;
                    m.value3 = null;
                    m.value4 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value5 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value6 = null;

                    if (m?.type_id != 3 && m?.type_id != 16)
                    {
                        continue;
                    }

                    m.value7 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value8 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value9 = null;
                    m.value10 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                }
            }
        }


        /// <summary>
        /// Fills value1 to value6 as Rand3Phase does, but rows of type_id 3 or 16 have value7 to
        /// value10 cleared instead of filled.
        /// </summary>
        public static void Rand3PhaseNoN(ObservableCollection<m_values> mValues, double baseValue = 100, 
            double deviationValue = 10, int valueDecimals = 0, bool randFirstColumnBase = false)
        {
            double bvalue = baseValue;
            foreach (var m in mValues.OrderBy(m => m.lp))
            {
                if (m.isgroup != 1)
                {
                    if (randFirstColumnBase)
                    {
                        if (m.value1 > 0)
                        {
                            bvalue = m.value1 ?? baseValue;
                        }
                    }
                    m.value1 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value2 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value3 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value4 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value5 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);
                    m.value6 = MathValueHelper.GetRandValue(bvalue, deviationValue, valueDecimals);

                    // Other types keep their value7 to value10 unchanged.
                    if (m?.type_id != 3 && m?.type_id != 16)
                    {
                        continue;
                    }

                    m.value7 = null;
                    m.value8 = null;
                    m.value9 = null;
                    m.value10 = null;
                }
            }
        }
    }
}
