namespace SollaVex.Language {
    public partial class Resources {
        
        public static string string_wizard_initialverification_2 {
            get {
                return ResourceManager.GetString("string_wizard_initialverification_2", resourceCulture);
            }
        }
        
        public static string string_wizard_initialverification_3 {
            get {
                return ResourceManager.GetString("string_wizard_initialverification_3", resourceCulture);
            }
        }
        
        public static string string_wizard_initialverification_4 {
            get {
                return ResourceManager.GetString("string_wizard_initialverification_4", resourceCulture);
            }
        }
        
        public static string string_wizard_initialverification_5 {
            get {
                return ResourceManager.GetString("string_wizard_initialverification_5", resourceCulture);
            }
        }
        
        public static string string_wizard_inspstandard_1 {
            get {
                return ResourceManager.GetString("string_wizard_inspstandard_1", resourceCulture);
            }
        }
        
        public static string string_wizard_inspstandard_2 {
            get {
                return ResourceManager.GetString("string_wizard_inspstandard_2", resourceCulture);
            }
        }
        
        public static string string_wizard_inspstandard_3 {
            get {
                return ResourceManager.GetString("string_wizard_inspstandard_3", resourceCulture);
            }
        }
        
        public static string string_wizard_inspstandard_4 {
            get {
                return ResourceManager.GetString("string_wizard_inspstandard_4", resourceCulture);
            }
        }
        
        public static string string_wizard_inspstandard_5 {
            get {
                return ResourceManager.GetString("string_wizard_inspstandard_5", resourceCulture);
            }
        }
        
        public static string string_wizard_inspstandard_6 {
            get {
                return ResourceManager.GetString("string_wizard_inspstandard_6", resourceCulture);
            }
        }
        
        public static string string_wizard_inspstandard_7 {
            get {
                return ResourceManager.GetString("string_wizard_inspstandard_7", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_01 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_01", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_02 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_02", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_03 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_03", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_04 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_04", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_05 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_05", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_06 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_06", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_07 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_07", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_11 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_11", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_12 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_12", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_13 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_13", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_14 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_14", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_21 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_21", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_22 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_22", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_23 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_23", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_24 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_24", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_25 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_25", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_26 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_26", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_31 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_31", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_32 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_32", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_33 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_33", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_34 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_34", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_35 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_35", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_36 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_36", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_37 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_37", resourceCulture);
            }
        }
        
        public static string string_wizard_insptest_38 {
            get {
                return ResourceManager.GetString("string_wizard_insptest_38", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_01 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_01", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_02 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_02", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_03 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_03", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_04 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_04", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_05 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_05", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_06 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_06", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_07 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_07", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_08 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_08", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_09 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_09", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_10 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_10", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_11 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_11", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_12 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_12", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_13 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_13", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_14 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_14", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_15 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_15", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_16 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_16", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_17 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_17", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_18 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_18", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_19 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_19", resourceCulture);
            }
        }
        
        public static string string_wizard_insuflator_20 {
            get {
                return ResourceManager.GetString("string_wizard_insuflator_20", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_przedluzacz_01 {
            get {
                return ResourceManager.GetString("string_wizard_pat_przedluzacz_01", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_przedluzacz_02 {
            get {
                return ResourceManager.GetString("string_wizard_pat_przedluzacz_02", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_przedluzacz_03 {
            get {
                return ResourceManager.GetString("string_wizard_pat_przedluzacz_03", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_przedluzacz_04 {
            get {
                return ResourceManager.GetString("string_wizard_pat_przedluzacz_04", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_przedluzacz_05 {
            get {
                return ResourceManager.GetString("string_wizard_pat_przedluzacz_05", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_01 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_01", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_02 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_02", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_03 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_03", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_04 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_04", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_05 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_05", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_06 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_06", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_07 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_07", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_08 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_08", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_09 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_09", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_10 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_10", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_11 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_11", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_12 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_12", resourceCulture);
            }
        }
        
        public static string string_wizard_pat_spaw_13 {
            get {
                return ResourceManager.GetString("string_wizard_pat_spaw_13", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_i_01 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_i_01", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_i_02 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_i_02", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_i_03 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_i_03", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_i_04 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_i_04", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_i_05 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_i_05", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_i_06 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_i_06", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_ii_01 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_ii_01", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_ii_02 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_ii_02", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_ii_03 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_ii_03", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_ii_04 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_ii_04", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_ii_05 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_ii_05", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_ii_06 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_ii_06", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_iii_01 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_iii_01", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_iii_02 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_iii_02", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_iii_03 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_iii_03", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_iii_04 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_iii_04", resourceCulture);
            }
        }
        
        public static string string_wizard_patclass_iii_05 {
            get {
                return ResourceManager.GetString("string_wizard_patclass_iii_05", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_01 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_01", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_02 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_02", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_03 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_03", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_04 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_04", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_05 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_05", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_06 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_06", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_07 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_07", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_08 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_08", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_09 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_09", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_10 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_10", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_11 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_11", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_12 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_12", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_13 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_13", resourceCulture);
            }
        }
        
        public static string string_wizard_patendoskop_14 {
            get {
                return ResourceManager.GetString("string_wizard_patendoskop_14", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0701_01 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0701_01", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0701_02 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0701_02", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0701_03 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0701_03", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0701_04 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0701_04", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0701_05 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0701_05", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0701_06 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0701_06", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0701_07 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0701_07", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0701_08 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0701_08", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0701_09 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0701_09", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0751_01 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0751_01", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0751_02 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0751_02", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0751_03 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0751_03", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0751_04 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0751_04", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0751_05 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0751_05", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0751_06 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0751_06", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0751_07 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0751_07", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0751_08 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0751_08", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0751_09 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0751_09", resourceCulture);
            }
        }
        
        public static string string_wizard_patvde0751_10 {
            get {
                return ResourceManager.GetString("string_wizard_patvde0751_10", resourceCulture);
            }
        }
        
        public static string string_wizard_rcd_fulltest {
            get {
                return ResourceManager.GetString("string_wizard_rcd_fulltest", resourceCulture);
            }
        }
        
        public static string string_wizard_silnik_01 {
            get {
                return ResourceManager.GetString("string_wizard_silnik_01", resourceCulture);
            }
        }
        
        public static string string_wizard_silnik_02 {
            get {
                return ResourceManager.GetString("string_wizard_silnik_02", resourceCulture);
            }
        }
        
        public static string string_wizard_silnik_03 {
            get {
                return ResourceManager.GetString("string_wizard_silnik_03", resourceCulture);
            }
        }
        
        public static string string_wizard_silnik_04 {
            get {
                return ResourceManager.GetString("string_wizard_silnik_04", resourceCulture);
            }
        }
        
        public static string string_wizard_silnik_05 {
            get {
                return ResourceManager.GetString("string_wizard_silnik_05", resourceCulture);
            }
        }
        
        public static string string_wizard_silnik_06 {
            get {
                return ResourceManager.GetString("string_wizard_silnik_06", resourceCulture);
            }
        }
        
        public static string string_wizard_silnik_07 {
            get {
                return ResourceManager.GetString("string_wizard_silnik_07", resourceCulture);
            }
        }
        
        public static string string_wizard_silnik_08 {
            get {
                return ResourceManager.GetString("string_wizard_silnik_08", resourceCulture);
            }
        }
        
        public static string string_wizard_silnik_09 {
            get {
                return ResourceManager.GetString("string_wizard_silnik_09", resourceCulture);
            }
        }
        
        public static string string_wizard_sntrri_isolation_01 {
            get {
                return ResourceManager.GetString("string_wizard_sntrri_isolation_01", resourceCulture);
            }
        }
        
        public static string string_wizard_sntrri_isolation_02 {
            get {
                return ResourceManager.GetString("string_wizard_sntrri_isolation_02", resourceCulture);
            }
        }
        
        public static string string_wizard_sntrri_isolation_03 {
            get {
                return ResourceManager.GetString("string_wizard_sntrri_isolation_03", resourceCulture);
            }
        }
        
        public static string string_wizard_trri_isolation_01 {
            get {
                return ResourceManager.GetString("string_wizard_trri_isolation_01", resourceCulture);
            }
        }
        
        public static string string_wizard_trri_isolation_02 {
            get {
                return ResourceManager.GetString("string_wizard_trri_isolation_02", resourceCulture);
            }
        }
        
        public static string string_wizard_trri_isolation_03 {
            get {
                return ResourceManager.GetString("string_wizard_trri_isolation_03", resourceCulture);
            }
        }
        
        public static string string_wizard_trri_isolation_04 {
            get {
                return ResourceManager.GetString("string_wizard_trri_isolation_04", resourceCulture);
            }
        }
        
        public static string string_wizard_trri_isolation_05 {
            get {
                return ResourceManager.GetString("string_wizard_trri_isolation_05", resourceCulture);
            }
        }
        
        public static string string_wizard_trri_isolation_06 {
            get {
                return ResourceManager.GetString("string_wizard_trri_isolation_06", resourceCulture);
            }
        }
        
        public static string string_wizard_trri_isolation_07 {
            get {
                return ResourceManager.GetString("string_wizard_trri_isolation_07", resourceCulture);
            }
        }
        
        public static string string_wizard_trri_isolation_08 {
            get {
                return ResourceManager.GetString("string_wizard_trri_isolation_08", resourceCulture);
            }
        }
        
        public static string string_wizard_trri_isolation_09 {
            get {
                return ResourceManager.GetString("string_wizard_trri_isolation_09", resourceCulture);
            }
        }
        
        public static string string_wizard_trru_resistance_01 {
            get {
                return ResourceManager.GetString("string_wizard_trru_resistance_01", resourceCulture);
            }
        }
        
        public static string string_wizard_trru_resistance_02 {
            get {
                return ResourceManager.GetString("string_wizard_trru_resistance_02", resourceCulture);
            }
        }
    }
}
