namespace SollaVex.Language {
    
    
    public partial class Resources {

        public static string string_prots_stycz_rssl3l1_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_rssl3l1_legend", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_rstykl1_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_rstykl1_legend", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_rstykl2_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_rstykl2_legend", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_rstykl3_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_rstykl3_legend", resourceCulture);
            }
        }
        
        public static string string_prots_stycz_un_legend {
            get {
                return ResourceManager.GetString("string_prots_stycz_un_legend", resourceCulture);
            }
        }
        
        public static string string_prots_summary {
            get {
                return ResourceManager.GetString("string_prots_summary", resourceCulture);
            }
        }
        
        public static string string_prots_summary_title {
            get {
                return ResourceManager.GetString("string_prots_summary_title", resourceCulture);
            }
        }
        
        public static string string_prots_swz_first_foult_group_header {
            get {
                return ResourceManager.GetString("string_prots_swz_first_foult_group_header", resourceCulture);
            }
        }
        
        public static string string_prots_swz_first_foult_I_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_first_foult_I_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_first_foult_R_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_first_foult_R_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_first_foult_result_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_first_foult_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_ia_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_ia_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_in_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_in_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_pen_cont {
            get {
                return ResourceManager.GetString("string_prots_swz_pen_cont", resourceCulture);
            }
        }
        
        public static string string_prots_swz_pen_cont_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_pen_cont_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_protection_type {
            get {
                return ResourceManager.GetString("string_prots_swz_protection_type", resourceCulture);
            }
        }
        
        public static string string_prots_swz_protection_type_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_protection_type_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_ra_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_ra_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_raz_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_raz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_re_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_re_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_result_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_ta_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_ta_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_ud_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_ud_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_ul_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_ul_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_zs_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_zs_legend", resourceCulture);
            }
        }
        
        public static string string_prots_swz_zsz_legend {
            get {
                return ResourceManager.GetString("string_prots_swz_zsz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_temp {
            get {
                return ResourceManager.GetString("string_prots_temp", resourceCulture);
            }
        }
        
        public static string string_prots_tools_circuit {
            get {
                return ResourceManager.GetString("string_prots_tools_circuit", resourceCulture);
            }
        }
        
        public static string string_prots_tools_class_header {
            get {
                return ResourceManager.GetString("string_prots_tools_class_header", resourceCulture);
            }
        }
        
        public static string string_prots_tools_class_items {
            get {
                return ResourceManager.GetString("string_prots_tools_class_items", resourceCulture);
            }
        }
        
        public static string string_prots_tools_class_legend {
            get {
                return ResourceManager.GetString("string_prots_tools_class_legend", resourceCulture);
            }
        }
        
        public static string string_prots_tools_jalowy_header {
            get {
                return ResourceManager.GetString("string_prots_tools_jalowy_header", resourceCulture);
            }
        }
        
        public static string string_prots_tools_jalowy_legend {
            get {
                return ResourceManager.GetString("string_prots_tools_jalowy_legend", resourceCulture);
            }
        }
        
        public static string string_prots_tools_measured_value_header {
            get {
                return ResourceManager.GetString("string_prots_tools_measured_value_header", resourceCulture);
            }
        }
        
        public static string string_prots_tools_ogl_wew_header {
            get {
                return ResourceManager.GetString("string_prots_tools_ogl_wew_header", resourceCulture);
            }
        }
        
        public static string string_prots_tools_ogl_wew_legend {
            get {
                return ResourceManager.GetString("string_prots_tools_ogl_wew_legend", resourceCulture);
            }
        }
        
        public static string string_prots_tools_ogl_zew_header {
            get {
                return ResourceManager.GetString("string_prots_tools_ogl_zew_header", resourceCulture);
            }
        }
        
        public static string string_prots_tools_ogl_zew_legend {
            get {
                return ResourceManager.GetString("string_prots_tools_ogl_zew_legend", resourceCulture);
            }
        }
        
        public static string string_prots_tools_required_value_header {
            get {
                return ResourceManager.GetString("string_prots_tools_required_value_header", resourceCulture);
            }
        }
        
        public static string string_prots_tools_rw_legend {
            get {
                return ResourceManager.GetString("string_prots_tools_rw_legend", resourceCulture);
            }
        }
        
        public static string string_prots_tools_rz_legend {
            get {
                return ResourceManager.GetString("string_prots_tools_rz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_tree_collapse_tip {
            get {
                return ResourceManager.GetString("string_prots_tree_collapse_tip", resourceCulture);
            }
        }
        
        public static string string_prots_tree_delete_tip {
            get {
                return ResourceManager.GetString("string_prots_tree_delete_tip", resourceCulture);
            }
        }
        
        public static string string_prots_tree_down_tip {
            get {
                return ResourceManager.GetString("string_prots_tree_down_tip", resourceCulture);
            }
        }
        
        public static string string_prots_tree_expand_tip {
            get {
                return ResourceManager.GetString("string_prots_tree_expand_tip", resourceCulture);
            }
        }
        
        public static string string_prots_tree_join {
            get {
                return ResourceManager.GetString("string_prots_tree_join", resourceCulture);
            }
        }
        
        public static string string_prots_tree_options_tip {
            get {
                return ResourceManager.GetString("string_prots_tree_options_tip", resourceCulture);
            }
        }
        
        public static string string_prots_tree_sort_tip {
            get {
                return ResourceManager.GetString("string_prots_tree_sort_tip", resourceCulture);
            }
        }
        
        public static string string_prots_tree_up_tip {
            get {
                return ResourceManager.GetString("string_prots_tree_up_tip", resourceCulture);
            }
        }
        
        public static string string_prots_trri_r15_legend {
            get {
                return ResourceManager.GetString("string_prots_trri_r15_legend", resourceCulture);
            }
        }
        
        public static string string_prots_trri_r60_legend {
            get {
                return ResourceManager.GetString("string_prots_trri_r60_legend", resourceCulture);
            }
        }
        
        public static string string_prots_trri_r60r15_legend {
            get {
                return ResourceManager.GetString("string_prots_trri_r60r15_legend", resourceCulture);
            }
        }
        
        public static string string_prots_trri_r60r15w_items {
            get {
                return ResourceManager.GetString("string_prots_trri_r60r15w_items", resourceCulture);
            }
        }
        
        public static string string_prots_trri_r60r15w_legend {
            get {
                return ResourceManager.GetString("string_prots_trri_r60r15w_legend", resourceCulture);
            }
        }
        
        public static string string_prots_trri_result_legend {
            get {
                return ResourceManager.GetString("string_prots_trri_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_trri_yyn {
            get {
                return ResourceManager.GetString("string_prots_trri_yyn", resourceCulture);
            }
        }
        
        public static string string_prots_trru_resistance {
            get {
                return ResourceManager.GetString("string_prots_trru_resistance", resourceCulture);
            }
        }
        
        public static string string_prots_type {
            get {
                return ResourceManager.GetString("string_prots-type", resourceCulture);
            }
        }
        
        public static string string_prots_unit_relations_legend {
            get {
                return ResourceManager.GetString("string_prots_unit_relations_legend", resourceCulture);
            }
        }
        
        public static string string_prots_users {
            get {
                return ResourceManager.GetString("string_prots_users", resourceCulture);
            }
        }
        
        public static string string_prots_users_exists {
            get {
                return ResourceManager.GetString("string_prots_users_exists", resourceCulture);
            }
        }
        
        public static string string_prots_users_func {
            get {
                return ResourceManager.GetString("string_prots_users_func", resourceCulture);
            }
        }
        
        public static string string_prots_users_name {
            get {
                return ResourceManager.GetString("string_prots_users_name", resourceCulture);
            }
        }
        
        public static string string_prots_users_printleg {
            get {
                return ResourceManager.GetString("string_prots_users_printleg", resourceCulture);
            }
        }
        
        public static string string_prots_usersleg1 {
            get {
                return ResourceManager.GetString("string_prots_usersleg1", resourceCulture);
            }
        }
        
        public static string string_prots_usersleg2 {
            get {
                return ResourceManager.GetString("string_prots_usersleg2", resourceCulture);
            }
        }
        
        public static string string_prots_uziom_result_legend {
            get {
                return ResourceManager.GetString("string_prots_uziom_result_legend", resourceCulture);
            }
        }
        
        public static string string_prots_uziom_ruz_legend {
            get {
                return ResourceManager.GetString("string_prots_uziom_ruz_legend", resourceCulture);
            }
        }
        
        public static string string_prots_uziom_rw_legend {
            get {
                return ResourceManager.GetString("string_prots_uziom_rw_legend", resourceCulture);
            }
        }
        
        public static string string_prots_voltage_prob {
            get {
                return ResourceManager.GetString("string_prots_voltage_prob", resourceCulture);
            }
        }
        
        public static string string_prots_voltage_uff {
            get {
                return ResourceManager.GetString("string_prots_voltage_uff", resourceCulture);
            }
        }
        
        public static string string_prots_voltage_ul {
            get {
                return ResourceManager.GetString("string_prots_voltage_ul", resourceCulture);
            }
        }
        
        public static string string_prots_voltage_uo {
            get {
                return ResourceManager.GetString("string_prots_voltage_uo", resourceCulture);
            }
        }
        
        public static string string_prots_weather {
            get {
                return ResourceManager.GetString("string_prots_weather", resourceCulture);
            }
        }
        
        public static string string_prots_weather_toltip {
            get {
                return ResourceManager.GetString("string_prots_weather_toltip", resourceCulture);
            }
        }
        
        public static string string_prots_wizard {
            get {
                return ResourceManager.GetString("string_prots_wizard", resourceCulture);
            }
        }
        
        public static string string_prots_wsp_wk {
            get {
                return ResourceManager.GetString("string_prots_wsp_wk", resourceCulture);
            }
        }
        
        public static string string_protstatuses_canchage {
            get {
                return ResourceManager.GetString("string_protstatuses_canchage", resourceCulture);
            }
        }
        
        public static string string_protstatuses_canedit {
            get {
                return ResourceManager.GetString("string_protstatuses_canedit", resourceCulture);
            }
        }
        
        public static string string_protstatuses_description {
            get {
                return ResourceManager.GetString("string_protstatuses_description", resourceCulture);
            }
        }
        
        public static string string_protstatuses_negative {
            get {
                return ResourceManager.GetString("string_protstatuses_negative", resourceCulture);
            }
        }
        
        public static string string_protstatuses_normal {
            get {
                return ResourceManager.GetString("string_protstatuses_normal", resourceCulture);
            }
        }
        
        public static string string_protstatuses_print {
            get {
                return ResourceManager.GetString("string_protstatuses_print", resourceCulture);
            }
        }
        
        public static string string_protstatuses_title {
            get {
                return ResourceManager.GetString("string_protstatuses_title", resourceCulture);
            }
        }
        
        public static string string_protstatuses_working {
            get {
                return ResourceManager.GetString("string_protstatuses_working", resourceCulture);
            }
        }
        
        public static string string_prottypes_acceptance {
            get {
                return ResourceManager.GetString("string_prottypes_acceptance", resourceCulture);
            }
        }
        
        public static string string_prottypes_description {
            get {
                return ResourceManager.GetString("string_prottypes_description", resourceCulture);
            }
        }
        
        public static string string_prottypes_periodic {
            get {
                return ResourceManager.GetString("string_prottypes_periodic", resourceCulture);
            }
        }
        
        public static string string_prottypes_renovation {
            get {
                return ResourceManager.GetString("string_prottypes_renovation", resourceCulture);
            }
        }
        
        public static string string_prottypes_title {
            get {
                return ResourceManager.GetString("string_prottypes_title", resourceCulture);
            }
        }
        
        public static string string_protweathers_cloudy {
            get {
                return ResourceManager.GetString("string_protweathers_cloudy", resourceCulture);
            }
        }
        
        public static string string_protweathers_rainy {
            get {
                return ResourceManager.GetString("string_protweathers_rainy", resourceCulture);
            }
        }
        
        public static string string_protweathers_sunny {
            get {
                return ResourceManager.GetString("string_protweathers_sunny", resourceCulture);
            }
        }
        
        public static string string_rand_basevalue_description {
            get {
                return ResourceManager.GetString("string_rand_basevalue_description", resourceCulture);
            }
        }
        
        public static string string_rand_basevalue_header {
            get {
                return ResourceManager.GetString("string_rand_basevalue_header", resourceCulture);
            }
        }
        
        public static string string_rand_decimalvalue_description {
            get {
                return ResourceManager.GetString("string_rand_decimalvalue_description", resourceCulture);
            }
        }
        
        public static string string_rand_decimalvalue_header {
            get {
                return ResourceManager.GetString("string_rand_decimalvalue_header", resourceCulture);
            }
        }
        
        public static string string_rand_devvalue_description {
            get {
                return ResourceManager.GetString("string_rand_devvalue_description", resourceCulture);
            }
        }
        
        public static string string_rand_devvalue_header {
            get {
                return ResourceManager.GetString("string_rand_devvalue_header", resourceCulture);
            }
        }
        
        public static string string_rand_title {
            get {
                return ResourceManager.GetString("string_rand_title", resourceCulture);
            }
        }
        
        public static string string_register_code {
            get {
                return ResourceManager.GetString("string_register_code", resourceCulture);
            }
        }
        
        public static string string_register_filefilter {
            get {
                return ResourceManager.GetString("string_register_filefilter", resourceCulture);
            }
        }
        
        public static string string_register_from_file {
            get {
                return ResourceManager.GetString("string_register_from_file", resourceCulture);
            }
        }
        
        public static string string_register_from_internet {
            get {
                return ResourceManager.GetString("string_register_from_internet", resourceCulture);
            }
        }
        
        public static string string_register_functions {
            get {
                return ResourceManager.GetString("string_register_functions", resourceCulture);
            }
        }
        
        public static string string_register_get_code {
            get {
                return ResourceManager.GetString("string_register_get_code", resourceCulture);
            }
        }
        
        public static string string_register_id {
            get {
                return ResourceManager.GetString("string_register_id", resourceCulture);
            }
        }
        
        public static string string_register_license_nember {
            get {
                return ResourceManager.GetString("string_register_license_nember", resourceCulture);
            }
        }
        
        public static string string_register_nip {
            get {
                return ResourceManager.GetString("string_register_nip", resourceCulture);
            }
        }
        
        public static string string_register_post {
            get {
                return ResourceManager.GetString("string_register_post", resourceCulture);
            }
        }
        
        public static string string_register_street {
            get {
                return ResourceManager.GetString("string_register_street", resourceCulture);
            }
        }
        
        public static string string_register_title {
            get {
                return ResourceManager.GetString("string_register_title", resourceCulture);
            }
        }
        
        public static string string_register_username1 {
            get {
                return ResourceManager.GetString("string_register_username1", resourceCulture);
            }
        }
        
        public static string string_register_username2 {
            get {
                return ResourceManager.GetString("string_register_username2", resourceCulture);
            }
        }
        
        public static string string_register_zip {
            get {
                return ResourceManager.GetString("string_register_zip", resourceCulture);
            }
        }
        
        public static string string_replace_replacetext_label {
            get {
                return ResourceManager.GetString("string_replace_replacetext_label", resourceCulture);
            }
        }
        
        public static string string_replace_searchtext_label {
            get {
                return ResourceManager.GetString("string_replace_searchtext_label", resourceCulture);
            }
        }
        
        public static string string_replace_title {
            get {
                return ResourceManager.GetString("string_replace_title", resourceCulture);
            }
        }
        
        public static string string_report_attachment_folder_info {
            get {
                return ResourceManager.GetString("string_report_attachment_folder_info", resourceCulture);
            }
        }
        
        public static string string_report_attachment_not_found {
            get {
                return ResourceManager.GetString("string_report_attachment_not_found", resourceCulture);
            }
        }
        
        public static string string_report_footer_license {
            get {
                return ResourceManager.GetString("string_report_footer_license", resourceCulture);
            }
        }
        
        public static string string_report_footer_license_info {
            get {
                return ResourceManager.GetString("string_report_footer_license_info", resourceCulture);
            }
        }
        
        public static string string_report_footer_license_sellinfo {
            get {
                return ResourceManager.GetString("string_report_footer_license_sellinfo", resourceCulture);
            }
        }
        
        public static string string_report_footer_page_count {
            get {
                return ResourceManager.GetString("string_report_footer_page_count", resourceCulture);
            }
        }
        
        public static string string_report_footer_page_number {
            get {
                return ResourceManager.GetString("string_report_footer_page_number", resourceCulture);
            }
        }
        
        public static string string_report_legend {
            get {
                return ResourceManager.GetString("string_report_legend", resourceCulture);
            }
        }
        
        public static string string_report_meter_certificate {
            get {
                return ResourceManager.GetString("string_report_meter_certificate", resourceCulture);
            }
        }
        
        public static string string_report_reportdate {
            get {
                return ResourceManager.GetString("string_report_reportdate", resourceCulture);
            }
        }
        
        public static string string_report_reportname {
            get {
                return ResourceManager.GetString("string_report_reportname", resourceCulture);
            }
        }
        
        public static string string_report_title {
            get {
                return ResourceManager.GetString("string_report_title", resourceCulture);
            }
        }
        
        public static string string_report_toc {
            get {
                return ResourceManager.GetString("string_report_toc", resourceCulture);
            }
        }
        
        public static string string_report_toc_header {
            get {
                return ResourceManager.GetString("string_report_toc_header", resourceCulture);
            }
        }
        
        public static string string_report_user_certificate {
            get {
                return ResourceManager.GetString("string_report_user_certificate", resourceCulture);
            }
        }
        
        public static string string_report_users {
            get {
                return ResourceManager.GetString("string_report_users", resourceCulture);
            }
        }
        
        public static string string_select_elsalix_workspace_title {
            get {
                return ResourceManager.GetString("string_select_elsalix_workspace_title", resourceCulture);
            }
        }
        
        public static string string_select_selectall {
            get {
                return ResourceManager.GetString("string_select_selectall", resourceCulture);
            }
        }
        
        public static string string_select_title {
            get {
                return ResourceManager.GetString("string_select_title", resourceCulture);
            }
        }
        
        public static string string_table_title {
            get {
                return ResourceManager.GetString("string_table_title", resourceCulture);
            }
        }
        
        public static string string_table_tooltip {
            get {
                return ResourceManager.GetString("string_table_tooltip", resourceCulture);
            }
        }
        
        public static string string_templates_title {
            get {
                return ResourceManager.GetString("string_templates_title", resourceCulture);
            }
        }
        
        public static string string_tools_dialog_title {
            get {
                return ResourceManager.GetString("string_tools_dialog_title", resourceCulture);
            }
        }
        
        public static string string_tools_idle {
            get {
                return ResourceManager.GetString("string_tools_idle", resourceCulture);
            }
        }
        
        public static string string_tools_idle_check {
            get {
                return ResourceManager.GetString("string_tools_idle_check", resourceCulture);
            }
        }
        
        public static string string_tools_inspection {
            get {
                return ResourceManager.GetString("string_tools_inspection", resourceCulture);
            }
        }
        
        public static string string_tools_inspection_exteranal {
            get {
                return ResourceManager.GetString("string_tools_inspection_exteranal", resourceCulture);
            }
        }
        
        public static string string_tools_inspection_internal {
            get {
                return ResourceManager.GetString("string_tools_inspection_internal", resourceCulture);
            }
        }
        
        public static string string_tools_isolation {
            get {
                return ResourceManager.GetString("string_tools_isolation", resourceCulture);
            }
        }
        
        public static string string_tools_isolation_additional {
            get {
                return ResourceManager.GetString("string_tools_isolation_additional", resourceCulture);
            }
        }
        
        public static string string_tools_isolation_class {
            get {
                return ResourceManager.GetString("string_tools_isolation_class", resourceCulture);
            }
        }
        
        public static string string_tools_isolation_primary {
            get {
                return ResourceManager.GetString("string_tools_isolation_primary", resourceCulture);
            }
        }
        
        public static string string_tools_pe {
            get {
                return ResourceManager.GetString("string_tools_pe", resourceCulture);
            }
        }
        
        public static string string_tools_rpe {
            get {
                return ResourceManager.GetString("string_tools_rpe", resourceCulture);
            }
        }
        
        public static string string_transfers_help {
            get {
                return ResourceManager.GetString("string_transfers_help", resourceCulture);
            }
        }
        
        public static string string_transfers_manufacturer {
            get {
                return ResourceManager.GetString("string_transfers_manufacturer", resourceCulture);
            }
        }
        
        public static string string_transfers_serialport {
            get {
                return ResourceManager.GetString("string_transfers_serialport", resourceCulture);
            }
        }
        
        public static string string_transfers_title {
            get {
                return ResourceManager.GetString("string_transfers_title", resourceCulture);
            }
        }
        
        public static string string_users_acl {
            get {
                return ResourceManager.GetString("string_users_acl", resourceCulture);
            }
        }
        
        public static string string_users_add {
            get {
                return ResourceManager.GetString("string_users_add", resourceCulture);
            }
        }
        
        public static string string_users_addtoprot {
            get {
                return ResourceManager.GetString("string_users_addtoprot", resourceCulture);
            }
        }
        
        public static string string_users_delete {
            get {
                return ResourceManager.GetString("string_users_delete", resourceCulture);
            }
        }
        
        public static string string_users_edit {
            get {
                return ResourceManager.GetString("string_users_edit", resourceCulture);
            }
        }
        
        public static string string_users_func {
            get {
                return ResourceManager.GetString("string_users_func", resourceCulture);
            }
        }
        
        public static string string_users_funcs {
            get {
                return ResourceManager.GetString("string_users_funcs", resourceCulture);
            }
        }
        
        public static string string_users_leg {
            get {
                return ResourceManager.GetString("string_users_leg", resourceCulture);
            }
        }
        
        public static string string_users_leg_alarm {
            get {
                return ResourceManager.GetString("string_users_leg_alarm", resourceCulture);
            }
        }
        
        public static string string_users_leg_file {
            get {
                return ResourceManager.GetString("string_users_leg_file", resourceCulture);
            }
        }
        
        public static string string_users_leg_file_filter {
            get {
                return ResourceManager.GetString("string_users_leg_file_filter", resourceCulture);
            }
        }
        
        public static string string_users_leg_print {
            get {
                return ResourceManager.GetString("string_users_leg_print", resourceCulture);
            }
        }
        
        public static string string_users_leg_stamp {
            get {
                return ResourceManager.GetString("string_users_leg_stamp", resourceCulture);
            }
        }
        
        public static string string_users_leg2 {
            get {
                return ResourceManager.GetString("string_users_leg2", resourceCulture);
            }
        }
        
        public static string string_users_legdatecheck {
            get {
                return ResourceManager.GetString("string_users_legdatecheck", resourceCulture);
            }
        }
        
        public static string string_users_legno {
            get {
                return ResourceManager.GetString("string_users_legno", resourceCulture);
            }
        }
        
        public static string string_users_legno2 {
            get {
                return ResourceManager.GetString("string_users_legno2", resourceCulture);
            }
        }
        
        public static string string_users_name {
            get {
                return ResourceManager.GetString("string_users_name", resourceCulture);
            }
        }
        
        public static string string_users_new_name {
            get {
                return ResourceManager.GetString("string_users_new_name", resourceCulture);
            }
        }
        
        public static string string_users_notactive {
            get {
                return ResourceManager.GetString("string_users_notactive", resourceCulture);
            }
        }
        
        public static string string_users_password {
            get {
                return ResourceManager.GetString("string_users_password", resourceCulture);
            }
        }
        
        public static string string_users_show_inactive {
            get {
                return ResourceManager.GetString("string_users_show_inactive", resourceCulture);
            }
        }
        
        public static string string_users_stamp_file_filter {
            get {
                return ResourceManager.GetString("string_users_stamp_file_filter", resourceCulture);
            }
        }
        
        public static string string_users_status {
            get {
                return ResourceManager.GetString("string_users_status", resourceCulture);
            }
        }
        
        public static string string_users_title {
            get {
                return ResourceManager.GetString("string_users_title", resourceCulture);
            }
        }
        
        public static string string_users_used {
            get {
                return ResourceManager.GetString("string_users_used", resourceCulture);
            }
        }
        
        public static string string_validation_calc_from_zero {
            get {
                return ResourceManager.GetString("string_validation_calc_from_zero", resourceCulture);
            }
        }
        
        public static string string_validation_current {
            get {
                return ResourceManager.GetString("string_validation_current", resourceCulture);
            }
        }
        
        public static string string_validation_name {
            get {
                return ResourceManager.GetString("string_validation_name", resourceCulture);
            }
        }
        
        public static string string_validation_points {
            get {
                return ResourceManager.GetString("string_validation_points", resourceCulture);
            }
        }
        
        public static string string_validation_setting_values {
            get {
                return ResourceManager.GetString("string_validation_setting_values", resourceCulture);
            }
        }
        
        public static string string_validation_speed {
            get {
                return ResourceManager.GetString("string_validation_speed", resourceCulture);
            }
        }
        
        public static string string_validation_title {
            get {
                return ResourceManager.GetString("string_validation_title", resourceCulture);
            }
        }
        
        public static string string_validation_values {
            get {
                return ResourceManager.GetString("string_validation_values", resourceCulture);
            }
        }
        
        public static string string_validation_voltage {
            get {
                return ResourceManager.GetString("string_validation_voltage", resourceCulture);
            }
        }
        
        public static string string_wizard_bkrverification_1 {
            get {
                return ResourceManager.GetString("string_wizard_bkrverification_1", resourceCulture);
            }
        }
        
        public static string string_wizard_bkrverification_2 {
            get {
                return ResourceManager.GetString("string_wizard_bkrverification_2", resourceCulture);
            }
        }
        
        public static string string_wizard_bkrverification_3 {
            get {
                return ResourceManager.GetString("string_wizard_bkrverification_3", resourceCulture);
            }
        }
        
        public static string string_wizard_bkrverification_4 {
            get {
                return ResourceManager.GetString("string_wizard_bkrverification_4", resourceCulture);
            }
        }
        
        public static string string_wizard_bkrverification_5 {
            get {
                return ResourceManager.GetString("string_wizard_bkrverification_5", resourceCulture);
            }
        }
        
        public static string string_wizard_bkrverification_6 {
            get {
                return ResourceManager.GetString("string_wizard_bkrverification_6", resourceCulture);
            }
        }
        
        public static string string_wizard_cable_4wiere_01 {
            get {
                return ResourceManager.GetString("string_wizard_cable_4wiere_01", resourceCulture);
            }
        }
        
        public static string string_wizard_cable_4wierepe_01 {
            get {
                return ResourceManager.GetString("string_wizard_cable_4wierepe_01", resourceCulture);
            }
        }
        
        public static string string_wizard_cable_5wiere_01 {
            get {
                return ResourceManager.GetString("string_wizard_cable_5wiere_01", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_01 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_01", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_02 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_02", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_03 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_03", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_04 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_04", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_05 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_05", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_06 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_06", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_07 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_07", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_08 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_08", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_09 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_09", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_10 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_10", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_11 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_11", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_12 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_12", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_13 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_13", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_14 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_14", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_15 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_15", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_16 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_16", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_17 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_17", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_18 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_18", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_19 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_19", resourceCulture);
            }
        }
        
        public static string string_wizard_elektrochirurg_20 {
            get {
                return ResourceManager.GetString("string_wizard_elektrochirurg_20", resourceCulture);
            }
        }
        
        public static string string_wizard_initialverification_1 {
            get {
                return ResourceManager.GetString("string_wizard_initialverification_1", resourceCulture);
            }
        }
    }
}
