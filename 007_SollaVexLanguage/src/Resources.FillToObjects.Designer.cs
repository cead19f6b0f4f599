namespace SollaVex.Language {
    public partial class Resources {
        
        public static string string_fill_rows_add {
            get {
                return ResourceManager.GetString("string_fill_rows_add", resourceCulture);
            }
        }
        
        public static string string_fill_rows_add_below {
            get {
                return ResourceManager.GetString("string_fill_rows_add_below", resourceCulture);
            }
        }
        
        public static string string_fill_rows_add_last {
            get {
                return ResourceManager.GetString("string_fill_rows_add_last", resourceCulture);
            }
        }
        
        public static string string_fill_rows_add_numbers {
            get {
                return ResourceManager.GetString("string_fill_rows_add_numbers", resourceCulture);
            }
        }
        
        public static string string_fill_rows_all {
            get {
                return ResourceManager.GetString("string_fill_rows_all", resourceCulture);
            }
        }
        
        public static string string_fill_rows_selected {
            get {
                return ResourceManager.GetString("string_fill_rows_selected", resourceCulture);
            }
        }
        
        public static string string_fill_sufix {
            get {
                return ResourceManager.GetString("string_fill_sufix", resourceCulture);
            }
        }
        
        public static string string_fill_title {
            get {
                return ResourceManager.GetString("string_fill_title", resourceCulture);
            }
        }
        
        public static string string_groups_description {
            get {
                return ResourceManager.GetString("string_groups_description", resourceCulture);
            }
        }
        
        public static string string_groups_use_desc {
            get {
                return ResourceManager.GetString("string_groups_use_desc", resourceCulture);
            }
        }
        
        public static string string_help_anydesk_label {
            get {
                return ResourceManager.GetString("string_help_anydesk_label", resourceCulture);
            }
        }
        
        public static string string_help_quickassist_label {
            get {
                return ResourceManager.GetString("string_help_quickassist_label", resourceCulture);
            }
        }
        
        public static string string_help_rustdesk_label {
            get {
                return ResourceManager.GetString("string_help_rustdesk_label", resourceCulture);
            }
        }
        
        public static string string_help_select_title {
            get {
                return ResourceManager.GetString("string_help_select_title", resourceCulture);
            }
        }
        
        public static string string_htitaliaimport_filter {
            get {
                return ResourceManager.GetString("string_htitaliaimport_filter", resourceCulture);
            }
        }
        
        public static string string_internet_download_notice {
            get {
                return ResourceManager.GetString("string_internet_download_notice", resourceCulture);
            }
        }
        
        public static string string_internet_downolad_label {
            get {
                return ResourceManager.GetString("string_internet_downolad_label", resourceCulture);
            }
        }
        
        public static string string_internet_install_question {
            get {
                return ResourceManager.GetString("string_internet_install_question", resourceCulture);
            }
        }
        
        public static string string_internet_newversion_info {
            get {
                return ResourceManager.GetString("string_internet_newversion_info", resourceCulture);
            }
        }
        
        public static string string_jpg_filter {
            get {
                return ResourceManager.GetString("string_jpg_filter", resourceCulture);
            }
        }
        
        public static string string_kable_dialog_title {
            get {
                return ResourceManager.GetString("string_kable_dialog_title", resourceCulture);
            }
        }
        
        public static string string_license_type_expert {
            get {
                return ResourceManager.GetString("string_license_type_expert", resourceCulture);
            }
        }
        
        public static string string_lightstandard_title {
            get {
                return ResourceManager.GetString("string_lightstandard_title", resourceCulture);
            }
        }
        
        public static string string_login_dbase {
            get {
                return ResourceManager.GetString("string_login_dbase", resourceCulture);
            }
        }
        
        public static string string_login_password {
            get {
                return ResourceManager.GetString("string_login_password", resourceCulture);
            }
        }
        
        public static string string_login_success_message {
            get {
                return ResourceManager.GetString("string_login_success_message", resourceCulture);
            }
        }
        
        public static string string_login_success_title {
            get {
                return ResourceManager.GetString("string_login_success_title", resourceCulture);
            }
        }
        
        public static string string_login_title {
            get {
                return ResourceManager.GetString("string_login_title", resourceCulture);
            }
        }
        
        public static string string_login_users {
            get {
                return ResourceManager.GetString("string_login_users", resourceCulture);
            }
        }
        
        public static string string_mdbmigrate_title {
            get {
                return ResourceManager.GetString("string_mdbmigrate_title", resourceCulture);
            }
        }
        
        public static string string_menu_about {
            get {
                return ResourceManager.GetString("string_menu_about", resourceCulture);
            }
        }
        
        public static string string_menu_acls {
            get {
                return ResourceManager.GetString("string_menu_acls", resourceCulture);
            }
        }
        
        public static string string_menu_alarms {
            get {
                return ResourceManager.GetString("string_menu_alarms", resourceCulture);
            }
        }
        
        public static string string_menu_circuits {
            get {
                return ResourceManager.GetString("string_menu_circuits", resourceCulture);
            }
        }
        
        public static string string_menu_close_program {
            get {
                return ResourceManager.GetString("string_menu_close_program", resourceCulture);
            }
        }
        
        public static string string_menu_close_program_ {
            get {
                return ResourceManager.GetString("string_menu_close_program_", resourceCulture);
            }
        }
        
        public static string string_menu_database {
            get {
                return ResourceManager.GetString("string_menu_database", resourceCulture);
            }
        }
        
        public static string string_menu_database_backup {
            get {
                return ResourceManager.GetString("string_menu_database_backup", resourceCulture);
            }
        }
        
        public static string string_menu_database_convert_mdb {
            get {
                return ResourceManager.GetString("string_menu_database_convert_mdb", resourceCulture);
            }
        }
        
        public static string string_menu_database_export_docx {
            get {
                return ResourceManager.GetString("string_menu_database_export_docx", resourceCulture);
            }
        }
        
        public static string string_menu_database_export_pdf {
            get {
                return ResourceManager.GetString("string_menu_database_export_pdf", resourceCulture);
            }
        }
        
        public static string string_menu_database_export_rtf {
            get {
                return ResourceManager.GetString("string_menu_database_export_rtf", resourceCulture);
            }
        }
        
        public static string string_menu_database_export_xls {
            get {
                return ResourceManager.GetString("string_menu_database_export_xls", resourceCulture);
            }
        }
        
        public static string string_menu_database_export_xlsx {
            get {
                return ResourceManager.GetString("string_menu_database_export_xlsx", resourceCulture);
            }
        }
        
        public static string string_menu_database_export_xml {
            get {
                return ResourceManager.GetString("string_menu_database_export_xml", resourceCulture);
            }
        }
        
        public static string string_menu_database_import_padfx {
            get {
                return ResourceManager.GetString("string_menu_database_import_padfx", resourceCulture);
            }
        }
        
        public static string string_menu_database_restore {
            get {
                return ResourceManager.GetString("string_menu_database_restore", resourceCulture);
            }
        }
        
        public static string string_menu_decisions {
            get {
                return ResourceManager.GetString("string_menu_decisions", resourceCulture);
            }
        }
        
        public static string string_menu_files {
            get {
                return ResourceManager.GetString("string_menu_files", resourceCulture);
            }
        }
        
        public static string string_menu_files_ {
            get {
                return ResourceManager.GetString("string_menu_files_", resourceCulture);
            }
        }
        
        public static string string_menu_help {
            get {
                return ResourceManager.GetString("string_menu_help", resourceCulture);
            }
        }
        
        public static string string_menu_help_ {
            get {
                return ResourceManager.GetString("string_menu_help_", resourceCulture);
            }
        }
        
        public static string string_menu_home {
            get {
                return ResourceManager.GetString("string_menu_home", resourceCulture);
            }
        }
        
        public static string string_menu_home_ {
            get {
                return ResourceManager.GetString("string_menu_home_", resourceCulture);
            }
        }
        
        public static string string_menu_import_mdf {
            get {
                return ResourceManager.GetString("string_menu_import_mdf", resourceCulture);
            }
        }
        
        public static string string_menu_lightstandards {
            get {
                return ResourceManager.GetString("string_menu_lightstandards", resourceCulture);
            }
        }
        
        public static string string_menu_login {
            get {
                return ResourceManager.GetString("string_menu_login", resourceCulture);
            }
        }
        
        public static string string_menu_meters {
            get {
                return ResourceManager.GetString("string_menu_meters", resourceCulture);
            }
        }
        
        public static string string_menu_objects {
            get {
                return ResourceManager.GetString("string_menu_objects", resourceCulture);
            }
        }
        
        public static string string_menu_options {
            get {
                return ResourceManager.GetString("string_menu_options", resourceCulture);
            }
        }
        
        public static string string_menu_protections {
            get {
                return ResourceManager.GetString("string_menu_protections", resourceCulture);
            }
        }
        
        public static string string_menu_protocols {
            get {
                return ResourceManager.GetString("string_menu_protocols", resourceCulture);
            }
        }
        
        public static string string_menu_protstatuses {
            get {
                return ResourceManager.GetString("string_menu_protstatuses", resourceCulture);
            }
        }
        
        public static string string_menu_prottypes {
            get {
                return ResourceManager.GetString("string_menu_prottypes", resourceCulture);
            }
        }
        
        public static string string_menu_register {
            get {
                return ResourceManager.GetString("string_menu_register", resourceCulture);
            }
        }
        
        public static string string_menu_remotedesk {
            get {
                return ResourceManager.GetString("string_menu_remotedesk", resourceCulture);
            }
        }
        
        public static string string_menu_stickers {
            get {
                return ResourceManager.GetString("string_menu_stickers", resourceCulture);
            }
        }
        
        public static string string_menu_support {
            get {
                return ResourceManager.GetString("string_menu_support", resourceCulture);
            }
        }
        
        public static string string_menu_templates {
            get {
                return ResourceManager.GetString("string_menu_templates", resourceCulture);
            }
        }
        
        public static string string_menu_tools {
            get {
                return ResourceManager.GetString("string_menu_tools", resourceCulture);
            }
        }
        
        public static string string_menu_tools_ {
            get {
                return ResourceManager.GetString("string_menu_tools_", resourceCulture);
            }
        }
        
        public static string string_menu_update {
            get {
                return ResourceManager.GetString("string_menu_update", resourceCulture);
            }
        }
        
        public static string string_menu_update_program {
            get {
                return ResourceManager.GetString("string_menu_update_program", resourceCulture);
            }
        }
        
        public static string string_menu_users {
            get {
                return ResourceManager.GetString("string_menu_users", resourceCulture);
            }
        }
        
        public static string string_menu_view {
            get {
                return ResourceManager.GetString("string_menu_view", resourceCulture);
            }
        }
        
        public static string string_menu_view_ {
            get {
                return ResourceManager.GetString("string_menu_view_", resourceCulture);
            }
        }
        
        public static string string_menu_view_additional {
            get {
                return ResourceManager.GetString("string_menu_view_additional", resourceCulture);
            }
        }
        
        public static string string_menu_view_ekspert {
            get {
                return ResourceManager.GetString("string_menu_view_ekspert", resourceCulture);
            }
        }
        
        public static string string_menu_view_interface {
            get {
                return ResourceManager.GetString("string_menu_view_interface", resourceCulture);
            }
        }
        
        public static string string_menu_view_lumo {
            get {
                return ResourceManager.GetString("string_menu_view_lumo", resourceCulture);
            }
        }
        
        public static string string_menu_view_mainmenu {
            get {
                return ResourceManager.GetString("string_menu_view_mainmenu", resourceCulture);
            }
        }
        
        public static string string_menu_view_pro {
            get {
                return ResourceManager.GetString("string_menu_view_pro", resourceCulture);
            }
        }
        
        public static string string_menu_view_ribbon {
            get {
                return ResourceManager.GetString("string_menu_view_ribbon", resourceCulture);
            }
        }
        
        public static string string_menu_view_stickers {
            get {
                return ResourceManager.GetString("string_menu_view_stickers", resourceCulture);
            }
        }
        
        public static string string_menu_view_type {
            get {
                return ResourceManager.GetString("string_menu_view_type", resourceCulture);
            }
        }
        
        public static string string_menu_website {
            get {
                return ResourceManager.GetString("string_menu_website", resourceCulture);
            }
        }
        
        public static string string_meters_add {
            get {
                return ResourceManager.GetString("string_meters_add", resourceCulture);
            }
        }
        
        public static string string_meters_addtoprot {
            get {
                return ResourceManager.GetString("string_meters_addtoprot", resourceCulture);
            }
        }
        
        public static string string_meters_delete {
            get {
                return ResourceManager.GetString("string_meters_delete", resourceCulture);
            }
        }
        
        public static string string_meters_description {
            get {
                return ResourceManager.GetString("string_meters_description", resourceCulture);
            }
        }
        
        public static string string_meters_edit {
            get {
                return ResourceManager.GetString("string_meters_edit", resourceCulture);
            }
        }
        
        public static string string_meters_inactive_show {
            get {
                return ResourceManager.GetString("string_meters_inactive_show", resourceCulture);
            }
        }
        
        public static string string_meters_leg {
            get {
                return ResourceManager.GetString("string_meters_leg", resourceCulture);
            }
        }
        
        public static string string_meters_leg_alarm {
            get {
                return ResourceManager.GetString("string_meters_leg_alarm", resourceCulture);
            }
        }
        
        public static string string_meters_leg_file {
            get {
                return ResourceManager.GetString("string_meters_leg_file", resourceCulture);
            }
        }
        
        public static string string_meters_leg_file_filter {
            get {
                return ResourceManager.GetString("string_meters_leg_file_filter", resourceCulture);
            }
        }
        
        public static string string_meters_leg_nofile {
            get {
                return ResourceManager.GetString("string_meters_leg_nofile", resourceCulture);
            }
        }
        
        public static string string_meters_leg_print {
            get {
                return ResourceManager.GetString("string_meters_leg_print", resourceCulture);
            }
        }
        
        public static string string_meters_new_name {
            get {
                return ResourceManager.GetString("string_meters_new_name", resourceCulture);
            }
        }
        
        public static string string_meters_notactive {
            get {
                return ResourceManager.GetString("string_meters_notactive", resourceCulture);
            }
        }
        
        public static string string_meters_serial {
            get {
                return ResourceManager.GetString("string_meters_serial", resourceCulture);
            }
        }
        
        public static string string_meters_show_inactive {
            get {
                return ResourceManager.GetString("string_meters_show_inactive", resourceCulture);
            }
        }
        
        public static string string_meters_status {
            get {
                return ResourceManager.GetString("string_meters_status", resourceCulture);
            }
        }
        
        public static string string_meters_title {
            get {
                return ResourceManager.GetString("string_meters_title", resourceCulture);
            }
        }
        
        public static string string_meters_type {
            get {
                return ResourceManager.GetString("string_meters_type", resourceCulture);
            }
        }
        
        public static string string_metrelimport_filter {
            get {
                return ResourceManager.GetString("string_metrelimport_filter", resourceCulture);
            }
        }
        
        public static string string_elsalix_block_function {
            get {
                return ResourceManager.GetString("string_elsalix_block_function", resourceCulture);
            }
        }
        
        public static string string_elsalix_common_frequency {
            get {
                return ResourceManager.GetString("string_elsalix_common_frequency", resourceCulture);
            }
        }
        
        public static string string_elsalix_common_voltage {
            get {
                return ResourceManager.GetString("string_elsalix_common_voltage", resourceCulture);
            }
        }
        
        public static string string_elsalix_connection_function {
            get {
                return ResourceManager.GetString("string_elsalix_connection_function", resourceCulture);
            }
        }
        
        public static string string_elsalix_fuse_function {
            get {
                return ResourceManager.GetString("string_elsalix_fuse_function", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_accessibility_of_safety_devices {
            get {
                return ResourceManager.GetString("string_elsalix_insp_accessibility_of_safety_devices", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_cables_conductors {
            get {
                return ResourceManager.GetString("string_elsalix_insp_cables_conductors", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_connection_to_mains {
            get {
                return ResourceManager.GetString("string_elsalix_insp_connection_to_mains", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_covers_doors {
            get {
                return ResourceManager.GetString("string_elsalix_insp_covers_doors", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_documentation {
            get {
                return ResourceManager.GetString("string_elsalix_insp_documentation", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_enclosuremachine {
            get {
                return ResourceManager.GetString("string_elsalix_insp_enclosuremachine", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_evse_a_evse {
            get {
                return ResourceManager.GetString("string_elsalix_insp_evse_a_evse", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_evse_b_evse {
            get {
                return ResourceManager.GetString("string_elsalix_insp_evse_b_evse", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_evse_c_evse {
            get {
                return ResourceManager.GetString("string_elsalix_insp_evse_c_evse", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_evse_cp_states {
            get {
                return ResourceManager.GetString("string_elsalix_insp_evse_cp_states", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_evse_d_evse {
            get {
                return ResourceManager.GetString("string_elsalix_insp_evse_d_evse", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_evse_e_evse {
            get {
                return ResourceManager.GetString("string_elsalix_insp_evse_e_evse", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_evse_functional_evse {
            get {
                return ResourceManager.GetString("string_elsalix_insp_evse_functional_evse", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_evse_functional_evse_ventilated {
            get {
                return ResourceManager.GetString("string_elsalix_insp_evse_functional_evse_ventilated", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_evse_pp_imax {
            get {
                return ResourceManager.GetString("string_elsalix_insp_evse_pp_imax", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_filters {
            get {
                return ResourceManager.GetString("string_elsalix_insp_filters", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_machine_direction_of_rotary_field_at_output_connections {
            get {
                return ResourceManager.GetString("string_elsalix_insp_machine_direction_of_rotary_field_at_output_connections", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_machine_direction_of_rotary_field_at_supply {
            get {
                return ResourceManager.GetString("string_elsalix_insp_machine_direction_of_rotary_field_at_supply", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_machine_direction_of_rotation_of_motors {
            get {
                return ResourceManager.GetString("string_elsalix_insp_machine_direction_of_rotation_of_motors", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_machine_emergency_switches_and_devices {
            get {
                return ResourceManager.GetString("string_elsalix_insp_machine_emergency_switches_and_devices", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_machine_functional_machine_iec_en_60204 {
            get {
                return ResourceManager.GetString("string_elsalix_insp_machine_functional_machine_iec_en_60204", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_machine_locking_devices {
            get {
                return ResourceManager.GetString("string_elsalix_insp_machine_locking_devices", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_machine_proper_operation_of_safety_and_warning_devices {
            get {
                return ResourceManager.GetString("string_elsalix_insp_machine_proper_operation_of_safety_and_warning_devices", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_machine_warning_devices {
            get {
                return ResourceManager.GetString("string_elsalix_insp_machine_warning_devices", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_markings {
            get {
                return ResourceManager.GetString("string_elsalix_insp_markings", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_mechanical_condition {
            get {
                return ResourceManager.GetString("string_elsalix_insp_mechanical_condition", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_no_signs_of_damage_overheating {
            get {
                return ResourceManager.GetString("string_elsalix_insp_no_signs_of_damage_overheating", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_no_signs_of_pollution_corrosion {
            get {
                return ResourceManager.GetString("string_elsalix_insp_no_signs_of_pollution_corrosion", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_overcurrent_protective_devices {
            get {
                return ResourceManager.GetString("string_elsalix_insp_overcurrent_protective_devices", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_protection_against_direct_contact {
            get {
                return ResourceManager.GetString("string_elsalix_insp_protection_against_direct_contact", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_protection_against_indirect_contact {
            get {
                return ResourceManager.GetString("string_elsalix_insp_protection_against_indirect_contact", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_protective_measures {
            get {
                return ResourceManager.GetString("string_elsalix_insp_protective_measures", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_residual_current_protective_devices {
            get {
                return ResourceManager.GetString("string_elsalix_insp_residual_current_protective_devices", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_safety_warnings_and_markings {
            get {
                return ResourceManager.GetString("string_elsalix_insp_safety_warnings_and_markings", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_size_of_conductors {
            get {
                return ResourceManager.GetString("string_elsalix_insp_size_of_conductors", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_type_plate {
            get {
                return ResourceManager.GetString("string_elsalix_insp_type_plate", resourceCulture);
            }
        }
        
        public static string string_elsalix_insp_ventilation {
            get {
                return ResourceManager.GetString("string_elsalix_insp_ventilation", resourceCulture);
            }
        }
        
        public static string string_elsalix_no_results_info {
            get {
                return ResourceManager.GetString("string_elsalix_no_results_info", resourceCulture);
            }
        }
        
        public static string string_elsalix_object_function {
            get {
                return ResourceManager.GetString("string_elsalix_object_function", resourceCulture);
            }
        }
        
        public static string string_elsalix_struct_function_circuit {
            get {
                return ResourceManager.GetString("string_elsalix_struct_function_circuit", resourceCulture);
            }
        }
        
        public static string string_elsalix_struct_function_prot {
            get {
                return ResourceManager.GetString("string_elsalix_struct_function_prot", resourceCulture);
            }
        }
        
        public static string string_elsalix_struct_function_skip {
            get {
                return ResourceManager.GetString("string_elsalix_struct_function_skip", resourceCulture);
            }
        }
        
        public static string string_elsalix_struct_function_struct {
            get {
                return ResourceManager.GetString("string_elsalix_struct_function_struct", resourceCulture);
            }
        }
        
        public static string string_elsalix_struct_function_symbol {
            get {
                return ResourceManager.GetString("string_elsalix_struct_function_symbol", resourceCulture);
            }
        }
        
        public static string string_elsalix_voltage_inst {
            get {
                return ResourceManager.GetString("string_elsalix_voltage_inst", resourceCulture);
            }
        }
        
        public static string string_mvalues_calculate {
            get {
                return ResourceManager.GetString("string_mvalues_calculate", resourceCulture);
            }
        }
        
        public static string string_mvalues_deletenotes {
            get {
                return ResourceManager.GetString("string_mvalues_deletenotes", resourceCulture);
            }
        }
        
        public static string string_mvalues_group_create {
            get {
                return ResourceManager.GetString("string_mvalues_group_create", resourceCulture);
            }
        }
        
        public static string string_mvalues_newpage {
            get {
                return ResourceManager.GetString("string_mvalues_newpage", resourceCulture);
            }
        }
        
        public static string string_mvalues_notes {
            get {
                return ResourceManager.GetString("string_mvalues_notes", resourceCulture);
            }
        }
        
        public static string string_mvalues_rand1ph {
            get {
                return ResourceManager.GetString("string_mvalues_rand1ph", resourceCulture);
            }
        }
        
        public static string string_mvalues_rand1ph_shifted {
            get {
                return ResourceManager.GetString("string_mvalues_rand1ph_shifted", resourceCulture);
            }
        }
        
        public static string string_mvalues_rand1phl1n {
            get {
                return ResourceManager.GetString("string_mvalues_rand1phl1n", resourceCulture);
            }
        }
        
        public static string string_mvalues_rand1phl1pe {
            get {
                return ResourceManager.GetString("string_mvalues_rand1phl1pe", resourceCulture);
            }
        }
        
        public static string string_mvalues_rand2ph {
            get {
                return ResourceManager.GetString("string_mvalues_rand2ph", resourceCulture);
            }
        }
        
        public static string string_mvalues_rand3ph {
            get {
                return ResourceManager.GetString("string_mvalues_rand3ph", resourceCulture);
            }
        }
        
        public static string string_mvalues_rand3phNoN {
            get {
                return ResourceManager.GetString("string_mvalues_rand3phNoN", resourceCulture);
            }
        }
        
        public static string string_mvalues_randsettings {
            get {
                return ResourceManager.GetString("string_mvalues_randsettings", resourceCulture);
            }
        }
        
        public static string string_mvalues_showsymbol {
            get {
                return ResourceManager.GetString("string_mvalues_showsymbol", resourceCulture);
            }
        }
        
        public static string string_mvalues_specialvalues {
            get {
                return ResourceManager.GetString("string_mvalues_specialvalues", resourceCulture);
            }
        }
        
        public static string string_mvalues_specialvalues_exclamation {
            get {
                return ResourceManager.GetString("string_mvalues_specialvalues_exclamation", resourceCulture);
            }
        }
        
        public static string string_mvalues_specialvalues_exclamationinbracket {
            get {
                return ResourceManager.GetString("string_mvalues_specialvalues_exclamationinbracket", resourceCulture);
            }
        }
        
        public static string string_mvalues_specialvalues_fulfills {
            get {
                return ResourceManager.GetString("string_mvalues_specialvalues_fulfills", resourceCulture);
            }
        }
        
        public static string string_mvalues_specialvalues_good {
            get {
                return ResourceManager.GetString("string_mvalues_specialvalues_good", resourceCulture);
            }
        }
        
        public static string string_mvalues_specialvalues_infinity {
            get {
                return ResourceManager.GetString("string_mvalues_specialvalues_infinity", resourceCulture);
            }
        }
        
        public static string string_mvalues_specialvalues_none {
            get {
                return ResourceManager.GetString("string_mvalues_specialvalues_none", resourceCulture);
            }
        }
        
        public static string string_mvalues_specialvalues_nottested {
            get {
                return ResourceManager.GetString("string_mvalues_specialvalues_nottested", resourceCulture);
            }
        }
        
        public static string string_mvalues_togroup {
            get {
                return ResourceManager.GetString("string_mvalues_togroup", resourceCulture);
            }
        }
        
        public static string string_mvalues_tomvalue {
            get {
                return ResourceManager.GetString("string_mvalues_tomvalue", resourceCulture);
            }
        }
        
        public static string string_nextdates_data {
            get {
                return ResourceManager.GetString("string_nextdates_data", resourceCulture);
            }
        }
        
        public static string string_nextdates_description {
            get {
                return ResourceManager.GetString("string_nextdates_description", resourceCulture);
            }
        }
        
        public static string string_nextdates_noalarm {
            get {
                return ResourceManager.GetString("string_nextdates_noalarm", resourceCulture);
            }
        }
        
        public static string string_nextdates_nodate {
            get {
                return ResourceManager.GetString("string_nextdates_nodate", resourceCulture);
            }
        }
        
        public static string string_notes_getnote {
            get {
                return ResourceManager.GetString("string_notes_getnote", resourceCulture);
            }
        }
        
        public static string string_notes_title {
            get {
                return ResourceManager.GetString("string_notes_title", resourceCulture);
            }
        }
        
        public static string string_objectedit_title {
            get {
                return ResourceManager.GetString("string_objectedit_title", resourceCulture);
            }
        }
        
        public static string string_objectlist {
            get {
                return ResourceManager.GetString("string_objectlist", resourceCulture);
            }
        }
        
        public static string string_objects_address {
            get {
                return ResourceManager.GetString("string_objects_address", resourceCulture);
            }
        }
        
        public static string string_objects_applianceclass {
            get {
                return ResourceManager.GetString("string_objects_applianceclass", resourceCulture);
            }
        }
        
        public static string string_objects_basicdata {
            get {
                return ResourceManager.GetString("string_objects_basicdata", resourceCulture);
            }
        }
        
        public static string string_objects_chagetype {
            get {
                return ResourceManager.GetString("string_objects_chagetype", resourceCulture);
            }
        }
        
        public static string string_objects_conductorsnumber {
            get {
                return ResourceManager.GetString("string_objects_conductorsnumber", resourceCulture);
            }
        }
        
        public static string string_objects_current {
            get {
                return ResourceManager.GetString("string_objects_current", resourceCulture);
            }
        }
        
        public static string string_objects_customername {
            get {
                return ResourceManager.GetString("string_objects_customername", resourceCulture);
            }
        }
        
        public static string string_objects_description {
            get {
                return ResourceManager.GetString("string_objects_description", resourceCulture);
            }
        }
        
        public static string string_objects_detailsdata {
            get {
                return ResourceManager.GetString("string_objects_detailsdata", resourceCulture);
            }
        }
        
        public static string string_objects_email {
            get {
                return ResourceManager.GetString("string_objects_email", resourceCulture);
            }
        }
        
        public static string string_objects_firm {
            get {
                return ResourceManager.GetString("string_objects_firm", resourceCulture);
            }
        }
        
        public static string string_objects_linecross {
            get {
                return ResourceManager.GetString("string_objects_linecross", resourceCulture);
            }
        }
        
        public static string string_objects_linelength {
            get {
                return ResourceManager.GetString("string_objects_linelength", resourceCulture);
            }
        }
        
        public static string string_objects_location {
            get {
                return ResourceManager.GetString("string_objects_location", resourceCulture);
            }
        }
        
        public static string string_objects_name {
            get {
                return ResourceManager.GetString("string_objects_name", resourceCulture);
            }
        }
        
        public static string string_objects_nextdate {
            get {
                return ResourceManager.GetString("string_objects_nextdate", resourceCulture);
            }
        }
        
        public static string string_objects_nominalpower {
            get {
                return ResourceManager.GetString("string_objects_nominalpower", resourceCulture);
            }
        }
        
        public static string string_objects_outputvoltage {
            get {
                return ResourceManager.GetString("string_objects_outputvoltage", resourceCulture);
            }
        }
        
        public static string string_objects_period {
            get {
                return ResourceManager.GetString("string_objects_period", resourceCulture);
            }
        }
        
        public static string string_objects_phone {
            get {
                return ResourceManager.GetString("string_objects_phone", resourceCulture);
            }
        }
        
        public static string string_objects_post {
            get {
                return ResourceManager.GetString("string_objects_post", resourceCulture);
            }
        }
        
        public static string string_objects_room {
            get {
                return ResourceManager.GetString("string_objects_room", resourceCulture);
            }
        }
        
        public static string string_objects_selecttype_title {
            get {
                return ResourceManager.GetString("string_objects_selecttype_title", resourceCulture);
            }
        }
        
        public static string string_objects_selectvoltage {
            get {
                return ResourceManager.GetString("string_objects_selectvoltage", resourceCulture);
            }
        }
        
        public static string string_objects_sequence {
            get {
                return ResourceManager.GetString("string_objects_sequence", resourceCulture);
            }
        }
        
        public static string string_objects_serialnumber {
            get {
                return ResourceManager.GetString("string_objects_serialnumber", resourceCulture);
            }
        }
        
        public static string string_objects_street {
            get {
                return ResourceManager.GetString("string_objects_street", resourceCulture);
            }
        }
        
        public static string string_objects_terms {
            get {
                return ResourceManager.GetString("string_objects_terms", resourceCulture);
            }
        }
        
        public static string string_objects_testdate {
            get {
                return ResourceManager.GetString("string_objects_testdate", resourceCulture);
            }
        }
        
        public static string string_objects_title {
            get {
                return ResourceManager.GetString("string_objects_title", resourceCulture);
            }
        }
        
        public static string string_objects_trafo_couplage {
            get {
                return ResourceManager.GetString("string_objects_trafo_couplage", resourceCulture);
            }
        }
        
        public static string string_objects_trafo_nominalpower {
            get {
                return ResourceManager.GetString("string_objects_trafo_nominalpower", resourceCulture);
            }
        }
        
        public static string string_objects_trafo_outputvoltage {
            get {
                return ResourceManager.GetString("string_objects_trafo_outputvoltage", resourceCulture);
            }
        }
        
        public static string string_objects_trafo_serialnumber {
            get {
                return ResourceManager.GetString("string_objects_trafo_serialnumber", resourceCulture);
            }
        }
    }
}
