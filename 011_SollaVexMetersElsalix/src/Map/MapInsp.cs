/*
 * Turns fixed inspection item keys, as plain strings, into display text taken from the Resources
 * properties of the language library. A single static method does the whole job with no shared
 * state. It checks the input against a list of known keys and returns the matching resource text.
 * Any input it does not recognise comes back unchanged.
 */
using System;
using SollaVex.Language;

namespace SollaVex.Meters.Elsalix.Map
{
    /// <summary>
    /// The class has no fields, so a result depends only on the argument and on what the Resources
    /// properties return when they are read.
    /// </summary>
    public static class MapInsp
    {
        /// <summary>
        /// The result is either the resource text for a recognised key or the argument itself, so
        /// callers never get null back unless they passed null in.
        /// </summary>
        public static String GetInspCircuit(String Value)
        {
            // Null and empty input is returned before any Equals call; a null argument would
            // otherwise throw NullReferenceException on Value.Equals.
            if( String.IsNullOrEmpty(Value) ) {  return Value; }
            // Branches are tried from top to bottom and the first match wins.
            // String.Equals(string) compares ordinally, so case and trailing characters must match
            // exactly: "Filters" gives string_elsalix_insp_filters, while "filters" or "Filters "
            // falls through unchanged. Keys ending in an underscore are separate entries, so
            // "CP_states" and "CP_states_" both give string_elsalix_insp_evse_cp_states. Adding a
            // key means adding one more branch here.
            if( Value.Equals("Protective_measures") ) { Value = Resources.string_elsalix_insp_protective_measures; }
            else if( Value.Equals("Protection_against_direct_contact") ){ Value = Resources.string_elsalix_insp_protection_against_direct_contact; }
            else if( Value.Equals("Protection_against_indirect_contact") ){ Value = Resources.string_elsalix_insp_protection_against_indirect_contact; }
            else if( Value.Equals("Size_of_conductors") ){ Value = Resources.string_elsalix_insp_size_of_conductors; }
            else if( Value.Equals("Overcurrent_protective_devices") ){ Value = Resources.string_elsalix_insp_overcurrent_protective_devices; }
            else if( Value.Equals("Residual_current_protective_devices") ){ Value = Resources.string_elsalix_insp_residual_current_protective_devices; }
            else if( Value.Equals("Mechanical_condition") ){ Value = Resources.string_elsalix_insp_mechanical_condition; }
            else if( Value.Equals("No_signs_of_damage_overheating") ){ Value = Resources.string_elsalix_insp_no_signs_of_damage_overheating; }
            else if( Value.Equals("No_signs_of_pollution_corrosion") ){ Value = Resources.string_elsalix_insp_no_signs_of_pollution_corrosion; }
            else if( Value.Equals("EnclosureMachine") ){ Value = Resources.string_elsalix_insp_enclosuremachine; }
            else if( Value.Equals("Connection_to_mains") ){ Value = Resources.string_elsalix_insp_connection_to_mains; }
            else if( Value.Equals("Cables_conductors") ){ Value = Resources.string_elsalix_insp_cables_conductors; }
            else if( Value.Equals("Covers_doors") ){ Value = Resources.string_elsalix_insp_covers_doors; }
            else if( Value.Equals("Ventilation") ){ Value = Resources.string_elsalix_insp_ventilation; }
            else if( Value.Equals("Filters") ){ Value = Resources.string_elsalix_insp_filters; }
            else if( Value.Equals("Accessibility_of_safety_devices") ){ Value = Resources.string_elsalix_insp_accessibility_of_safety_devices; }
            else if( Value.Equals("Markings") ){ Value = Resources.string_elsalix_insp_markings; }
            else if( Value.Equals("Safety_warnings_and_markings") ){ Value = Resources.string_elsalix_insp_safety_warnings_and_markings; }
            else if( Value.Equals("Type_plate") ){ Value = Resources.string_elsalix_insp_type_plate; }
            else if( Value.Equals("Documentation") ){ Value = Resources.string_elsalix_insp_documentation; }
            else if( Value.Equals("CP_states") ){ Value = Resources.string_elsalix_insp_evse_cp_states; }
            else if( Value.Equals("A_EVSE") ){ Value = Resources.string_elsalix_insp_evse_a_evse; }
            else if( Value.Equals("B_EVSE") ){ Value = Resources.string_elsalix_insp_evse_b_evse; }
            else if( Value.Equals("C_EVSE") ){ Value = Resources.string_elsalix_insp_evse_c_evse; }
            else if( Value.Equals("E_EVSE") ){ Value = Resources.string_elsalix_insp_evse_e_evse; }
            else if( Value.Equals("PP_Imax") ){ Value = Resources.string_elsalix_insp_evse_pp_imax; }
            else if( Value.Equals("CP_states_") ){ Value = Resources.string_elsalix_insp_evse_cp_states; }
            else if( Value.Equals("A_EVSE_") ){ Value = Resources.string_elsalix_insp_evse_a_evse; }
            else if( Value.Equals("B_EVSE_") ){ Value = Resources.string_elsalix_insp_evse_b_evse; }
            else if( Value.Equals("D_EVSE_") ){ Value = Resources.string_elsalix_insp_evse_d_evse; }
            else if( Value.Equals("E_EVSE_") ){ Value = Resources.string_elsalix_insp_evse_e_evse; }
            else if( Value.Equals("PP_Imax_") ){ Value = Resources.string_elsalix_insp_evse_pp_imax; }
            else if( Value.Equals("Direction_of_rotary_field_at_supply") ){ Value = Resources.string_elsalix_insp_machine_direction_of_rotary_field_at_supply; }
            else if( Value.Equals("Direction_of_rotary_field_at_output_connections") ){ Value = Resources.string_elsalix_insp_machine_direction_of_rotary_field_at_output_connections; }
            else if( Value.Equals("Direction_of_rotation_of_motors") ){ Value = Resources.string_elsalix_insp_machine_direction_of_rotation_of_motors; }
            else if( Value.Equals("Proper_operation_of_safety_and_warning_devices") ){ Value = Resources.string_elsalix_insp_machine_proper_operation_of_safety_and_warning_devices; }
            else if( Value.Equals("Emergency_switches_and_devices") ){ Value = Resources.string_elsalix_insp_machine_emergency_switches_and_devices; }
            else if( Value.Equals("Locking_devices") ){ Value = Resources.string_elsalix_insp_machine_locking_devices; }
            else if( Value.Equals("Warning_devices") ){ Value = Resources.string_elsalix_insp_machine_warning_devices; }

            // A key with no branch, for example "D_EVSE" without the trailing underscore, is
            // returned as the raw key rather than as translated text or an error.
            return Value;
        }
    }
}
