/*
 * Holds one row of values tied to a transfer: a type id with its short symbol, thirty numbered
 * nullable doubles, five short strings, a set of named measurement values, notes, and a struct id
 * plus four level numbers. Every numeric field is nullable, so a missing value stays null instead
 * of defaulting to zero. The StringLength attributes cap each text field for any validation that
 * honours data annotations.
 */
using System.ComponentModel.DataAnnotations;

namespace SollaVex.Business.Domain
{
using System;

public class transfers_values
{
    public int id { get; set; }
    public Nullable<int> transfer_id { get; set; }
    public Nullable<int> type_id { get; set; }
    [StringLength(255)]
    public string description { get; set; }
    /// <summary>
    /// value1 to value5 sit next to the strings, and value6 to value30 continue the same numbering
    /// further down, so the numbered doubles run from 1 to 30 without gaps.
    /// </summary>
    public Nullable<double> value1 { get; set; }
    public Nullable<double> value2 { get; set; }
    public Nullable<double> value3 { get; set; }
    public Nullable<double> value4 { get; set; }
    public Nullable<double> value5 { get; set; }
    [StringLength(64)]
    public string string1 { get; set; }
    [StringLength(64)]
    public string string2 { get; set; }
    [StringLength(64)]
    public string string3 { get; set; }
    [StringLength(64)]
    public string string4 { get; set; }
    [StringLength(64)]
    public string string5 { get; set; }
    [StringLength(32)]
    public string symbol { get; set; }
    public Nullable<double> value6 { get; set; }
    public Nullable<double> value7 { get; set; }
    public Nullable<double> value8 { get; set; }
    public Nullable<double> value9 { get; set; }
    public Nullable<double> value10 { get; set; }
    public Nullable<double> value11 { get; set; }
    public Nullable<double> value12 { get; set; }
    public Nullable<double> value13 { get; set; }
    public Nullable<double> value14 { get; set; }
    public Nullable<double> value15 { get; set; }
    public Nullable<double> value16 { get; set; }
    public Nullable<double> value17 { get; set; }
    public Nullable<double> value18 { get; set; }
    public Nullable<double> value19 { get; set; }
    public Nullable<double> value20 { get; set; }
    public Nullable<double> value21 { get; set; }
    public Nullable<double> value22 { get; set; }
    public Nullable<double> value23 { get; set; }
    public Nullable<double> value24 { get; set; }
    public Nullable<double> value25 { get; set; }
    public Nullable<double> value26 { get; set; }
    public Nullable<double> value27 { get; set; }
    public Nullable<double> value28 { get; set; }
    public Nullable<double> value29 { get; set; }
    public Nullable<double> value30 { get; set; }
    public Nullable<double> Value_Riso { get; set; }
    public Nullable<double> Value_Uiso { get; set; }
    public Nullable<double> Value_Zs { get; set; }
    public Nullable<double> Value_Rs { get; set; }
    public Nullable<double> Value_Ik { get; set; }
    public Nullable<double> Value_Ul { get; set; }
    public Nullable<double> Value_Idn { get; set; }
    public Nullable<double> Value_Id { get; set; }
    public Nullable<double> Value_td { get; set; }
    public Nullable<double> Value_Ud { get; set; }
    public Nullable<double> Value_Re { get; set; }
    public Nullable<double> Value_R { get; set; }
    [StringLength(255)] 
    public string notes { get; set; }
    public Nullable<double> Value_E { get; set; }
    /// <summary>
    /// struct_id and the four struct level numbers have the same shape as the id and level1_num to
    /// level4_num fields of transfers_struct. Only the plain ids are kept here, with no navigation
    /// property to a node.
    /// </summary>
    public Nullable<int> struct_id { get; set; }
    public Nullable<int> struct_level1_num { get; set; }
    public Nullable<int> struct_level2_num { get; set; }
    public Nullable<int> struct_level3_num { get; set; }
    public Nullable<int> struct_level4_num { get; set; }
    public Nullable<int> id_ref { get; set; }
    /// <summary>
    /// The type symbol is capped at 8 characters, well below the 32 allowed for symbol.
    /// </summary>
    [StringLength(8)]
    public string type_id_symbol { get; set; }

    public virtual transfer transfer { get; set; }
}
}
