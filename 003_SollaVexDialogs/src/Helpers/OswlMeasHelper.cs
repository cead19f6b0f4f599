/*
 * Builds a fixed table of measurement classes, each pairing an OswlMeasTypesType id with three
 * numeric standard values and a localized display label. GetMeasTypes is the only entry point. It
 * takes no input, keeps no state between calls and returns the entries in a fixed order: the ME
 * classes first, then the MEW classes.
 */
using SollaVex.Dialogs.Core;
using System.Collections.Generic;

namespace SollaVex.Dialogs.Helpers {
    public class OswlMeasHelper {
        /// <summary>
        /// Creates a new list on every call, so a caller that casts the result back to a List and
        /// edits it changes only its own copy. The thirteen entries are added in the order a caller
        /// will enumerate them.
        /// </summary>
        public static IEnumerable<OswlMeasType> GetMeasTypes() {
            var list = new List<OswlMeasType>();

            // Every Description is the resource prefix, one space and the enum member's name from
            // ToString, so ME1 becomes the prefix followed by " ME1". The prefix is looked up anew
            // on each call rather than cached.
            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.ME1,
                VmStandard = 2,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.7,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.ME1.ToString()}" });

            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.ME2,
                VmStandard = 1.5,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.7,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.ME2.ToString()}" });

            // ME3a, ME3b and ME3c share VmStandard 1 and UOgolnaStandard 0.4 and differ only in
            // UWzdluznaStandard, which falls 0.7, 0.6, 0.5. ME4a and ME4b repeat this pattern at
            // 0.6 and 0.5.
            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.ME3a,
                VmStandard = 1,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.7,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.ME3a.ToString()}" });

            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.ME3b,
                VmStandard = 1,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.6,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.ME3b.ToString()}" });

            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.ME3c,
                VmStandard = 1,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.5,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.ME3c.ToString()}" });

            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.ME4a,
                VmStandard = 0.75,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.6,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.ME4a.ToString()}" });

            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.ME4b,
                VmStandard = 0.75,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.5,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.ME4b.ToString()}" });

            // Within the ME group VmStandard never rises from one entry to the next, going 2, 1.5,
            // 1, 1, 1, 0.75, 0.75, 0.5, 0.3.
            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.ME5,
                VmStandard = 0.5,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.4,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.ME5.ToString()}" });

            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.ME6,
                VmStandard = 0.3,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.4,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.ME6.ToString()}" });

            // The MEW group restarts VmStandard at 2 and steps down 1.5, 1, 0.75, 0.5, with
            // UWzdluznaStandard 0.6 for its first three entries.
            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.MEW1,
                VmStandard = 2,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.6,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.MEW1.ToString()}" });

            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.MEW2,
                VmStandard = 1.5,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.6,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.MEW2.ToString()}" });

            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.MEW3,
                VmStandard = 1,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0.6,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.MEW3.ToString()}" });

            // MEW4 and MEW5 set UWzdluznaStandard to 0, unlike all other entries, which carry at
            // least 0.4.
            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.MEW4,
                VmStandard = 0.75,
                UOgolnaStandard = 0.4,
                UWzdluznaStandard = 0,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.MEW4.ToString()}" });

            // MEW5 is the only entry whose UOgolnaStandard is not 0.4.
            list.Add(new OswlMeasType {
                Id = OswlMeasTypesType.MEW5,
                VmStandard = 0.5,
                UOgolnaStandard = 0.35,
                UWzdluznaStandard = 0,
                Description = $"{Language.Resources.string_oswl_dialog_meas_class_description} {Core.OswlMeasTypesType.MEW5.ToString()}" });

            // The list is returned as IEnumerable, so callers see thirteen items, one for each
            // class added above.
            return list;
        }
    }
}
