namespace SollaVex.Language {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string string_objects_type {
            get {
                return ResourceManager.GetString("string_objects_type", resourceCulture);
            }
        }
        
        public static string string_objects_type_building {
            get {
                return ResourceManager.GetString("string_objects_type_building", resourceCulture);
            }
        }
        
        public static string string_objects_type_machine {
            get {
                return ResourceManager.GetString("string_objects_type_machine", resourceCulture);
            }
        }
        
        public static string string_objects_type_portable {
            get {
                return ResourceManager.GetString("string_objects_type_portable", resourceCulture);
            }
        }
        
        public static string string_objects_type_trafo {
            get {
                return ResourceManager.GetString("string_objects_type_trafo", resourceCulture);
            }
        }
        
        public static string string_objects_voltage {
            get {
                return ResourceManager.GetString("string_objects_voltage", resourceCulture);
            }
        }
        
        public static string string_objlist_add {
            get {
                return ResourceManager.GetString("string_objlist_add", resourceCulture);
            }
        }
        
        public static string string_odgr_kr_selectedvalue_description {
            get {
                return ResourceManager.GetString("string_odgr_kr_selectedvalue_description", resourceCulture);
            }
        }
        
        public static string string_odgr_kr_selectedvalue_header {
            get {
                return ResourceManager.GetString("string_odgr_kr_selectedvalue_header", resourceCulture);
            }
        }
        
        public static string string_odgr_kr_title {
            get {
                return ResourceManager.GetString("string_odgr_kr_title", resourceCulture);
            }
        }
        
        public static string string_odgr_rw_selectedvalue_description {
            get {
                return ResourceManager.GetString("string_odgr_rw_selectedvalue_description", resourceCulture);
            }
        }
        
        public static string string_odgr_rw_selectedvalue_header {
            get {
                return ResourceManager.GetString("string_odgr_rw_selectedvalue_header", resourceCulture);
            }
        }
        
        public static string string_odgr_rw_title {
            get {
                return ResourceManager.GetString("string_odgr_rw_title", resourceCulture);
            }
        }
        
        public static string string_options_add_new_row_on_arrow_down {
            get {
                return ResourceManager.GetString("string_options_add_new_row_on_arrow_down", resourceCulture);
            }
        }
        
        public static string string_options_advanced_header {
            get {
                return ResourceManager.GetString("string_options_advanced_header", resourceCulture);
            }
        }
        
        public static string string_options_alarms_group {
            get {
                return ResourceManager.GetString("string_options_alarms_group", resourceCulture);
            }
        }
        
        public static string string_options_alarms_header {
            get {
                return ResourceManager.GetString("string_options_alarms_header", resourceCulture);
            }
        }
        
        public static string string_options_alarms_prior {
            get {
                return ResourceManager.GetString("string_options_alarms_prior", resourceCulture);
            }
        }
        
        public static string string_options_application_view {
            get {
                return ResourceManager.GetString("string_options_application_view", resourceCulture);
            }
        }
        
        public static string string_options_asck_before_close_app {
            get {
                return ResourceManager.GetString("string_options_asck_before_close_app", resourceCulture);
            }
        }
        
        public static string string_options_authentication_intro {
            get {
                return ResourceManager.GetString("string_options_authentication_intro", resourceCulture);
            }
        }
        
        public static string string_options_authentication_title {
            get {
                return ResourceManager.GetString("string_options_authentication_title", resourceCulture);
            }
        }
        
        public static string string_options_authentication_use {
            get {
                return ResourceManager.GetString("string_options_authentication_use", resourceCulture);
            }
        }
        
        public static string string_options_autosave_header {
            get {
                return ResourceManager.GetString("string_options_autosave_header", resourceCulture);
            }
        }
        
        public static string string_options_autosave_time_header {
            get {
                return ResourceManager.GetString("string_options_autosave_time_header", resourceCulture);
            }
        }
        
        public static string string_options_backup_frequency {
            get {
                return ResourceManager.GetString("string_options_backup_frequency", resourceCulture);
            }
        }
        
        public static string string_options_backup_options_header {
            get {
                return ResourceManager.GetString("string_options_backup_options_header", resourceCulture);
            }
        }
        
        public static string string_options_backup_performing {
            get {
                return ResourceManager.GetString("string_options_backup_performing", resourceCulture);
            }
        }
        
        public static string string_options_backup_period_type_every_time {
            get {
                return ResourceManager.GetString("string_options_backup_period_type_every_time", resourceCulture);
            }
        }
        
        public static string string_options_backup_period_type_none {
            get {
                return ResourceManager.GetString("string_options_backup_period_type_none", resourceCulture);
            }
        }
        
        public static string string_options_backup_period_type_once_a_day {
            get {
                return ResourceManager.GetString("string_options_backup_period_type_once_a_day", resourceCulture);
            }
        }
        
        public static string string_options_backup_period_type_once_a_month {
            get {
                return ResourceManager.GetString("string_options_backup_period_type_once_a_month", resourceCulture);
            }
        }
        
        public static string string_options_backup_period_type_once_a_week {
            get {
                return ResourceManager.GetString("string_options_backup_period_type_once_a_week", resourceCulture);
            }
        }
        
        public static string string_options_circuits_add {
            get {
                return ResourceManager.GetString("string_options_circuits_add", resourceCulture);
            }
        }
        
        public static string string_options_circuits_ask {
            get {
                return ResourceManager.GetString("string_options_circuits_ask", resourceCulture);
            }
        }
        
        public static string string_options_circuits_header {
            get {
                return ResourceManager.GetString("string_options_circuits_header", resourceCulture);
            }
        }
        
        public static string string_options_data_sefety {
            get {
                return ResourceManager.GetString("string_options_data_sefety", resourceCulture);
            }
        }
        
        public static string string_options_doc_render_binary {
            get {
                return ResourceManager.GetString("string_options_doc_render_binary", resourceCulture);
            }
        }
        
        public static string string_options_document_print_headers_everypage {
            get {
                return ResourceManager.GetString("string_options_document_print_headers_everypage", resourceCulture);
            }
        }
        
        public static string string_options_document_print_new_page {
            get {
                return ResourceManager.GetString("string_options_document_print_new_page", resourceCulture);
            }
        }
        
        public static string string_options_document_print_noparse_number {
            get {
                return ResourceManager.GetString("string_options_document_print_noparse_number", resourceCulture);
            }
        }
        
        public static string string_options_document_print_stamp_height {
            get {
                return ResourceManager.GetString("string_options_document_print_stamp_height", resourceCulture);
            }
        }
        
        public static string string_options_document_print_stamp_place {
            get {
                return ResourceManager.GetString("string_options_document_print_stamp_place", resourceCulture);
            }
        }
        
        public static string string_options_document_print_stamp_place_height {
            get {
                return ResourceManager.GetString("string_options_document_print_stamp_place_height", resourceCulture);
            }
        }
        
        public static string string_options_document_print_toc {
            get {
                return ResourceManager.GetString("string_options_document_print_toc", resourceCulture);
            }
        }
        
        public static string string_options_document_print_toc_details {
            get {
                return ResourceManager.GetString("string_options_document_print_toc_details", resourceCulture);
            }
        }
        
        public static string string_options_folder_attachments {
            get {
                return ResourceManager.GetString("string_options_folder_attachments", resourceCulture);
            }
        }
        
        public static string string_options_folder_backup {
            get {
                return ResourceManager.GetString("string_options_folder_backup", resourceCulture);
            }
        }
        
        public static string string_options_folder_export {
            get {
                return ResourceManager.GetString("string_options_folder_export", resourceCulture);
            }
        }
        
        public static string string_options_folder_import {
            get {
                return ResourceManager.GetString("string_options_folder_import", resourceCulture);
            }
        }
        
        public static string string_options_folders_header {
            get {
                return ResourceManager.GetString("string_options_folders_header", resourceCulture);
            }
        }
        
        public static string string_options_font_color {
            get {
                return ResourceManager.GetString("string_options_font_color", resourceCulture);
            }
        }
        
        public static string string_options_font_prot_header {
            get {
                return ResourceManager.GetString("string_options_font_prot_header", resourceCulture);
            }
        }
        
        public static string string_options_font_prot_number {
            get {
                return ResourceManager.GetString("string_options_font_prot_number", resourceCulture);
            }
        }
        
        public static string string_options_font_size {
            get {
                return ResourceManager.GetString("string_options_font_size", resourceCulture);
            }
        }
        
        public static string string_options_fonts {
            get {
                return ResourceManager.GetString("string_options_fonts", resourceCulture);
            }
        }
        
        public static string string_options_footer_meas_date {
            get {
                return ResourceManager.GetString("string_options_footer_meas_date", resourceCulture);
            }
        }
        
        public static string string_options_footer_page_count {
            get {
                return ResourceManager.GetString("string_options_footer_page_count", resourceCulture);
            }
        }
        
        public static string string_options_footer_page_numbers {
            get {
                return ResourceManager.GetString("string_options_footer_page_numbers", resourceCulture);
            }
        }
        
        public static string string_options_footer_report_number {
            get {
                return ResourceManager.GetString("string_options_footer_report_number", resourceCulture);
            }
        }
        
        public static string string_options_footer_textbox_width {
            get {
                return ResourceManager.GetString("string_options_footer_textbox_width", resourceCulture);
            }
        }
        
        public static string string_options_general_settings {
            get {
                return ResourceManager.GetString("string_options_general_settings", resourceCulture);
            }
        }
        
        public static string string_options_header_height {
            get {
                return ResourceManager.GetString("string_options_header_height", resourceCulture);
            }
        }
        
        public static string string_options_import_settings {
            get {
                return ResourceManager.GetString("string_options_import_settings", resourceCulture);
            }
        }
        
        public static string string_options_import_skip {
            get {
                return ResourceManager.GetString("string_options_import_skip", resourceCulture);
            }
        }
        
        public static string string_options_import_skip_customer {
            get {
                return ResourceManager.GetString("string_options_import_skip_customer", resourceCulture);
            }
        }
        
        public static string string_options_import_skip_object {
            get {
                return ResourceManager.GetString("string_options_import_skip_object", resourceCulture);
            }
        }
        
        public static string string_options_pelrivik_password {
            get {
                return ResourceManager.GetString("string_options_pelrivik_password", resourceCulture);
            }
        }
        
        public static string string_options_pelrivik_username {
            get {
                return ResourceManager.GetString("string_options_pelrivik_username", resourceCulture);
            }
        }
        
        public static string string_options_language_second_title {
            get {
                return ResourceManager.GetString("string_options_language_second_title", resourceCulture);
            }
        }
        
        public static string string_options_language_second_use_title {
            get {
                return ResourceManager.GetString("string_options_language_second_use_title", resourceCulture);
            }
        }
        
        public static string string_options_language_title {
            get {
                return ResourceManager.GetString("string_options_language_title", resourceCulture);
            }
        }
        
        public static string string_options_logo_file_filter {
            get {
                return ResourceManager.GetString("string_options_logo_file_filter", resourceCulture);
            }
        }
        
        public static string string_options_mainwindow_header {
            get {
                return ResourceManager.GetString("string_options_mainwindow_header", resourceCulture);
            }
        }
        
        public static string string_options_mainwindow_maincolor {
            get {
                return ResourceManager.GetString("string_options_mainwindow_maincolor", resourceCulture);
            }
        }
        
        public static string string_options_margin_bottom {
            get {
                return ResourceManager.GetString("string_options_margin_bottom", resourceCulture);
            }
        }
        
        public static string string_options_margin_left {
            get {
                return ResourceManager.GetString("string_options_margin_left", resourceCulture);
            }
        }
        
        public static string string_options_margin_reset {
            get {
                return ResourceManager.GetString("string_options_margin_reset", resourceCulture);
            }
        }
        
        public static string string_options_margin_right {
            get {
                return ResourceManager.GetString("string_options_margin_right", resourceCulture);
            }
        }
        
        public static string string_options_margin_top {
            get {
                return ResourceManager.GetString("string_options_margin_top", resourceCulture);
            }
        }
        
        public static string string_options_meas_bkr_c {
            get {
                return ResourceManager.GetString("string_options_meas_bkr_c", resourceCulture);
            }
        }
        
        public static string string_options_meas_bkr_main_value {
            get {
                return ResourceManager.GetString("string_options_meas_bkr_main_value", resourceCulture);
            }
        }
        
        public static string string_options_meas_bkr_p {
            get {
                return ResourceManager.GetString("string_options_meas_bkr_p", resourceCulture);
            }
        }
        
        public static string string_options_meas_bkr_q {
            get {
                return ResourceManager.GetString("string_options_meas_bkr_q", resourceCulture);
            }
        }
        
        public static string string_options_meas_swz_ud_r {
            get {
                return ResourceManager.GetString("string_options_meas_swz_ud_r", resourceCulture);
            }
        }
        
        public static string string_options_meas_swz_uf_55k {
            get {
                return ResourceManager.GetString("string_options_meas_swz_uf_55k", resourceCulture);
            }
        }
        
        public static string string_options_meas_verification_none {
            get {
                return ResourceManager.GetString("string_options_meas_verification_none", resourceCulture);
            }
        }
        
        public static string string_options_meas_verification_notVerified {
            get {
                return ResourceManager.GetString("string_options_meas_verification_notVerified", resourceCulture);
            }
        }
        
        public static string string_options_meas_verification_verified {
            get {
                return ResourceManager.GetString("string_options_meas_verification_verified", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_bkr {
            get {
                return ResourceManager.GetString("string_options_meassettings_bkr", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_common_title {
            get {
                return ResourceManager.GetString("string_options_meassettings_common_title", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_doc {
            get {
                return ResourceManager.GetString("string_options_meassettings_doc", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_grid_row_height {
            get {
                return ResourceManager.GetString("string_options_meassettings_grid_row_height", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_odgr {
            get {
                return ResourceManager.GetString("string_options_meassettings_odgr", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_odgr_cont_show {
            get {
                return ResourceManager.GetString("string_options_meassettings_odgr_cont_show", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_osw {
            get {
                return ResourceManager.GetString("string_options_meassettings_osw", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_osw_ku {
            get {
                return ResourceManager.GetString("string_options_meassettings_osw_ku", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_osw_lum {
            get {
                return ResourceManager.GetString("string_options_meassettings_osw_lum", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_osw_ra {
            get {
                return ResourceManager.GetString("string_options_meassettings_osw_ra", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_osw_ugrl {
            get {
                return ResourceManager.GetString("string_options_meassettings_osw_ugrl", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_pochr {
            get {
                return ResourceManager.GetString("string_options_meassettings_pochr", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_pochr_show_ud {
            get {
                return ResourceManager.GetString("string_options_meassettings_pochr_show_ud", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_rcd {
            get {
                return ResourceManager.GetString("string_options_meassettings_rcd", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_rcd_show_ud {
            get {
                return ResourceManager.GetString("string_options_meassettings_rcd_show_ud", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_result_no {
            get {
                return ResourceManager.GetString("string_options_meassettings_result_no", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_result_width {
            get {
                return ResourceManager.GetString("string_options_meassettings_result_width", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_result_yes {
            get {
                return ResourceManager.GetString("string_options_meassettings_result_yes", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_riso {
            get {
                return ResourceManager.GetString("string_options_meassettings_riso", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_riso_base {
            get {
                return ResourceManager.GetString("string_options_meassettings_riso_base", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_riso_fircolumn_base {
            get {
                return ResourceManager.GetString("string_options_meassettings_riso_fircolumn_base", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_riso_max_printvalue {
            get {
                return ResourceManager.GetString("string_options_meassettings_riso_max_printvalue", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_riso_percent {
            get {
                return ResourceManager.GetString("string_options_meassettings_riso_percent", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_riso_rand_decimals {
            get {
                return ResourceManager.GetString("string_options_meassettings_riso_rand_decimals", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_riso_rw {
            get {
                return ResourceManager.GetString("string_options_meassettings_riso_rw", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_riso_unit {
            get {
                return ResourceManager.GetString("string_options_meassettings_riso_unit", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_riso_unit_auto {
            get {
                return ResourceManager.GetString("string_options_meassettings_riso_unit_auto", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_set_default {
            get {
                return ResourceManager.GetString("string_options_meassettings_set_default", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_swz {
            get {
                return ResourceManager.GetString("string_options_meassettings_swz", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_swz_default_ta {
            get {
                return ResourceManager.GetString("string_options_meassettings_swz_default_ta", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_swz_it_method {
            get {
                return ResourceManager.GetString("string_options_meassettings_swz_it_method", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_swz_tt_show_ud {
            get {
                return ResourceManager.GetString("string_options_meassettings_swz_tt_show_ud", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_symbol_show {
            get {
                return ResourceManager.GetString("string_options_meassettings_symbol_show", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_symbol_width {
            get {
                return ResourceManager.GetString("string_options_meassettings_symbol_width", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_title {
            get {
                return ResourceManager.GetString("string_options_meassettings_title", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_title_desc {
            get {
                return ResourceManager.GetString("string_options_meassettings_title_desc", resourceCulture);
            }
        }
        
        public static string string_options_meassettings_title_desciption {
            get {
                return ResourceManager.GetString("string_options_meassettings_title_desciption", resourceCulture);
            }
        }
        
        public static string string_options_meters_common {
            get {
                return ResourceManager.GetString("string_options_meters_common", resourceCulture);
            }
        }
        
        public static string string_options_meters_common_serialname {
            get {
                return ResourceManager.GetString("string_options_meters_common_serialname", resourceCulture);
            }
        }
        
        public static string string_options_meters_fluke {
            get {
                return ResourceManager.GetString("string_options_meters_fluke", resourceCulture);
            }
        }
        
        public static string string_options_meters_fluke_level_1_descritpion {
            get {
                return ResourceManager.GetString("string_options_meters_fluke_level_1_descritpion", resourceCulture);
            }
        }
        
        public static string string_options_meters_fluke_level_1_skip {
            get {
                return ResourceManager.GetString("string_options_meters_fluke_level_1_skip", resourceCulture);
            }
        }
        
        public static string string_options_meters_fluke_level_2_descritpion {
            get {
                return ResourceManager.GetString("string_options_meters_fluke_level_2_descritpion", resourceCulture);
            }
        }
        
        public static string string_options_meters_fluke_level_2_skip {
            get {
                return ResourceManager.GetString("string_options_meters_fluke_level_2_skip", resourceCulture);
            }
        }
        
        public static string string_options_meters_fluke_level_3_descritpion {
            get {
                return ResourceManager.GetString("string_options_meters_fluke_level_3_descritpion", resourceCulture);
            }
        }
        
        public static string string_options_meters_fluke_level_3_skip {
            get {
                return ResourceManager.GetString("string_options_meters_fluke_level_3_skip", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_autoseq_grouping {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_autoseq_grouping", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_datetime_as_symbol {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_datetime_as_symbol", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_old_level_block_default {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_old_level_block_default", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_old_level_block_descritpion {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_old_level_block_descritpion", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_old_level_connection_default {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_old_level_connection_default", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_old_level_connection_descritpion {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_old_level_connection_descritpion", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_old_level_descritpion_change {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_old_level_descritpion_change", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_old_level_fuse_default {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_old_level_fuse_default", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_old_level_fuse_descritpion {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_old_level_fuse_descritpion", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_old_strut_function {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_old_strut_function", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_prot_node_level {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_prot_node_level", resourceCulture);
            }
        }
        
        public static string string_options_meters_elsalix_skip_empty_results {
            get {
                return ResourceManager.GetString("string_options_meters_elsalix_skip_empty_results", resourceCulture);
            }
        }
        
        public static string string_options_meterssettings_title {
            get {
                return ResourceManager.GetString("string_options_meterssettings_title", resourceCulture);
            }
        }
        
        public static string string_options_meterssettings_title_desc {
            get {
                return ResourceManager.GetString("string_options_meterssettings_title_desc", resourceCulture);
            }
        }
        
        public static string string_options_preview_zomm_mode {
            get {
                return ResourceManager.GetString("string_options_preview_zomm_mode", resourceCulture);
            }
        }
        
        public static string string_options_preview_zoom_percent {
            get {
                return ResourceManager.GetString("string_options_preview_zoom_percent", resourceCulture);
            }
        }
        
        public static string string_options_print_header {
            get {
                return ResourceManager.GetString("string_options_print_header", resourceCulture);
            }
        }
        
        public static string string_options_printpreview {
            get {
                return ResourceManager.GetString("string_options_printpreview", resourceCulture);
            }
        }
        
        public static string string_options_profile {
            get {
                return ResourceManager.GetString("string_options_profile", resourceCulture);
            }
        }
        
        public static string string_options_profile_active {
            get {
                return ResourceManager.GetString("string_options_profile_active", resourceCulture);
            }
        }
        
        public static string string_options_profile_add_tip {
            get {
                return ResourceManager.GetString("string_options_profile_add_tip", resourceCulture);
            }
        }
        
        public static string string_options_profile_customer_show {
            get {
                return ResourceManager.GetString("string_options_profile_customer_show", resourceCulture);
            }
        }
        
        public static string string_options_profile_delete_tip {
            get {
                return ResourceManager.GetString("string_options_profile_delete_tip", resourceCulture);
            }
        }
        
        public static string string_options_profile_header {
            get {
                return ResourceManager.GetString("string_options_profile_header", resourceCulture);
            }
        }
        
        public static string string_options_profile_header_generate_tip {
            get {
                return ResourceManager.GetString("string_options_profile_header_generate_tip", resourceCulture);
            }
        }
        
        public static string string_options_profile_logo_add_tip {
            get {
                return ResourceManager.GetString("string_options_profile_logo_add_tip", resourceCulture);
            }
        }
        
        public static string string_options_profile_logo_delete_tip {
            get {
                return ResourceManager.GetString("string_options_profile_logo_delete_tip", resourceCulture);
            }
        }
        
        public static string string_options_profile_logo_filename {
            get {
                return ResourceManager.GetString("string_options_profile_logo_filename", resourceCulture);
            }
        }
        
        public static string string_options_profile_name {
            get {
                return ResourceManager.GetString("string_options_profile_name", resourceCulture);
            }
        }
        
        public static string string_options_profile_object_show {
            get {
                return ResourceManager.GetString("string_options_profile_object_show", resourceCulture);
            }
        }
        
        public static string string_options_profile_show_header {
            get {
                return ResourceManager.GetString("string_options_profile_show_header", resourceCulture);
            }
        }
        
        public static string string_options_profiles {
            get {
                return ResourceManager.GetString("string_options_profiles", resourceCulture);
            }
        }
        
        public static string string_options_profiles_last_delete_info {
            get {
                return ResourceManager.GetString("string_options_profiles_last_delete_info", resourceCulture);
            }
        }
        
        public static string string_options_program_common {
            get {
                return ResourceManager.GetString("string_options_program_common", resourceCulture);
            }
        }
        
        public static string string_options_programsettings_title {
            get {
                return ResourceManager.GetString("string_options_programsettings_title", resourceCulture);
            }
        }
        
        public static string string_options_protlist_header {
            get {
                return ResourceManager.GetString("string_options_protlist_header", resourceCulture);
            }
        }
        
        public static string string_options_protlist_sort_columdirection {
            get {
                return ResourceManager.GetString("string_options_protlist_sort_columdirection", resourceCulture);
            }
        }
        
        public static string string_options_protlist_sort_columnname {
            get {
                return ResourceManager.GetString("string_options_protlist_sort_columnname", resourceCulture);
            }
        }
        
        public static string string_options_reports_document {
            get {
                return ResourceManager.GetString("string_options_reports_document", resourceCulture);
            }
        }
        
        public static string string_options_reports_footer {
            get {
                return ResourceManager.GetString("string_options_reports_footer", resourceCulture);
            }
        }
        
        public static string string_options_reports_header {
            get {
                return ResourceManager.GetString("string_options_reports_header", resourceCulture);
            }
        }
        
        public static string string_options_reports_margins {
            get {
                return ResourceManager.GetString("string_options_reports_margins", resourceCulture);
            }
        }
        
        public static string string_options_reports_meas_date_format {
            get {
                return ResourceManager.GetString("string_options_reports_meas_date_format", resourceCulture);
            }
        }
        
        public static string string_options_reports_next_date_format {
            get {
                return ResourceManager.GetString("string_options_reports_next_date_format", resourceCulture);
            }
        }
        
        public static string string_options_reports_numbering {
            get {
                return ResourceManager.GetString("string_options_reports_numbering", resourceCulture);
            }
        }
        
        public static string string_options_reports_numbering_format {
            get {
                return ResourceManager.GetString("string_options_reports_numbering_format", resourceCulture);
            }
        }
        
        public static string string_options_reports_numbering_title {
            get {
                return ResourceManager.GetString("string_options_reports_numbering_title", resourceCulture);
            }
        }
        
        public static string string_options_restart {
            get {
                return ResourceManager.GetString("string_options_restart", resourceCulture);
            }
        }
        
        public static string string_options_show_ribbon {
            get {
                return ResourceManager.GetString("string_options_show_ribbon", resourceCulture);
            }
        }
        
        public static string string_options_show_stickers {
            get {
                return ResourceManager.GetString("string_options_show_stickers", resourceCulture);
            }
        }
        
        public static string string_options_show_toolbars {
            get {
                return ResourceManager.GetString("string_options_show_toolbars", resourceCulture);
            }
        }
        
        public static string string_options_style_padding {
            get {
                return ResourceManager.GetString("string_options_style_padding", resourceCulture);
            }
        }
        
        public static string string_options_style_pointnumber {
            get {
                return ResourceManager.GetString("string_options_style_pointnumber", resourceCulture);
            }
        }
        
        public static string string_options_style_protcustomer {
            get {
                return ResourceManager.GetString("string_options_style_protcustomer", resourceCulture);
            }
        }
        
        public static string string_options_style_protfootertext {
            get {
                return ResourceManager.GetString("string_options_style_protfootertext", resourceCulture);
            }
        }
        
        public static string string_options_style_protheadertext {
            get {
                return ResourceManager.GetString("string_options_style_protheadertext", resourceCulture);
            }
        }
        
        public static string string_options_style_protnumber {
            get {
                return ResourceManager.GetString("string_options_style_protnumber", resourceCulture);
            }
        }
        
        public static string string_options_style_protstandardtext {
            get {
                return ResourceManager.GetString("string_options_style_protstandardtext", resourceCulture);
            }
        }
        
        public static string string_options_style_prottableheader {
            get {
                return ResourceManager.GetString("string_options_style_prottableheader", resourceCulture);
            }
        }
        
        public static string string_options_style_prottablelegend {
            get {
                return ResourceManager.GetString("string_options_style_prottablelegend", resourceCulture);
            }
        }
        
        public static string string_options_style_prottabletitletext {
            get {
                return ResourceManager.GetString("string_options_style_prottabletitletext", resourceCulture);
            }
        }
        
        public static string string_options_style_prottablevalue {
            get {
                return ResourceManager.GetString("string_options_style_prottablevalue", resourceCulture);
            }
        }
        
        public static string string_options_style_reset {
            get {
                return ResourceManager.GetString("string_options_style_reset", resourceCulture);
            }
        }
        
        public static string string_options_styles {
            get {
                return ResourceManager.GetString("string_options_styles", resourceCulture);
            }
        }
        
        public static string string_options_version_view {
            get {
                return ResourceManager.GetString("string_options_version_view", resourceCulture);
            }
        }
        
        public static string string_osw_calc_dialog_header {
            get {
                return ResourceManager.GetString("string_osw_calc_dialog_header", resourceCulture);
            }
        }
        
        public static string string_osw_calc_dialog_height {
            get {
                return ResourceManager.GetString("string_osw_calc_dialog_height", resourceCulture);
            }
        }
        
        public static string string_osw_calc_dialog_length {
            get {
                return ResourceManager.GetString("string_osw_calc_dialog_length", resourceCulture);
            }
        }
        
        public static string string_osw_calc_dialog_method_header {
            get {
                return ResourceManager.GetString("string_osw_calc_dialog_method_header", resourceCulture);
            }
        }
        
        public static string string_osw_calc_dialog_method_knowledge {
            get {
                return ResourceManager.GetString("string_osw_calc_dialog_method_knowledge", resourceCulture);
            }
        }
        
        public static string string_osw_calc_dialog_method_standard {
            get {
                return ResourceManager.GetString("string_osw_calc_dialog_method_standard", resourceCulture);
            }
        }
        
        public static string string_osw_calc_dialog_result_header {
            get {
                return ResourceManager.GetString("string_osw_calc_dialog_result_header", resourceCulture);
            }
        }
        
        public static string string_osw_calc_dialog_result_points {
            get {
                return ResourceManager.GetString("string_osw_calc_dialog_result_points", resourceCulture);
            }
        }
        
        public static string string_osw_calc_dialog_title {
            get {
                return ResourceManager.GetString("string_osw_calc_dialog_title", resourceCulture);
            }
        }
        
        public static string string_osw_calc_dialog_width {
            get {
                return ResourceManager.GetString("string_osw_calc_dialog_width", resourceCulture);
            }
        }
        
        public static string string_osw_correction_cause_accuracy {
            get {
                return ResourceManager.GetString("string_osw_correction_cause_accuracy", resourceCulture);
            }
        }
    }
}
