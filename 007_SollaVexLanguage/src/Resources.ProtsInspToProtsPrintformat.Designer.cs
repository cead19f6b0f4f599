namespace SollaVex.Language {
    
    
    public partial class Resources {
        
        public static string string_prots_insp_result_legend {
            get {
                return ResourceManager.GetString("string_prots_insp_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_insp_standard {
            get {
                return ResourceManager.GetString("string_prots_insp_standard", resourceCulture);
            }
        }
        
        public static string string_prots_insp_test {
            get {
                return ResourceManager.GetString("string_prots_insp_test", resourceCulture);
            }
        }
        
        public static string string_prots_insulation_result_legend {
            get {
                return ResourceManager.GetString("string_prots_insulation_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_itneutral {
            get {
                return ResourceManager.GetString("string_prots_itneutral", resourceCulture);
            }
        }
        
        public static string string_prots_itneutral_tip {
            get {
                return ResourceManager.GetString("string_prots_itneutral_tip", resourceCulture);
            }
        }
        
        public static string string_prots_jpg_circuit {
            get {
                return ResourceManager.GetString("string_prots_jpg_circuit", resourceCulture);
            }
        }
        
        public static string string_prots_jpg_circuit_legend {
            get {
                return ResourceManager.GetString("string_prots_jpg_circuit_legend", resourceCulture);
            }
        }
        
        public static string string_prots_jpg_description_header {
            get {
                return ResourceManager.GetString("string_prots_jpg_description_header", resourceCulture);
            }
        }
        
        public static string string_prots_jpg_description_legend {
            get {
                return ResourceManager.GetString("string_prots_jpg_description_legend", resourceCulture);
            }
        }
        
        public static string string_prots_jpg_h_header {
            get {
                return ResourceManager.GetString("string_prots_jpg_h_header", resourceCulture);
            }
        }
        
        public static string string_prots_jpg_h_legend {
            get {
                return ResourceManager.GetString("string_prots_jpg_h_legend", resourceCulture);
            }
        }
        
        public static string string_prots_jpg_path_header {
            get {
                return ResourceManager.GetString("string_prots_jpg_path_header", resourceCulture);
            }
        }
        
        public static string string_prots_jpg_path_legend {
            get {
                return ResourceManager.GetString("string_prots_jpg_path_legend", resourceCulture);
            }
        }
        
        public static string string_prots_jpg_result_legend {
            get {
                return ResourceManager.GetString("string_prots_jpg_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_jpg_w_header {
            get {
                return ResourceManager.GetString("string_prots_jpg_w_header", resourceCulture);
            }
        }
        
        public static string string_prots_jpg_w_legend {
            get {
                return ResourceManager.GetString("string_prots_jpg_w_legend", resourceCulture);
            }
        }
        
        public static string string_prots_kable {
            get {
                return ResourceManager.GetString("string_prots_kable", resourceCulture);
            }
        }
        
        public static string string_prots_kable_1km_legend {
            get {
                return ResourceManager.GetString("string_prots_kable_1km_legend", resourceCulture);
            }
        }
        
        public static string string_prots_kable_address_header {
            get {
                return ResourceManager.GetString("string_prots_kable_address_header", resourceCulture);
            }
        }
        
        public static string string_prots_kable_address_legend {
            get {
                return ResourceManager.GetString("string_prots_kable_address_legend", resourceCulture);
            }
        }
        
        public static string string_prots_kable_circuit {
            get {
                return ResourceManager.GetString("string_prots_kable_circuit", resourceCulture);
            }
        }
        
        public static string string_prots_kable_cont_header {
            get {
                return ResourceManager.GetString("string_prots_kable_cont_header", resourceCulture);
            }
        }
        
        public static string string_prots_kable_cont_legend {
            get {
                return ResourceManager.GetString("string_prots_kable_cont_legend", resourceCulture);
            }
        }
        
        public static string string_prots_kable_desc_nayyj {
            get {
                return ResourceManager.GetString("string_prots_kable_desc_nayyj", resourceCulture);
            }
        }
        
        public static string string_prots_kable_desc_nhxh {
            get {
                return ResourceManager.GetString("string_prots_kable_desc_nhxh", resourceCulture);
            }
        }
        
        public static string string_prots_kable_desc_op {
            get {
                return ResourceManager.GetString("string_prots_kable_desc_op", resourceCulture);
            }
        }
        
        public static string string_prots_kable_desc_ow {
            get {
                return ResourceManager.GetString("string_prots_kable_desc_ow", resourceCulture);
            }
        }
        
        public static string string_prots_kable_desc_yakxs {
            get {
                return ResourceManager.GetString("string_prots_kable_desc_yakxs", resourceCulture);
            }
        }
        
        public static string string_prots_kable_desc_yaky {
            get {
                return ResourceManager.GetString("string_prots_kable_desc_yaky", resourceCulture);
            }
        }
        
        public static string string_prots_kable_desc_ydy {
            get {
                return ResourceManager.GetString("string_prots_kable_desc_ydy", resourceCulture);
            }
        }
        
        public static string string_prots_kable_description {
            get {
                return ResourceManager.GetString("string_prots_kable_description", resourceCulture);
            }
        }
        
        public static string string_prots_kable_dialog_desc_nay2yj {
            get {
                return ResourceManager.GetString("string_prots_kable_dialog_desc_nay2yj", resourceCulture);
            }
        }
        
        public static string string_prots_kable_isolation_description {
            get {
                return ResourceManager.GetString("string_prots_kable_isolation_description", resourceCulture);
            }
        }
        
        public static string string_prots_kable_isotype_header {
            get {
                return ResourceManager.GetString("string_prots_kable_isotype_header", resourceCulture);
            }
        }
        
        public static string string_prots_kable_isotype_legend {
            get {
                return ResourceManager.GetString("string_prots_kable_isotype_legend", resourceCulture);
            }
        }
        
        public static string string_prots_kable_istype_items {
            get {
                return ResourceManager.GetString("string_prots_kable_istype_items", resourceCulture);
            }
        }
        
        public static string string_prots_kable_l_header {
            get {
                return ResourceManager.GetString("string_prots_kable_l_header", resourceCulture);
            }
        }
        
        public static string string_prots_kable_l_legend {
            get {
                return ResourceManager.GetString("string_prots_kable_l_legend", resourceCulture);
            }
        }
        
        public static string string_prots_kable_meas_cont {
            get {
                return ResourceManager.GetString("string_prots_kable_meas_cont", resourceCulture);
            }
        }
        
        public static string string_prots_kable_meas_description {
            get {
                return ResourceManager.GetString("string_prots_kable_meas_description", resourceCulture);
            }
        }
        
        public static string string_prots_kable_meas_results {
            get {
                return ResourceManager.GetString("string_prots_kable_meas_results", resourceCulture);
            }
        }
        
        public static string string_prots_kable_meas_value {
            get {
                return ResourceManager.GetString("string_prots_kable_meas_value", resourceCulture);
            }
        }
        
        public static string string_prots_kable_rw_legend {
            get {
                return ResourceManager.GetString("string_prots_kable_rw_legend", resourceCulture);
            }
        }
        
        public static string string_prots_kable_rz_legend {
            get {
                return ResourceManager.GetString("string_prots_kable_rz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_kable_s_header {
            get {
                return ResourceManager.GetString("string_prots_kable_s_header", resourceCulture);
            }
        }
        
        public static string string_prots_kable_s_legend {
            get {
                return ResourceManager.GetString("string_prots_kable_s_legend", resourceCulture);
            }
        }
        
        public static string string_prots_kable_type_description {
            get {
                return ResourceManager.GetString("string_prots_kable_type_description", resourceCulture);
            }
        }
        
        public static string string_prots_kable_wire_circuted {
            get {
                return ResourceManager.GetString("string_prots_kable_wire_circuted", resourceCulture);
            }
        }
        
        public static string string_prots_kable_wire_circuted_erthed {
            get {
                return ResourceManager.GetString("string_prots_kable_wire_circuted_erthed", resourceCulture);
            }
        }
        
        public static string string_prots_kable_wire_length {
            get {
                return ResourceManager.GetString("string_prots_kable_wire_length", resourceCulture);
            }
        }
        
        public static string string_prots_kable_wire_no {
            get {
                return ResourceManager.GetString("string_prots_kable_wire_no", resourceCulture);
            }
        }
        
        public static string string_prots_kable_wire_number {
            get {
                return ResourceManager.GetString("string_prots_kable_wire_number", resourceCulture);
            }
        }
        
        public static string string_prots_kable_wire_section {
            get {
                return ResourceManager.GetString("string_prots_kable_wire_section", resourceCulture);
            }
        }
        
        public static string string_prots_kableCalc_tip {
            get {
                return ResourceManager.GetString("string_prots_kableCalc_tip", resourceCulture);
            }
        }
        
        public static string string_prots_kablefelv {
            get {
                return ResourceManager.GetString("string_prots_kablefelv", resourceCulture);
            }
        }
        
        public static string string_prots_kableLCalc {
            get {
                return ResourceManager.GetString("string_prots_kableLCalc", resourceCulture);
            }
        }
        
        public static string string_prots_kableTCalc {
            get {
                return ResourceManager.GetString("string_prots_kableTCalc", resourceCulture);
            }
        }
        
        public static string string_prots_kablewire2l1pen {
            get {
                return ResourceManager.GetString("string_prots_kablewire2l1pen", resourceCulture);
            }
        }
        
        public static string string_prots_kablewire3l1pen {
            get {
                return ResourceManager.GetString("string_prots_kablewire3l1pen", resourceCulture);
            }
        }
        
        public static string string_prots_kablewire4activeshortCircuited {
            get {
                return ResourceManager.GetString("string_prots_kablewire4activeshortCircuited", resourceCulture);
            }
        }
        
        public static string string_prots_kablewire4l1l2l3n {
            get {
                return ResourceManager.GetString("string_prots_kablewire4l1l2l3n", resourceCulture);
            }
        }
        
        public static string string_prots_kablewire4l1l2l3pe {
            get {
                return ResourceManager.GetString("string_prots_kablewire4l1l2l3pe", resourceCulture);
            }
        }
        
        public static string string_prots_kablewire4l1l2l3pen {
            get {
                return ResourceManager.GetString("string_prots_kablewire4l1l2l3pen", resourceCulture);
            }
        }
        
        public static string string_prots_kablewire5activeshortCircuited {
            get {
                return ResourceManager.GetString("string_prots_kablewire5activeshortCircuited", resourceCulture);
            }
        }
        
        public static string string_prots_kablewire5l1l2l3pem {
            get {
                return ResourceManager.GetString("string_prots_kablewire5l1l2l3pem", resourceCulture);
            }
        }
        
        public static string string_prots_kablewirecontroldetail {
            get {
                return ResourceManager.GetString("string_prots_kablewirecontroldetail", resourceCulture);
            }
        }
        
        public static string string_prots_kablewirectrlactiveton {
            get {
                return ResourceManager.GetString("string_prots_kablewirectrlactiveton", resourceCulture);
            }
        }
        
        public static string string_prots_kablewirectrlactivetope {
            get {
                return ResourceManager.GetString("string_prots_kablewirectrlactivetope", resourceCulture);
            }
        }
        
        public static string string_prots_kablewirectrlshortcircuitedtoadjacent {
            get {
                return ResourceManager.GetString("string_prots_kablewirectrlshortcircuitedtoadjacent", resourceCulture);
            }
        }
        
        public static string string_prots_kablewirectrlshortcircuitedtoother {
            get {
                return ResourceManager.GetString("string_prots_kablewirectrlshortcircuitedtoother", resourceCulture);
            }
        }
        
        public static string string_prots_kablewirectrlshortCircuitedToOtherErthed {
            get {
                return ResourceManager.GetString("string_prots_kablewirectrlshortCircuitedToOtherErthed", resourceCulture);
            }
        }
        
        public static string string_prots_lan_acr_db_header {
            get {
                return ResourceManager.GetString("string_prots_lan_acr_db_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_acr_db_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_acr_db_legend", resourceCulture);
            }
        }
        
        public static string string_prots_lan_acr_f_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_acr_f_legend", resourceCulture);
            }
        }
        
        public static string string_prots_lan_acr_group_header {
            get {
                return ResourceManager.GetString("string_prots_lan_acr_group_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_c_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_c_legend", resourceCulture);
            }
        }
        
        public static string string_prots_lan_combination_group_header {
            get {
                return ResourceManager.GetString("string_prots_lan_combination_group_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_connection_end_header {
            get {
                return ResourceManager.GetString("string_prots_lan_connection_end_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_connection_end_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_connection_end_legend", resourceCulture);
            }
        }
        
        public static string string_prots_lan_connection_group_header {
            get {
                return ResourceManager.GetString("string_prots_lan_connection_group_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_connection_start_header {
            get {
                return ResourceManager.GetString("string_prots_lan_connection_start_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_connection_start_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_connection_start_legend", resourceCulture);
            }
        }
        
        public static string string_prots_lan_f_header {
            get {
                return ResourceManager.GetString("string_prots_lan_f_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_l_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_l_legend", resourceCulture);
            }
        }
        
        public static string string_prots_lan_pairs_group_header {
            get {
                return ResourceManager.GetString("string_prots_lan_pairs_group_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_przes_db_header {
            get {
                return ResourceManager.GetString("string_prots_lan_przes_db_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_przes_db_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_przes_db_legend", resourceCulture);
            }
        }
        
        public static string string_prots_lan_przes_f_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_przes_f_legend", resourceCulture);
            }
        }
        
        public static string string_prots_lan_przes_group_header {
            get {
                return ResourceManager.GetString("string_prots_lan_przes_group_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_r_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_r_legend", resourceCulture);
            }
        }
        
        public static string string_prots_lan_tlum_db_header {
            get {
                return ResourceManager.GetString("string_prots_lan_tlum_db_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_tlum_db_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_tlum_db_legend", resourceCulture);
            }
        }
        
        public static string string_prots_lan_tlum_f_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_tlum_f_legend", resourceCulture);
            }
        }
        
        public static string string_prots_lan_tlum_group_header {
            get {
                return ResourceManager.GetString("string_prots_lan_tlum_group_header", resourceCulture);
            }
        }
        
        public static string string_prots_lan_z_legend {
            get {
                return ResourceManager.GetString("string_prots_lan_z_legend", resourceCulture);
            }
        }
        
        public static string string_prots_localisation {
            get {
                return ResourceManager.GetString("string_prots_localisation", resourceCulture);
            }
        }
        
        public static string string_prots_meas_temp {
            get {
                return ResourceManager.GetString("string_prots_meas_temp", resourceCulture);
            }
        }
        
        public static string string_prots_measdate {
            get {
                return ResourceManager.GetString("string_prots_measdate", resourceCulture);
            }
        }
        
        public static string string_prots_meters {
            get {
                return ResourceManager.GetString("string_prots_meters", resourceCulture);
            }
        }
        
        public static string string_prots_more {
            get {
                return ResourceManager.GetString("string_prots_more", resourceCulture);
            }
        }
        
        public static string string_prots_name {
            get {
                return ResourceManager.GetString("string_prots_name", resourceCulture);
            }
        }
        
        public static string string_prots_net_system_tip {
            get {
                return ResourceManager.GetString("string_prots_net_system_tip", resourceCulture);
            }
        }
        
        public static string string_prots_newpages {
            get {
                return ResourceManager.GetString("string_prots_newpages", resourceCulture);
            }
        }
        
        public static string string_prots_nextdates {
            get {
                return ResourceManager.GetString("string_prots_nextdates", resourceCulture);
            }
        }
        
        public static string string_prots_nextdates_faults {
            get {
                return ResourceManager.GetString("string_prots_nextdates_faults", resourceCulture);
            }
        }
        
        public static string string_prots_nextdates_instruction {
            get {
                return ResourceManager.GetString("string_prots_nextdates_instruction", resourceCulture);
            }
        }
        
        public static string string_prots_nextdates_modernization {
            get {
                return ResourceManager.GetString("string_prots_nextdates_modernization", resourceCulture);
            }
        }
        
        public static string string_prots_nextdates_nolater {
            get {
                return ResourceManager.GetString("string_prots_nextdates_nolater", resourceCulture);
            }
        }
        
        public static string string_prots_noparsenumber {
            get {
                return ResourceManager.GetString("string_prots_noparsenumber", resourceCulture);
            }
        }
        
        public static string string_prots_notes {
            get {
                return ResourceManager.GetString("string_prots_notes", resourceCulture);
            }
        }
        
        public static string string_prots_notes_edit {
            get {
                return ResourceManager.GetString("string_prots_notes_edit", resourceCulture);
            }
        }
        
        public static string string_prots_number {
            get {
                return ResourceManager.GetString("string_prots_number", resourceCulture);
            }
        }
        
        public static string string_prots_object {
            get {
                return ResourceManager.GetString("string_prots_object", resourceCulture);
            }
        }
        
        public static string string_prots_odbrcd_id_legend {
            get {
                return ResourceManager.GetString("string_prots_odbrcd_id_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odbrcd_identyfication_header {
            get {
                return ResourceManager.GetString("string_prots_odbrcd_identyfication_header", resourceCulture);
            }
        }
        
        public static string string_prots_odbrcd_identyfication_legend {
            get {
                return ResourceManager.GetString("string_prots_odbrcd_identyfication_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odbrcd_red_legend {
            get {
                return ResourceManager.GetString("string_prots_odbrcd_red_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odbrcd_result_legend {
            get {
                return ResourceManager.GetString("string_prots_odbrcd_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odbrcd_rez_legend {
            get {
                return ResourceManager.GetString("string_prots_odbrcd_rez_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odbrcd_td_legend {
            get {
                return ResourceManager.GetString("string_prots_odbrcd_td_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odbrcd_ud_header {
            get {
                return ResourceManager.GetString("string_prots_odbrcd_ud_header", resourceCulture);
            }
        }
        
        public static string string_prots_odbrcd_ud_legend {
            get {
                return ResourceManager.GetString("string_prots_odbrcd_ud_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odgr_cont_header {
            get {
                return ResourceManager.GetString("string_prots_odgr_cont_header", resourceCulture);
            }
        }
        
        public static string string_prots_odgr_cont_legend {
            get {
                return ResourceManager.GetString("string_prots_odgr_cont_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odgr_kr_legend {
            get {
                return ResourceManager.GetString("string_prots_odgr_kr_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odgr_result_legend {
            get {
                return ResourceManager.GetString("string_prots_odgr_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odgr_ru_legend {
            get {
                return ResourceManager.GetString("string_prots_odgr_ru_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odgr_ruz_legend {
            get {
                return ResourceManager.GetString("string_prots_odgr_ruz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_odgr_rw_legend {
            get {
                return ResourceManager.GetString("string_prots_odgr_rw_legend", resourceCulture);
            }
        }
        
        public static string string_prots_osw {
            get {
                return ResourceManager.GetString("string_prots_osw", resourceCulture);
            }
        }
        
        public static string string_prots_osw_circuit_header {
            get {
                return ResourceManager.GetString("string_prots_osw_circuit_header", resourceCulture);
            }
        }
        
        public static string string_prots_osw_ew_legend {
            get {
                return ResourceManager.GetString("string_prots_osw_ew_legend", resourceCulture);
            }
        }
        
        public static string string_prots_osw_ez_legend {
            get {
                return ResourceManager.GetString("string_prots_osw_ez_legend", resourceCulture);
            }
        }
        
        public static string string_prots_osw_result_legend {
            get {
                return ResourceManager.GetString("string_prots_osw_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_osw_type_header {
            get {
                return ResourceManager.GetString("string_prots_osw_type_header", resourceCulture);
            }
        }
        
        public static string string_prots_osw_type_items {
            get {
                return ResourceManager.GetString("string_prots_osw_type_items", resourceCulture);
            }
        }
        
        public static string string_prots_osw_type_legend {
            get {
                return ResourceManager.GetString("string_prots_osw_type_legend", resourceCulture);
            }
        }
        
        public static string string_prots_oswl {
            get {
                return ResourceManager.GetString("string_prots_oswl", resourceCulture);
            }
        }
        
        public static string string_prots_oswl_circuit_header {
            get {
                return ResourceManager.GetString("string_prots_oswl_circuit_header", resourceCulture);
            }
        }
        
        public static string string_prots_oswl_l_legend {
            get {
                return ResourceManager.GetString("string_prots_oswl_l_legend", resourceCulture);
            }
        }
        
        public static string string_prots_oswl_result_legend {
            get {
                return ResourceManager.GetString("string_prots_oswl_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_oswt_circuit_header {
            get {
                return ResourceManager.GetString("string_prots_oswt_circuit_header", resourceCulture);
            }
        }
        
        public static string string_prots_oswt_result_legend {
            get {
                return ResourceManager.GetString("string_prots_oswt_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_oswt_t_legend {
            get {
                return ResourceManager.GetString("string_prots_oswt_t_legend", resourceCulture);
            }
        }
        
        public static string string_prots_oswt_tw_legend {
            get {
                return ResourceManager.GetString("string_prots_oswt_tw_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pat_circuit_legend {
            get {
                return ResourceManager.GetString("string_prots_pat_circuit_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pat_class_i {
            get {
                return ResourceManager.GetString("string_prots_pat_class_i", resourceCulture);
            }
        }
        
        public static string string_prots_pat_class_ii {
            get {
                return ResourceManager.GetString("string_prots_pat_class_ii", resourceCulture);
            }
        }
        
        public static string string_prots_pat_class_iii {
            get {
                return ResourceManager.GetString("string_prots_pat_class_iii", resourceCulture);
            }
        }
        
        public static string string_prots_pat_electrical {
            get {
                return ResourceManager.GetString("string_prots_pat_electrical", resourceCulture);
            }
        }
        
        public static string string_prots_pat_elektrochirurg {
            get {
                return ResourceManager.GetString("string_prots_pat_elektrochirurg", resourceCulture);
            }
        }
        
        public static string string_prots_pat_endoskop {
            get {
                return ResourceManager.GetString("string_prots_pat_endoskop", resourceCulture);
            }
        }
        
        public static string string_prots_pat_insuflator {
            get {
                return ResourceManager.GetString("string_prots_pat_insuflator", resourceCulture);
            }
        }
        
        public static string string_prots_pat_medical {
            get {
                return ResourceManager.GetString("string_prots_pat_medical", resourceCulture);
            }
        }
        
        public static string string_prots_pat_przedluzacz {
            get {
                return ResourceManager.GetString("string_prots_pat_przedluzacz", resourceCulture);
            }
        }
        
        public static string string_prots_pat_przedluzacz_title {
            get {
                return ResourceManager.GetString("string_prots_pat_przedluzacz_title", resourceCulture);
            }
        }
        
        public static string string_prots_pat_relations_header {
            get {
                return ResourceManager.GetString("string_prots_pat_relations_header", resourceCulture);
            }
        }
        
        public static string string_prots_pat_relations_legend {
            get {
                return ResourceManager.GetString("string_prots_pat_relations_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pat_result_legend {
            get {
                return ResourceManager.GetString("string_prots_pat_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pat_silnik {
            get {
                return ResourceManager.GetString("string_prots_pat_silnik", resourceCulture);
            }
        }
        
        public static string string_prots_pat_spaw {
            get {
                return ResourceManager.GetString("string_prots_pat_spaw", resourceCulture);
            }
        }
        
        public static string string_prots_pat_spaw_permanent {
            get {
                return ResourceManager.GetString("string_prots_pat_spaw_permanent", resourceCulture);
            }
        }
        
        public static string string_prots_pat_spaw_permanent_pe {
            get {
                return ResourceManager.GetString("string_prots_pat_spaw_permanent_pe", resourceCulture);
            }
        }
        
        public static string string_prots_pat_spaw_plug_above32 {
            get {
                return ResourceManager.GetString("string_prots_pat_spaw_plug_above32", resourceCulture);
            }
        }
        
        public static string string_prots_pat_spaw_plug_below32 {
            get {
                return ResourceManager.GetString("string_prots_pat_spaw_plug_below32", resourceCulture);
            }
        }
        
        public static string string_prots_pat_spaw_select_title {
            get {
                return ResourceManager.GetString("string_prots_pat_spaw_select_title", resourceCulture);
            }
        }
        
        public static string string_prots_pat_trru_title {
            get {
                return ResourceManager.GetString("string_prots_pat_trru_title", resourceCulture);
            }
        }
        
        public static string string_prots_pat_unit_header {
            get {
                return ResourceManager.GetString("string_prots_pat_unit_header", resourceCulture);
            }
        }
        
        public static string string_prots_pat_valid {
            get {
                return ResourceManager.GetString("string_prots_pat_valid", resourceCulture);
            }
        }
        
        public static string string_prots_pat_valid_current {
            get {
                return ResourceManager.GetString("string_prots_pat_valid_current", resourceCulture);
            }
        }
        
        public static string string_prots_pat_valid_object {
            get {
                return ResourceManager.GetString("string_prots_pat_valid_object", resourceCulture);
            }
        }
        
        public static string string_prots_pat_valid_range {
            get {
                return ResourceManager.GetString("string_prots_pat_valid_range", resourceCulture);
            }
        }
        
        public static string string_prots_pat_valid_setting {
            get {
                return ResourceManager.GetString("string_prots_pat_valid_setting", resourceCulture);
            }
        }
        
        public static string string_prots_pat_valid_speed {
            get {
                return ResourceManager.GetString("string_prots_pat_valid_speed", resourceCulture);
            }
        }
        
        public static string string_prots_pat_valid_voltage {
            get {
                return ResourceManager.GetString("string_prots_pat_valid_voltage", resourceCulture);
            }
        }
        
        public static string string_prots_pat_value_measured_header {
            get {
                return ResourceManager.GetString("string_prots_pat_value_measured_header", resourceCulture);
            }
        }
        
        public static string string_prots_pat_value_required_header {
            get {
                return ResourceManager.GetString("string_prots_pat_value_required_header", resourceCulture);
            }
        }
        
        public static string string_prots_pat_vde0701 {
            get {
                return ResourceManager.GetString("string_prots_pat_vde0701", resourceCulture);
            }
        }
        
        public static string string_prots_pat_vde0751 {
            get {
                return ResourceManager.GetString("string_prots_pat_vde0751", resourceCulture);
            }
        }
        
        public static string string_prots_pnk_iu_legend {
            get {
                return ResourceManager.GetString("string_prots_pnk_iu_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pnk_iud_legend {
            get {
                return ResourceManager.GetString("string_prots_pnk_iud_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pnk_method_header {
            get {
                return ResourceManager.GetString("string_prots_pnk_method_header", resourceCulture);
            }
        }
        
        public static string string_prots_pnk_method_items {
            get {
                return ResourceManager.GetString("string_prots_pnk_method_items", resourceCulture);
            }
        }
        
        public static string string_prots_pnk_method_legend {
            get {
                return ResourceManager.GetString("string_prots_pnk_method_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pnk_result_legend {
            get {
                return ResourceManager.GetString("string_prots_pnk_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pnk_t_legend {
            get {
                return ResourceManager.GetString("string_prots_pnk_t_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pnk_up_legend {
            get {
                return ResourceManager.GetString("string_prots_pnk_up_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pochr_rd_legend {
            get {
                return ResourceManager.GetString("string_prots_pochr_rd_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pochr_result_legend {
            get {
                return ResourceManager.GetString("string_prots_pochr_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pochr_rz_legend {
            get {
                return ResourceManager.GetString("string_prots_pochr_rz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pochr_type_header {
            get {
                return ResourceManager.GetString("string_prots_pochr_type_header", resourceCulture);
            }
        }
        
        public static string string_prots_pochr_type_items {
            get {
                return ResourceManager.GetString("string_prots_pochr_type_items", resourceCulture);
            }
        }
        
        public static string string_prots_pochr_type_legend {
            get {
                return ResourceManager.GetString("string_prots_pochr_type_legend", resourceCulture);
            }
        }
        
        public static string string_prots_pochr_u_header {
            get {
                return ResourceManager.GetString("string_prots_pochr_u_header", resourceCulture);
            }
        }
        
        public static string string_prots_pochr_u_legend {
            get {
                return ResourceManager.GetString("string_prots_pochr_u_legend", resourceCulture);
            }
        }
        
        public static string string_prots_ppe_iu_legend {
            get {
                return ResourceManager.GetString("string_prots_ppe_iu_legend", resourceCulture);
            }
        }
        
        public static string string_prots_ppe_iud_legend {
            get {
                return ResourceManager.GetString("string_prots_ppe_iud_legend", resourceCulture);
            }
        }
        
        public static string string_prots_ppe_result_legend {
            get {
                return ResourceManager.GetString("string_prots_ppe_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_ppe_t_legend {
            get {
                return ResourceManager.GetString("string_prots_ppe_t_legend", resourceCulture);
            }
        }
        
        public static string string_prots_ppe_up_legend {
            get {
                return ResourceManager.GetString("string_prots_ppe_up_legend", resourceCulture);
            }
        }
        
        public static string string_prots_print_report_title {
            get {
                return ResourceManager.GetString("string_prots_print_report_title", resourceCulture);
            }
        }
        
        public static string string_prots_printdate {
            get {
                return ResourceManager.GetString("string_prots_printdate", resourceCulture);
            }
        }
        
        public static string string_prots_printed {
            get {
                return ResourceManager.GetString("string_prots_printed", resourceCulture);
            }
        }
        
        public static string string_prots_printformat {
            get {
                return ResourceManager.GetString("string_prots_printformat", resourceCulture);
            }
        }
    }
}
