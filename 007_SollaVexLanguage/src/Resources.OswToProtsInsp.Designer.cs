namespace SollaVex.Language
{
	public partial class Resources
	{
		public static string string_osw_correction_cause_cost
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_cause_cost", resourceCulture);
			}
		}

		public static string string_osw_correction_cause_critical
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_cause_critical", resourceCulture);
			}
		}

		public static string string_osw_correction_cause_label
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_cause_label", resourceCulture);
			}
		}

		public static string string_osw_correction_cause_largezise
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_cause_largezise", resourceCulture);
			}
		}

		public static string string_osw_correction_cause_longtime
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_cause_longtime", resourceCulture);
			}
		}

		public static string string_osw_correction_cause_lowdaylight
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_cause_lowdaylight", resourceCulture);
			}
		}

		public static string string_osw_correction_cause_none
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_cause_none", resourceCulture);
			}
		}

		public static string string_osw_correction_cause_shorttime
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_cause_shorttime", resourceCulture);
			}
		}

		public static string string_osw_correction_cause_smallsize
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_cause_smallsize", resourceCulture);
			}
		}

		public static string string_osw_correction_cause_visualcapacity
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_cause_visualcapacity", resourceCulture);
			}
		}

		public static string string_osw_correction_corrected_label
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_corrected_label", resourceCulture);
			}
		}

		public static string string_osw_correction_level_label
		{
			get
			{
				return ResourceManager.GetString("string_osw_correction_level_label", resourceCulture);
			}
		}

		public static string string_osw_dialog_area
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_area", resourceCulture);
			}
		}

		public static string string_osw_dialog_calculated
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_calculated", resourceCulture);
			}
		}

		public static string string_osw_dialog_circuit
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_circuit", resourceCulture);
			}
		}

		public static string string_osw_dialog_em_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_em_description", resourceCulture);
			}
		}

		public static string string_osw_dialog_emaxmin_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_emaxmin_description", resourceCulture);
			}
		}

		public static string string_osw_dialog_ku_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_ku_description", resourceCulture);
			}
		}

		public static string string_osw_dialog_ku_header
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_ku_header", resourceCulture);
			}
		}

		public static string string_osw_dialog_ltime_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_ltime_description", resourceCulture);
			}
		}

		public static string string_osw_dialog_lum_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_lum_description", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_awaryjne
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_awaryjne", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_awaryjneewakuacyjnedrogapas
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_awaryjneewakuacyjnedrogapas", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_awaryjneewakuacyjnedrogasrodek
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_awaryjneewakuacyjnedrogasrodek", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_awaryjneewakuacyjneoswietlenieurzadzenppoz
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_awaryjneewakuacyjneoswietlenieurzadzenppoz", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_awaryjneewakuacyjnestrefaotwarta
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_awaryjneewakuacyjnestrefaotwarta", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_awaryjneewakuacyjnestrefawysokiegoryzyka
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_awaryjneewakuacyjnestrefawysokiegoryzyka", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_awaryjnezapasowe
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_awaryjnezapasowe", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_description", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_miejscepracy_group
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_miejscepracy_group", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_miejscepracyobszarotoczenia
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_miejscepracyobszarotoczenia", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_miejscepracyobszartla
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_miejscepracyobszartla", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_miejscepracyobszarzadania
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_miejscepracyobszarzadania", resourceCulture);
			}
		}

		public static string string_osw_dialog_meas_miejscepracyogolne
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_meas_miejscepracyogolne", resourceCulture);
			}
		}

		public static string string_osw_dialog_newmeas_circuit_label
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_newmeas_circuit_label", resourceCulture);
			}
		}

		public static string string_osw_dialog_newmeas_header
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_newmeas_header", resourceCulture);
			}
		}

		public static string string_osw_dialog_newmeas_number_label
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_newmeas_number_label", resourceCulture);
			}
		}

		public static string string_osw_dialog_newmeas_symbol_label
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_newmeas_symbol_label", resourceCulture);
			}
		}

		public static string string_osw_dialog_ra_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_ra_description", resourceCulture);
			}
		}

		public static string string_osw_dialog_required
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_required", resourceCulture);
			}
		}

		public static string string_osw_dialog_select_standard
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_select_standard", resourceCulture);
			}
		}

		public static string string_osw_dialog_standard_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_standard_description", resourceCulture);
			}
		}

		public static string string_osw_dialog_title
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_title", resourceCulture);
			}
		}

		public static string string_osw_dialog_ugrl_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_ugrl_description", resourceCulture);
			}
		}

		public static string string_osw_dialog_uy_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_uy_description", resourceCulture);
			}
		}

		public static string string_osw_dialog_values_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_dialog_values_description", resourceCulture);
			}
		}

		public static string string_osw_standard_dialog_filter_header
		{
			get
			{
				return ResourceManager.GetString("string_osw_standard_dialog_filter_header", resourceCulture);
			}
		}

		public static string string_osw_standard_dialog_group_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_standard_dialog_group_description", resourceCulture);
			}
		}

		public static string string_osw_standard_dialog_standard_header
		{
			get
			{
				return ResourceManager.GetString("string_osw_standard_dialog_standard_header", resourceCulture);
			}
		}

		public static string string_osw_standard_dialog_title
		{
			get
			{
				return ResourceManager.GetString("string_osw_standard_dialog_title", resourceCulture);
			}
		}

		public static string string_osw_standard_dialog_value_description
		{
			get
			{
				return ResourceManager.GetString("string_osw_standard_dialog_value_description", resourceCulture);
			}
		}

		public static string string_oswl_dialog_calculated_label
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_calculated_label", resourceCulture);
			}
		}

		public static string string_oswl_dialog_circuit
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_circuit", resourceCulture);
			}
		}

		public static string string_oswl_dialog_fill_ew_kolumn_description
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_fill_ew_kolumn_description", resourceCulture);
			}
		}

		public static string string_oswl_dialog_meas_class_description
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_meas_class_description", resourceCulture);
			}
		}

		public static string string_oswl_dialog_meas_description
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_meas_description", resourceCulture);
			}
		}

		public static string string_oswl_dialog_newmeas_description
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_newmeas_description", resourceCulture);
			}
		}

		public static string string_oswl_dialog_newmeas_luminance_label
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_newmeas_luminance_label", resourceCulture);
			}
		}

		public static string string_oswl_dialog_newmeas_number_label
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_newmeas_number_label", resourceCulture);
			}
		}

		public static string string_oswl_dialog_newmeas_uniformity_label
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_newmeas_uniformity_label", resourceCulture);
			}
		}

		public static string string_oswl_dialog_point
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_point", resourceCulture);
			}
		}

		public static string string_oswl_dialog_required_label
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_required_label", resourceCulture);
			}
		}

		public static string string_oswl_dialog_standard_description
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_standard_description", resourceCulture);
			}
		}

		public static string string_oswl_dialog_title
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_title", resourceCulture);
			}
		}

		public static string string_oswl_dialog_u_ogolna
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_u_ogolna", resourceCulture);
			}
		}

		public static string string_oswl_dialog_u_wzdluzna
		{
			get
			{
				return ResourceManager.GetString("string_oswl_dialog_u_wzdluzna", resourceCulture);
			}
		}

		public static string string_prot_deleted_set_archived
		{
			get
			{
				return ResourceManager.GetString("string_prot_deleted_set_archived", resourceCulture);
			}
		}

		public static string string_prot_deleted_set_restored
		{
			get
			{
				return ResourceManager.GetString("string_prot_deleted_set_restored", resourceCulture);
			}
		}

		public static string string_prot_deleted_status_archived
		{
			get
			{
				return ResourceManager.GetString("string_prot_deleted_status_archived", resourceCulture);
			}
		}

		public static string string_prot_deleted_status_deleted
		{
			get
			{
				return ResourceManager.GetString("string_prot_deleted_status_deleted", resourceCulture);
			}
		}

		public static string string_prot_deleted_status_normal
		{
			get
			{
				return ResourceManager.GetString("string_prot_deleted_status_normal", resourceCulture);
			}
		}

		public static string string_prot_printed_set_status_printed
		{
			get
			{
				return ResourceManager.GetString("string_prot_printed_set_status_printed", resourceCulture);
			}
		}

		public static string string_prot_printed_set_status_unprinted
		{
			get
			{
				return ResourceManager.GetString("string_prot_printed_set_status_unprinted", resourceCulture);
			}
		}

		public static string string_prot_rcd_test_current
		{
			get
			{
				return ResourceManager.GetString("string_prot_rcd_test_current", resourceCulture);
			}
		}

		public static string string_prot_rcd_test_test
		{
			get
			{
				return ResourceManager.GetString("string_prot_rcd_test_test", resourceCulture);
			}
		}

		public static string string_prot_rcd_test_time
		{
			get
			{
				return ResourceManager.GetString("string_prot_rcd_test_time", resourceCulture);
			}
		}

		public static string string_prot_set_status
		{
			get
			{
				return ResourceManager.GetString("string_prot_set_status", resourceCulture);
			}
		}

		public static string string_protdefine_column_alignment
		{
			get
			{
				return ResourceManager.GetString("string_protdefine_column_alignment", resourceCulture);
			}
		}

		public static string string_protdefine_column_decimalplaces
		{
			get
			{
				return ResourceManager.GetString("string_protdefine_column_decimalplaces", resourceCulture);
			}
		}

		public static string string_protdefine_column_header
		{
			get
			{
				return ResourceManager.GetString("string_protdefine_column_header", resourceCulture);
			}
		}

		public static string string_protdefine_column_isvisible
		{
			get
			{
				return ResourceManager.GetString("string_protdefine_column_isvisible", resourceCulture);
			}
		}

		public static string string_protdefine_column_legend
		{
			get
			{
				return ResourceManager.GetString("string_protdefine_column_legend", resourceCulture);
			}
		}

		public static string string_protdefine_column_print
		{
			get
			{
				return ResourceManager.GetString("string_protdefine_column_print", resourceCulture);
			}
		}

		public static string string_protdefine_column_printlegend
		{
			get
			{
				return ResourceManager.GetString("string_protdefine_column_printlegend", resourceCulture);
			}
		}

		public static string string_protdefine_column_printwidth
		{
			get
			{
				return ResourceManager.GetString("string_protdefine_column_printwidth", resourceCulture);
			}
		}

		public static string string_protdefine_column_text_alignment
		{
			get
			{
				return ResourceManager.GetString("string_protdefine_column_text_alignment", resourceCulture);
			}
		}

		public static string string_protdefine_column_unit
		{
			get
			{
				return ResourceManager.GetString("string_protdefine_column_unit", resourceCulture);
			}
		}

		public static string string_protdefine_column_width
		{
			get
			{
				return ResourceManager.GetString("string_protdefine_column_width", resourceCulture);
			}
		}

		public static string string_protectionedit_basicdata
		{
			get
			{
				return ResourceManager.GetString("string_protectionedit_basicdata", resourceCulture);
			}
		}

		public static string string_protectionedit_change_characteristic_question
		{
			get
			{
				return ResourceManager.GetString("string_protectionedit_change_characteristic_question", resourceCulture);
			}
		}

		public static string string_protectionedit_manufacturer
		{
			get
			{
				return ResourceManager.GetString("string_protectionedit_manufacturer", resourceCulture);
			}
		}

		public static string string_protectionedit_name
		{
			get
			{
				return ResourceManager.GetString("string_protectionedit_name", resourceCulture);
			}
		}

		public static string string_protectionedit_setchar
		{
			get
			{
				return ResourceManager.GetString("string_protectionedit_setchar", resourceCulture);
			}
		}

		public static string string_protectionedit_title
		{
			get
			{
				return ResourceManager.GetString("string_protectionedit_title", resourceCulture);
			}
		}

		public static string string_protections_current_header
		{
			get
			{
				return ResourceManager.GetString("string_protections_current_header", resourceCulture);
			}
		}

		public static string string_protections_description
		{
			get
			{
				return ResourceManager.GetString("string_protections_description", resourceCulture);
			}
		}

		public static string string_protections_description_overcurrent
		{
			get
			{
				return ResourceManager.GetString("string_protections_description_overcurrent", resourceCulture);
			}
		}

		public static string string_protections_description_rcd
		{
			get
			{
				return ResourceManager.GetString("string_protections_description_rcd", resourceCulture);
			}
		}

		public static string string_protections_manufacturer
		{
			get
			{
				return ResourceManager.GetString("string_protections_manufacturer", resourceCulture);
			}
		}

		public static string string_protections_manul_button
		{
			get
			{
				return ResourceManager.GetString("string_protections_manul_button", resourceCulture);
			}
		}

		public static string string_protections_manul_header
		{
			get
			{
				return ResourceManager.GetString("string_protections_manul_header", resourceCulture);
			}
		}

		public static string string_protections_newname
		{
			get
			{
				return ResourceManager.GetString("string_protections_newname", resourceCulture);
			}
		}

		public static string string_protections_newnamercd
		{
			get
			{
				return ResourceManager.GetString("string_protections_newnamercd", resourceCulture);
			}
		}

		public static string string_protections_protectionedit_in
		{
			get
			{
				return ResourceManager.GetString("string_protections_protectionedit_in", resourceCulture);
			}
		}

		public static string string_protections_time_header
		{
			get
			{
				return ResourceManager.GetString("string_protections_time_header", resourceCulture);
			}
		}

		public static string string_protections_title
		{
			get
			{
				return ResourceManager.GetString("string_protections_title", resourceCulture);
			}
		}

		public static string string_protections_title_overcurrent
		{
			get
			{
				return ResourceManager.GetString("string_protections_title_overcurrent", resourceCulture);
			}
		}

		public static string string_protections_title_rcd
		{
			get
			{
				return ResourceManager.GetString("string_protections_title_rcd", resourceCulture);
			}
		}

		public static string string_protections_trip_current
		{
			get
			{
				return ResourceManager.GetString("string_protections_trip_current", resourceCulture);
			}
		}

		public static string string_protlist
		{
			get
			{
				return ResourceManager.GetString("string_protlist", resourceCulture);
			}
		}

		public static string string_protlist_add
		{
			get
			{
				return ResourceManager.GetString("string_protlist_add", resourceCulture);
			}
		}

		public static string string_protlist_address_header
		{
			get
			{
				return ResourceManager.GetString("string_protlist_address_header", resourceCulture);
			}
		}

		public static string string_protlist_archive
		{
			get
			{
				return ResourceManager.GetString("string_protlist_archive", resourceCulture);
			}
		}

		public static string string_protlist_copylist_to_clipboard
		{
			get
			{
				return ResourceManager.GetString("string_protlist_copylist_to_clipboard", resourceCulture);
			}
		}

		public static string string_protlist_customer_header
		{
			get
			{
				return ResourceManager.GetString("string_protlist_customer_header", resourceCulture);
			}
		}

		public static string string_protlist_date_header
		{
			get
			{
				return ResourceManager.GetString("string_protlist_date_header", resourceCulture);
			}
		}

		public static string string_protlist_delete_confirm
		{
			get
			{
				return ResourceManager.GetString("string_protlist_delete_confirm", resourceCulture);
			}
		}

		public static string string_protlist_deleted
		{
			get
			{
				return ResourceManager.GetString("string_protlist_deleted", resourceCulture);
			}
		}

		public static string string_protlist_edit
		{
			get
			{
				return ResourceManager.GetString("string_protlist_edit", resourceCulture);
			}
		}

		public static string string_protlist_import_from_xml
		{
			get
			{
				return ResourceManager.GetString("string_protlist_import_from_xml", resourceCulture);
			}
		}

		public static string string_protlist_import_fromfile
		{
			get
			{
				return ResourceManager.GetString("string_protlist_import_fromfile", resourceCulture);
			}
		}

		public static string string_protlist_jpg_title
		{
			get
			{
				return ResourceManager.GetString("string_protlist_jpg_title", resourceCulture);
			}
		}

		public static string string_protlist_more_commands
		{
			get
			{
				return ResourceManager.GetString("string_protlist_more_commands", resourceCulture);
			}
		}

		public static string string_protlist_object_header
		{
			get
			{
				return ResourceManager.GetString("string_protlist_object_header", resourceCulture);
			}
		}

		public static string string_protlist_printed
		{
			get
			{
				return ResourceManager.GetString("string_protlist_printed", resourceCulture);
			}
		}

		public static string string_protlist_protdeleted_archived
		{
			get
			{
				return ResourceManager.GetString("string_protlist_protdeleted_archived", resourceCulture);
			}
		}

		public static string string_protlist_protdeleted_deleted
		{
			get
			{
				return ResourceManager.GetString("string_protlist_protdeleted_deleted", resourceCulture);
			}
		}

		public static string string_protlist_protdeleted_normal
		{
			get
			{
				return ResourceManager.GetString("string_protlist_protdeleted_normal", resourceCulture);
			}
		}

		public static string string_protlist_remove_confirm
		{
			get
			{
				return ResourceManager.GetString("string_protlist_remove_confirm", resourceCulture);
			}
		}

		public static string string_protlist_reports_count
		{
			get
			{
				return ResourceManager.GetString("string_protlist_reports_count", resourceCulture);
			}
		}

		public static string string_protlist_send_tometer
		{
			get
			{
				return ResourceManager.GetString("string_protlist_send_tometer", resourceCulture);
			}
		}

		public static string string_protlist_setstatus_header
		{
			get
			{
				return ResourceManager.GetString("string_protlist_setstatus_header", resourceCulture);
			}
		}

		public static string string_protlist_status_header
		{
			get
			{
				return ResourceManager.GetString("string_protlist_status_header", resourceCulture);
			}
		}

		public static string string_protlist_transfer
		{
			get
			{
				return ResourceManager.GetString("string_protlist_transfer", resourceCulture);
			}
		}

		public static string string_protlist_type_header
		{
			get
			{
				return ResourceManager.GetString("string_protlist_type_header", resourceCulture);
			}
		}

		public static string string_protlist_user_header
		{
			get
			{
				return ResourceManager.GetString("string_protlist_user_header", resourceCulture);
			}
		}

		public static string string_protonimport_filter
		{
			get
			{
				return ResourceManager.GetString("string_protonimport_filter", resourceCulture);
			}
		}

		public static string string_protonmobileimport_filter
		{
			get
			{
				return ResourceManager.GetString("string_protonmobileimport_filter", resourceCulture);
			}
		}

		public static string string_protonxmlimport_filter
		{
			get
			{
				return ResourceManager.GetString("string_protonxmlimport_filter", resourceCulture);
			}
		}

		public static string string_prots_addgroup
		{
			get
			{
				return ResourceManager.GetString("string_prots_addgroup", resourceCulture);
			}
		}

		public static string string_prots_addgroup_above
		{
			get
			{
				return ResourceManager.GetString("string_prots_addgroup_above", resourceCulture);
			}
		}

		public static string string_prots_addgroup_functions
		{
			get
			{
				return ResourceManager.GetString("string_prots_addgroup_functions", resourceCulture);
			}
		}

		public static string string_prots_addmeas
		{
			get
			{
				return ResourceManager.GetString("string_prots_addmeas", resourceCulture);
			}
		}

		public static string string_prots_addmvalue
		{
			get
			{
				return ResourceManager.GetString("string_prots_addmvalue", resourceCulture);
			}
		}

		public static string string_prots_addmvalue_above
		{
			get
			{
				return ResourceManager.GetString("string_prots_addmvalue_above", resourceCulture);
			}
		}

		public static string string_prots_address
		{
			get
			{
				return ResourceManager.GetString("string_prots_address", resourceCulture);
			}
		}

		public static string string_prots_aku_q_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_aku_q_legend", resourceCulture);
			}
		}

		public static string string_prots_aku_result_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_aku_result_legend", resourceCulture);
			}
		}

		public static string string_prots_aku_rw_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_aku_rw_legend", resourceCulture);
			}
		}

		public static string string_prots_aku_rww_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_aku_rww_legend", resourceCulture);
			}
		}

		public static string string_prots_aku_t_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_aku_t_legend", resourceCulture);
			}
		}

		public static string string_prots_aku_u_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_aku_u_legend", resourceCulture);
			}
		}

		public static string string_prots_appliance
		{
			get
			{
				return ResourceManager.GetString("string_prots_appliance", resourceCulture);
			}
		}

		public static string string_prots_archived
		{
			get
			{
				return ResourceManager.GetString("string_prots_archived", resourceCulture);
			}
		}

		public static string string_prots_bkr_c_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_bkr_c_legend", resourceCulture);
			}
		}

		public static string string_prots_bkr_p_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_bkr_p_legend", resourceCulture);
			}
		}

		public static string string_prots_bkr_q_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_bkr_q_legend", resourceCulture);
			}
		}

		public static string string_prots_bkr_r_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_bkr_r_legend", resourceCulture);
			}
		}

		public static string string_prots_bkr_result_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_bkr_result_legend", resourceCulture);
			}
		}

		public static string string_prots_bkr_t_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_bkr_t_legend", resourceCulture);
			}
		}

		public static string string_prots_bkr_tw_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_bkr_tw_legend", resourceCulture);
			}
		}

		public static string string_prots_common_costcalc
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_costcalc", resourceCulture);
			}
		}

		public static string string_prots_common_edit
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_edit", resourceCulture);
			}
		}

		public static string string_prots_common_meas_place
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_meas_place", resourceCulture);
			}
		}

		public static string string_prots_common_meas_place_below
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_meas_place_below", resourceCulture);
			}
		}

		public static string string_prots_common_meas_place_end
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_meas_place_end", resourceCulture);
			}
		}

		public static string string_prots_common_preview
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_preview", resourceCulture);
			}
		}

		public static string string_prots_common_result_final_header
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_result_final_header", resourceCulture);
			}
		}

		public static string string_prots_common_result_header
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_result_header", resourceCulture);
			}
		}

		public static string string_prots_common_result_items
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_result_items", resourceCulture);
			}
		}

		public static string string_prots_common_values_allowed
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_values_allowed", resourceCulture);
			}
		}

		public static string string_prots_common_values_measured
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_values_measured", resourceCulture);
			}
		}

		public static string string_prots_common_yesno
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_yesno", resourceCulture);
			}
		}

		public static string string_prots_common_yesnonone_items
		{
			get
			{
				return ResourceManager.GetString("string_prots_common_yesnonone_items", resourceCulture);
			}
		}

		public static string string_prots_comon_circuit
		{
			get
			{
				return ResourceManager.GetString("string_prots_comon_circuit", resourceCulture);
			}
		}

		public static string string_prots_comon_circuit_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_comon_circuit_legend", resourceCulture);
			}
		}

		public static string string_prots_comon_insulation_resistance
		{
			get
			{
				return ResourceManager.GetString("string_prots_comon_insulation_resistance", resourceCulture);
			}
		}

		public static string string_prots_comon_lp
		{
			get
			{
				return ResourceManager.GetString("string_prots_comon_lp", resourceCulture);
			}
		}

		public static string string_prots_comon_lp_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_comon_lp_legend", resourceCulture);
			}
		}

		public static string string_prots_comon_symbol
		{
			get
			{
				return ResourceManager.GetString("string_prots_comon_symbol", resourceCulture);
			}
		}

		public static string string_prots_comon_symbol_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_comon_symbol_legend", resourceCulture);
			}
		}

		public static string string_prots_count_records
		{
			get
			{
				return ResourceManager.GetString("string_prots_count_records", resourceCulture);
			}
		}

		public static string string_prots_customer
		{
			get
			{
				return ResourceManager.GetString("string_prots_customer", resourceCulture);
			}
		}

		public static string string_prots_date_protokol
		{
			get
			{
				return ResourceManager.GetString("string_prots_date_protokol", resourceCulture);
			}
		}

		public static string string_prots_decision
		{
			get
			{
				return ResourceManager.GetString("string_prots_decision", resourceCulture);
			}
		}

		public static string string_prots_delete_record
		{
			get
			{
				return ResourceManager.GetString("string_prots_delete_record", resourceCulture);
			}
		}

		public static string string_prots_delete_records
		{
			get
			{
				return ResourceManager.GetString("string_prots_delete_records", resourceCulture);
			}
		}

		public static string string_prots_documents
		{
			get
			{
				return ResourceManager.GetString("string_prots_documents", resourceCulture);
			}
		}

		public static string string_prots_documents_description
		{
			get
			{
				return ResourceManager.GetString("string_prots_documents_description", resourceCulture);
			}
		}

		public static string string_prots_documents_link
		{
			get
			{
				return ResourceManager.GetString("string_prots_documents_link", resourceCulture);
			}
		}

		public static string string_prots_documents_noprint
		{
			get
			{
				return ResourceManager.GetString("string_prots_documents_noprint", resourceCulture);
			}
		}

		public static string string_prots_documents_notitle
		{
			get
			{
				return ResourceManager.GetString("string_prots_documents_notitle", resourceCulture);
			}
		}

		public static string string_prots_documents_printplace
		{
			get
			{
				return ResourceManager.GetString("string_prots_documents_printplace", resourceCulture);
			}
		}

		public static string string_prots_documents_printplace_begining
		{
			get
			{
				return ResourceManager.GetString("string_prots_documents_printplace_begining", resourceCulture);
			}
		}

		public static string string_prots_documents_printplace_begining_image
		{
			get
			{
				return ResourceManager.GetString("string_prots_documents_printplace_begining_image", resourceCulture);
			}
		}

		public static string string_prots_documents_printplace_end
		{
			get
			{
				return ResourceManager.GetString("string_prots_documents_printplace_end", resourceCulture);
			}
		}

		public static string string_prots_documents_printplace_end_image
		{
			get
			{
				return ResourceManager.GetString("string_prots_documents_printplace_end_image", resourceCulture);
			}
		}

		public static string string_prots_documents_type
		{
			get
			{
				return ResourceManager.GetString("string_prots_documents_type", resourceCulture);
			}
		}

		public static string string_prots_eart_kr
		{
			get
			{
				return ResourceManager.GetString("string_prots_eart_kr", resourceCulture);
			}
		}

		public static string string_prots_generate
		{
			get
			{
				return ResourceManager.GetString("string_prots_generate", resourceCulture);
			}
		}

		public static string string_prots_groups
		{
			get
			{
				return ResourceManager.GetString("string_prots_groups", resourceCulture);
			}
		}

		public static string string_prots_header
		{
			get
			{
				return ResourceManager.GetString("string_prots_header", resourceCulture);
			}
		}

		public static string string_prots_identyfication
		{
			get
			{
				return ResourceManager.GetString("string_prots_identyfication", resourceCulture);
			}
		}

		public static string string_prots_insp_bkrverification
		{
			get
			{
				return ResourceManager.GetString("string_prots_insp_bkrverification", resourceCulture);
			}
		}

		public static string string_prots_insp_cable4wire
		{
			get
			{
				return ResourceManager.GetString("string_prots_insp_cable4wire", resourceCulture);
			}
		}

		public static string string_prots_insp_cable4wire_pe
		{
			get
			{
				return ResourceManager.GetString("string_prots_insp_cable4wire_pe", resourceCulture);
			}
		}

		public static string string_prots_insp_cable5wire
		{
			get
			{
				return ResourceManager.GetString("string_prots_insp_cable5wire", resourceCulture);
			}
		}

		public static string string_prots_insp_circuit_header
		{
			get
			{
				return ResourceManager.GetString("string_prots_insp_circuit_header", resourceCulture);
			}
		}

		public static string string_prots_insp_circuit_legend
		{
			get
			{
				return ResourceManager.GetString("string_prots_insp_circuit_legend", resourceCulture);
			}
		}

		public static string string_prots_insp_initial_verification
		{
			get
			{
				return ResourceManager.GetString("string_prots_insp_initial_verification", resourceCulture);
			}
		}

		public static string string_prots_insp_result_header
		{
			get
			{
				return ResourceManager.GetString("string_prots_insp_result_header", resourceCulture);
			}
		}
	}
}
