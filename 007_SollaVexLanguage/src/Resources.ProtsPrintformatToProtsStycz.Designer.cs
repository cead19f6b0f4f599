namespace SollaVex.Language {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string string_prots_printformat_classic {
            get {
                return ResourceManager.GetString("string_prots_printformat_classic", resourceCulture);
            }
        }
        
        public static string string_prots_printformat_extended {
            get {
                return ResourceManager.GetString("string_prots_printformat_extended", resourceCulture);
            }
        }
        
        public static string string_prots_printformat_resultonly {
            get {
                return ResourceManager.GetString("string_prots_printformat_resultonly", resourceCulture);
            }
        }
        
        public static string string_prots_pv_angle_header {
            get {
                return ResourceManager.GetString("string_prots_pv_angle_header", resourceCulture);
            }
        }
        
        public static string string_prots_pv_angle_legend {
            get {
                return ResourceManager.GetString("string_prots_pv_angle_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pv_azymut_header {
            get {
                return ResourceManager.GetString("string_prots_pv_azymut_header", resourceCulture);
            }
        }
        
        public static string string_prots_pv_azymut_legend {
            get {
                return ResourceManager.GetString("string_prots_pv_azymut_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pv_ip_legend {
            get {
                return ResourceManager.GetString("string_prots_pv_ip_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pv_isc_legend {
            get {
                return ResourceManager.GetString("string_prots_pv_isc_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pv_riso_legend {
            get {
                return ResourceManager.GetString("string_prots_pv_riso_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pv_rpe_legend {
            get {
                return ResourceManager.GetString("string_prots_pv_rpe_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pv_to_legend {
            get {
                return ResourceManager.GetString("string_prots_pv_to_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pv_tpv_legend {
            get {
                return ResourceManager.GetString("string_prots_pv_tpv_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pv_uoc_legend {
            get {
                return ResourceManager.GetString("string_prots_pv_uoc_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_circuit_header {
            get {
                return ResourceManager.GetString("string_prots_rcd_circuit_header", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_id_legend {
            get {
                return ResourceManager.GetString("string_prots_rcd_id_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_identyfication_header {
            get {
                return ResourceManager.GetString("string_prots_rcd_identyfication_header", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_identyfication_legend {
            get {
                return ResourceManager.GetString("string_prots_rcd_identyfication_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_idn_legend {
            get {
                return ResourceManager.GetString("string_prots_rcd_idn_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_meas_current {
            get {
                return ResourceManager.GetString("string_prots_rcd_meas_current", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_meas_time {
            get {
                return ResourceManager.GetString("string_prots_rcd_meas_time", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_result_legend {
            get {
                return ResourceManager.GetString("string_prots_rcd_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_td_legend {
            get {
                return ResourceManager.GetString("string_prots_rcd_td_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_testbtn_header {
            get {
                return ResourceManager.GetString("string_prots_rcd_testbtn_header", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_testbtn_legend {
            get {
                return ResourceManager.GetString("string_prots_rcd_testbtn_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_testbtn_unit {
            get {
                return ResourceManager.GetString("string_prots_rcd_testbtn_unit", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_type_header {
            get {
                return ResourceManager.GetString("string_prots_rcd_type_header", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_type_legend {
            get {
                return ResourceManager.GetString("string_prots_rcd_type_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_ud_header {
            get {
                return ResourceManager.GetString("string_prots_rcd_ud_header", resourceCulture);
            }
        }
        
        public static string string_prots_rcd_ud_legend {
            get {
                return ResourceManager.GetString("string_prots_rcd_ud_legend", resourceCulture);
            }
        }
        
        public static string string_prots_replace {
            get {
                return ResourceManager.GetString("string_prots_replace", resourceCulture);
            }
        }
        
        public static string string_prots_results {
            get {
                return ResourceManager.GetString("string_prots_results", resourceCulture);
            }
        }
        
        public static string string_prots_ripodlog_result_legend {
            get {
                return ResourceManager.GetString("string_prots_ripodlog_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_ripodlog_rwmax_header {
            get {
                return ResourceManager.GetString("string_prots_ripodlog_rwmax_header", resourceCulture);
            }
        }
        
        public static string string_prots_ripodlog_rwmin_header {
            get {
                return ResourceManager.GetString("string_prots_ripodlog_rwmin_header", resourceCulture);
            }
        }
        
        public static string string_prots_ripodlog_rz_header {
            get {
                return ResourceManager.GetString("string_prots_ripodlog_rz_header", resourceCulture);
            }
        }
        
        public static string string_prots_ripodlog_t_header {
            get {
                return ResourceManager.GetString("string_prots_ripodlog_t_header", resourceCulture);
            }
        }
        
        public static string string_prots_ripodlog_w_header {
            get {
                return ResourceManager.GetString("string_prots_ripodlog_w_header", resourceCulture);
            }
        }
        
        public static string string_prots_rizwarte_r60_r15_legend {
            get {
                return ResourceManager.GetString("string_prots_rizwarte_r60_r15_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rizwarte_result_legend {
            get {
                return ResourceManager.GetString("string_prots_rizwarte_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rizwarte_rw_legend {
            get {
                return ResourceManager.GetString("string_prots_rizwarte_rw_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rizwarte_rz_legend {
            get {
                return ResourceManager.GetString("string_prots_rizwarte_rz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rlo_rw_legend {
            get {
                return ResourceManager.GetString("string_prots_rlo_rw_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rlo_rz_legend {
            get {
                return ResourceManager.GetString("string_prots_rlo_rz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_ro_circuit_header {
            get {
                return ResourceManager.GetString("string_prots_ro_circuit_header", resourceCulture);
            }
        }
        
        public static string string_prots_ro_result_legend {
            get {
                return ResourceManager.GetString("string_prots_ro_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_ro_ro_legend {
            get {
                return ResourceManager.GetString("string_prots_ro_ro_legend", resourceCulture);
            }
        }
        
        public static string string_prots_ro_row_legend {
            get {
                return ResourceManager.GetString("string_prots_ro_row_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rwezy_circuit {
            get {
                return ResourceManager.GetString("string_prots_rwezy_circuit", resourceCulture);
            }
        }
        
        public static string string_prots_rwezy_insp_header {
            get {
                return ResourceManager.GetString("string_prots_rwezy_insp_header", resourceCulture);
            }
        }
        
        public static string string_prots_rwezy_insp_legend {
            get {
                return ResourceManager.GetString("string_prots_rwezy_insp_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rwezy_rd_legend {
            get {
                return ResourceManager.GetString("string_prots_rwezy_rd_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rwezy_result_legend {
            get {
                return ResourceManager.GetString("string_prots_rwezy_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_rwezy_rz_legend {
            get {
                return ResourceManager.GetString("string_prots_rwezy_rz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_select_nextdate {
            get {
                return ResourceManager.GetString("string_prots_select_nextdate", resourceCulture);
            }
        }
        
        public static string string_prots_settings {
            get {
                return ResourceManager.GetString("string_prots_settings", resourceCulture);
            }
        }
        
        public static string string_prots_sntrri_isolation {
            get {
                return ResourceManager.GetString("string_prots_sntrri_isolation", resourceCulture);
            }
        }
        
        public static string string_prots_sntrri_r15_legend {
            get {
                return ResourceManager.GetString("string_prots_sntrri_r15_legend", resourceCulture);
            }
        }
        
        public static string string_prots_sntrri_r60_legend {
            get {
                return ResourceManager.GetString("string_prots_sntrri_r60_legend", resourceCulture);
            }
        }
        
        public static string string_prots_sntrri_r60_r15_legend {
            get {
                return ResourceManager.GetString("string_prots_sntrri_r60_r15_legend", resourceCulture);
            }
        }
        
        public static string string_prots_sntrri_r60_r15w_legend {
            get {
                return ResourceManager.GetString("string_prots_sntrri_r60_r15w_legend", resourceCulture);
            }
        }
        
        public static string string_prots_sntrri_result_legend {
            get {
                return ResourceManager.GetString("string_prots_sntrri_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_sntrri_to_legend {
            get {
                return ResourceManager.GetString("string_prots_sntrri_to_legend", resourceCulture);
            }
        }
        
        public static string string_prots_sntrru_pos_header {
            get {
                return ResourceManager.GetString("string_prots_sntrru_pos_header", resourceCulture);
            }
        }
        
        public static string string_prots_sntrru_pos_legend {
            get {
                return ResourceManager.GetString("string_prots_sntrru_pos_legend", resourceCulture);
            }
        }
        
        public static string string_prots_sntrru_r_legend {
            get {
                return ResourceManager.GetString("string_prots_sntrru_r_legend", resourceCulture);
            }
        }
        
        public static string string_prots_sntrru_t_legend {
            get {
                return ResourceManager.GetString("string_prots_sntrru_t_legend", resourceCulture);
            }
        }
        
        public static string string_prots_snu_circuit_header {
            get {
                return ResourceManager.GetString("string_prots_snu_circuit_header", resourceCulture);
            }
        }
        
        public static string string_prots_snu_ip_legend {
            get {
                return ResourceManager.GetString("string_prots_snu_ip_legend", resourceCulture);
            }
        }
        
        public static string string_prots_snu_izw_legend {
            get {
                return ResourceManager.GetString("string_prots_snu_izw_legend", resourceCulture);
            }
        }
        
        public static string string_prots_snu_method_header {
            get {
                return ResourceManager.GetString("string_prots_snu_method_header", resourceCulture);
            }
        }
        
        public static string string_prots_snu_method_items {
            get {
                return ResourceManager.GetString("string_prots_snu_method_items", resourceCulture);
            }
        }
        
        public static string string_prots_snu_method_legend {
            get {
                return ResourceManager.GetString("string_prots_snu_method_legend", resourceCulture);
            }
        }
        
        public static string string_prots_snu_result_legend {
            get {
                return ResourceManager.GetString("string_prots_snu_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_snu_ud_legend {
            get {
                return ResourceManager.GetString("string_prots_snu_ud_legend", resourceCulture);
            }
        }
        
        public static string string_prots_snu_uz_legend {
            get {
                return ResourceManager.GetString("string_prots_snu_uz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_circuit {
            get {
                return ResourceManager.GetString("string_prots_spaw_circuit", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_measured_value_header {
            get {
                return ResourceManager.GetString("string_prots_spaw_measured_value_header", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_ogl_header {
            get {
                return ResourceManager.GetString("string_prots_spaw_ogl_header", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_ogl_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_ogl_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_otheriso_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_otheriso_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_pecont_header {
            get {
                return ResourceManager.GetString("string_prots_spaw_pecont_header", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_pecont_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_pecont_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_ra1a2_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_ra1a2_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_ra1obudowa_header {
            get {
                return ResourceManager.GetString("string_prots_spaw_ra1obudowa_header", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_ra1obudowa_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_ra1obudowa_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_ra2obudowa_header {
            get {
                return ResourceManager.GetString("string_prots_spaw_ra2obudowa_header", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_ra2obudowa_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_ra2obudowa_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_required_value_header {
            get {
                return ResourceManager.GetString("string_prots_spaw_required_value_header", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_spawobud_header {
            get {
                return ResourceManager.GetString("string_prots_spaw_spawobud_header", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_spawobud_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_spawobud_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_spawster_header {
            get {
                return ResourceManager.GetString("string_prots_spaw_spawster_header", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_spawster_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_spawster_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_sterobud_header {
            get {
                return ResourceManager.GetString("string_prots_spaw_sterobud_header", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_sterobud_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_sterobud_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_trafo_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_trafo_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_uoauto_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_uoauto_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_uow_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_uow_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_uoz_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_uoz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_wejspaw_header {
            get {
                return ResourceManager.GetString("string_prots_spaw_wejspaw_header", resourceCulture);
            }
        }
        
        public static string string_prots_spaw_wejspaw_legend {
            get {
                return ResourceManager.GetString("string_prots_spaw_wejspaw_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spd_circuit {
            get {
                return ResourceManager.GetString("string_prots_spd_circuit", resourceCulture);
            }
        }
        
        public static string string_prots_spd_circuit_legend {
            get {
                return ResourceManager.GetString("string_prots_spd_circuit_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spd_result_legend {
            get {
                return ResourceManager.GetString("string_prots_spd_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spd_uac_legend {
            get {
                return ResourceManager.GetString("string_prots_spd_uac_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spd_udc_legend {
            get {
                return ResourceManager.GetString("string_prots_spd_udc_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_cont_header {
            get {
                return ResourceManager.GetString("string_prots_spr_cont_header", resourceCulture);
            }
        }
        
        public static string string_prots_spr_cont_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_cont_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_idn_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_idn_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_iso_group {
            get {
                return ResourceManager.GetString("string_prots_spr_iso_group", resourceCulture);
            }
        }
        
        public static string string_prots_spr_iso_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_iso_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_itd_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_itd_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_polarity_header {
            get {
                return ResourceManager.GetString("string_prots_spr_polarity_header", resourceCulture);
            }
        }
        
        public static string string_prots_spr_polarity_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_polarity_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_rcd_test_header {
            get {
                return ResourceManager.GetString("string_prots_spr_rcd_test_header", resourceCulture);
            }
        }
        
        public static string string_prots_spr_rcd_test_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_rcd_test_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_wire_arrangemen_header {
            get {
                return ResourceManager.GetString("string_prots_spr_wire_arrangemen_header", resourceCulture);
            }
        }
        
        public static string string_prots_spr_wire_arrangemen_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_wire_arrangemen_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_wire_group_name {
            get {
                return ResourceManager.GetString("string_prots_spr_wire_group_name", resourceCulture);
            }
        }
        
        public static string string_prots_spr_wire_s_header {
            get {
                return ResourceManager.GetString("string_prots_spr_wire_s_header", resourceCulture);
            }
        }
        
        public static string string_prots_spr_wire_s_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_wire_s_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_wire_spe_header {
            get {
                return ResourceManager.GetString("string_prots_spr_wire_spe_header", resourceCulture);
            }
        }
        
        public static string string_prots_spr_wire_spe_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_wire_spe_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_y_n_items {
            get {
                return ResourceManager.GetString("string_prots_spr_y_n_items", resourceCulture);
            }
        }
        
        public static string string_prots_spr_y_n_unit {
            get {
                return ResourceManager.GetString("string_prots_spr_y_n_unit", resourceCulture);
            }
        }
        
        public static string string_prots_spr_zab_group_name {
            get {
                return ResourceManager.GetString("string_prots_spr_zab_group_name", resourceCulture);
            }
        }
        
        public static string string_prots_spr_zab_i_header {
            get {
                return ResourceManager.GetString("string_prots_spr_zab_i_header", resourceCulture);
            }
        }
        
        public static string string_prots_spr_zab_i_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_zab_i_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_zab_iz_header {
            get {
                return ResourceManager.GetString("string_prots_spr_zab_iz_header", resourceCulture);
            }
        }
        
        public static string string_prots_spr_zab_iz_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_zab_iz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_zab_type_header {
            get {
                return ResourceManager.GetString("string_prots_spr_zab_type_header", resourceCulture);
            }
        }
        
        public static string string_prots_spr_zab_type_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_zab_type_legend", resourceCulture);
            }
        }
        
        public static string string_prots_spr_zs_legend {
            get {
                return ResourceManager.GetString("string_prots_spr_zs_legend", resourceCulture);
            }
        }
        
        public static string string_prots_status {
            get {
                return ResourceManager.GetString("string_prots_status", resourceCulture);
            }
        }
        
        public static string string_prots_struct_aku {
            get {
                return ResourceManager.GetString("string_prots_struct_aku", resourceCulture);
            }
        }
        
        public static string string_prots_struct_bkr {
            get {
                return ResourceManager.GetString("string_prots_struct_bkr", resourceCulture);
            }
        }
        
        public static string string_prots_struct_building {
            get {
                return ResourceManager.GetString("string_prots_struct_building", resourceCulture);
            }
        }
        
        public static string string_prots_struct_condition {
            get {
                return ResourceManager.GetString("string_prots_struct_condition", resourceCulture);
            }
        }
        
        public static string string_prots_struct_devices {
            get {
                return ResourceManager.GetString("string_prots_struct_devices", resourceCulture);
            }
        }
        
        public static string string_prots_struct_doc {
            get {
                return ResourceManager.GetString("string_prots_struct_doc", resourceCulture);
            }
        }
        
        public static string string_prots_struct_exists {
            get {
                return ResourceManager.GetString("string_prots_struct_exists", resourceCulture);
            }
        }
        
        public static string string_prots_struct_flat {
            get {
                return ResourceManager.GetString("string_prots_struct_flat", resourceCulture);
            }
        }
        
        public static string string_prots_struct_floor {
            get {
                return ResourceManager.GetString("string_prots_struct_floor", resourceCulture);
            }
        }
        
        public static string string_prots_struct_ground {
            get {
                return ResourceManager.GetString("string_prots_struct_ground", resourceCulture);
            }
        }
        
        public static string string_prots_struct_insp {
            get {
                return ResourceManager.GetString("string_prots_struct_insp", resourceCulture);
            }
        }
        
        public static string string_prots_struct_isolation {
            get {
                return ResourceManager.GetString("string_prots_struct_isolation", resourceCulture);
            }
        }
        
        public static string string_prots_struct_jpg {
            get {
                return ResourceManager.GetString("string_prots_struct_jpg", resourceCulture);
            }
        }
        
        public static string string_prots_struct_kable {
            get {
                return ResourceManager.GetString("string_prots_struct_kable", resourceCulture);
            }
        }
        
        public static string string_prots_struct_kable_felv {
            get {
                return ResourceManager.GetString("string_prots_struct_kable_felv", resourceCulture);
            }
        }
        
        public static string string_prots_struct_lan {
            get {
                return ResourceManager.GetString("string_prots_struct_lan", resourceCulture);
            }
        }
        
        public static string string_prots_struct_moreobjects {
            get {
                return ResourceManager.GetString("string_prots_struct_moreobjects", resourceCulture);
            }
        }
        
        public static string string_prots_struct_object {
            get {
                return ResourceManager.GetString("string_prots_struct_object", resourceCulture);
            }
        }
        
        public static string string_prots_struct_odbrcd {
            get {
                return ResourceManager.GetString("string_prots_struct_odbrcd", resourceCulture);
            }
        }
        
        public static string string_prots_struct_odgr {
            get {
                return ResourceManager.GetString("string_prots_struct_odgr", resourceCulture);
            }
        }
        
        public static string string_prots_struct_osw {
            get {
                return ResourceManager.GetString("string_prots_struct_osw", resourceCulture);
            }
        }
        
        public static string string_prots_struct_oswl {
            get {
                return ResourceManager.GetString("string_prots_struct_oswl", resourceCulture);
            }
        }
        
        public static string string_prots_struct_oswt {
            get {
                return ResourceManager.GetString("string_prots_struct_oswt", resourceCulture);
            }
        }
        
        public static string string_prots_struct_pat {
            get {
                return ResourceManager.GetString("string_prots_struct_pat", resourceCulture);
            }
        }
        
        public static string string_prots_struct_pnk {
            get {
                return ResourceManager.GetString("string_prots_struct_pnk", resourceCulture);
            }
        }
        
        public static string string_prots_struct_pochr {
            get {
                return ResourceManager.GetString("string_prots_struct_pochr", resourceCulture);
            }
        }
        
        public static string string_prots_struct_ppe {
            get {
                return ResourceManager.GetString("string_prots_struct_ppe", resourceCulture);
            }
        }
        
        public static string string_prots_struct_pv {
            get {
                return ResourceManager.GetString("string_prots_struct_pv", resourceCulture);
            }
        }
        
        public static string string_prots_struct_rcd {
            get {
                return ResourceManager.GetString("string_prots_struct_rcd", resourceCulture);
            }
        }
        
        public static string string_prots_struct_ripodlog {
            get {
                return ResourceManager.GetString("string_prots_struct_ripodlog", resourceCulture);
            }
        }
        
        public static string string_prots_struct_ritnc {
            get {
                return ResourceManager.GetString("string_prots_struct_ritnc", resourceCulture);
            }
        }
        
        public static string string_prots_struct_ritns {
            get {
                return ResourceManager.GetString("string_prots_struct_ritns", resourceCulture);
            }
        }
        
        public static string string_prots_struct_riurz {
            get {
                return ResourceManager.GetString("string_prots_struct_riurz", resourceCulture);
            }
        }
        
        public static string string_prots_struct_rizwarte {
            get {
                return ResourceManager.GetString("string_prots_struct_rizwarte", resourceCulture);
            }
        }
        
        public static string string_prots_struct_rlo {
            get {
                return ResourceManager.GetString("string_prots_struct_rlo", resourceCulture);
            }
        }
        
        public static string string_prots_struct_ro {
            get {
                return ResourceManager.GetString("string_prots_struct_ro", resourceCulture);
            }
        }
        
        public static string string_prots_struct_room {
            get {
                return ResourceManager.GetString("string_prots_struct_room", resourceCulture);
            }
        }
        
        public static string string_prots_struct_rwezy {
            get {
                return ResourceManager.GetString("string_prots_struct_rwezy", resourceCulture);
            }
        }
        
        public static string string_prots_struct_sntrri {
            get {
                return ResourceManager.GetString("string_prots_struct_sntrri", resourceCulture);
            }
        }
        
        public static string string_prots_struct_sntrru {
            get {
                return ResourceManager.GetString("string_prots_struct_sntrru", resourceCulture);
            }
        }
        
        public static string string_prots_struct_snuk {
            get {
                return ResourceManager.GetString("string_prots_struct_snuk", resourceCulture);
            }
        }
        
        public static string string_prots_struct_snur {
            get {
                return ResourceManager.GetString("string_prots_struct_snur", resourceCulture);
            }
        }
        
        public static string string_prots_struct_spaw {
            get {
                return ResourceManager.GetString("string_prots_struct_spaw", resourceCulture);
            }
        }
        
        public static string string_prots_struct_spd {
            get {
                return ResourceManager.GetString("string_prots_struct_spd", resourceCulture);
            }
        }
        
        public static string string_prots_struct_spr {
            get {
                return ResourceManager.GetString("string_prots_struct_spr", resourceCulture);
            }
        }
        
        public static string string_prots_struct_stycz {
            get {
                return ResourceManager.GetString("string_prots_struct_stycz", resourceCulture);
            }
        }
        
        public static string string_prots_struct_swz {
            get {
                return ResourceManager.GetString("string_prots_struct_swz", resourceCulture);
            }
        }
        
        public static string string_prots_struct_swzl {
            get {
                return ResourceManager.GetString("string_prots_struct_swzl", resourceCulture);
            }
        }
        
        public static string string_prots_struct_tools {
            get {
                return ResourceManager.GetString("string_prots_struct_tools", resourceCulture);
            }
        }
        
        public static string string_prots_struct_trafo {
            get {
                return ResourceManager.GetString("string_prots_struct_trafo", resourceCulture);
            }
        }
        
        public static string string_prots_struct_trafo_test {
            get {
                return ResourceManager.GetString("string_prots_struct_trafo_test", resourceCulture);
            }
        }
        
        public static string string_prots_struct_tree_name_header {
            get {
                return ResourceManager.GetString("string_prots_struct_tree_name_header", resourceCulture);
            }
        }
        
        public static string string_prots_struct_tree_pagebreaks_header {
            get {
                return ResourceManager.GetString("string_prots_struct_tree_pagebreaks_header", resourceCulture);
            }
        }
        
        public static string string_prots_struct_tree_pagebreaks_tip {
            get {
                return ResourceManager.GetString("string_prots_struct_tree_pagebreaks_tip", resourceCulture);
            }
        }
        
        public static string string_prots_struct_tree_printintoc_header {
            get {
                return ResourceManager.GetString("string_prots_struct_tree_printintoc_header", resourceCulture);
            }
        }
        
        public static string string_prots_struct_tree_printintoc_tip {
            get {
                return ResourceManager.GetString("string_prots_struct_tree_printintoc_tip", resourceCulture);
            }
        }
        
        public static string string_prots_struct_tree_printtitle_header {
            get {
                return ResourceManager.GetString("string_prots_struct_tree_printtitle_header", resourceCulture);
            }
        }
        
        public static string string_prots_struct_tree_printtitle_tip {
            get {
                return ResourceManager.GetString("string_prots_struct_tree_printtitle_tip", resourceCulture);
            }
        }
        
        public static string string_prots_struct_trri {
            get {
                return ResourceManager.GetString("string_prots_struct_trri", resourceCulture);
            }
        }
        
        public static string string_prots_struct_uziom {
            get {
                return ResourceManager.GetString("string_prots_struct_uziom", resourceCulture);
            }
        }
        
        public static string string_prots_struct_wyl {
            get {
                return ResourceManager.GetString("string_prots_struct_wyl", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_in_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_in_legend", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_rc_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_rc_legend", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_result_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_rskl1_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_rskl1_legend", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_rskl2_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_rskl2_legend", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_rskl3_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_rskl3_legend", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_rssl1l2_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_rssl1l2_legend", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_rssl2l3_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_rssl2l3_legend", resourceCulture);
            }
        }
    }
}
