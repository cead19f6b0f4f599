/*
 * Declares the entity classes of the business database, one class per table, each made only of
 * public auto-properties whose names are the column names, with no logic. A nullable int such as
 * customer_id holds a key, and a ForeignKey attribute on the matching virtual navigation property
 * tells the mapper which column backs that link. On the one side of a link, the constructor
 * creates an empty HashSet for the collection, so a new instance can take related rows at once.
 * StringLength attributes cap text for validation. Strings without one carry no annotated limit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SollaVex.MdbBusiness
{
    /// <summary>
    /// The class name is used as the table name unless a Table attribute says otherwise, so
    /// renaming the class changes the table it maps to. The row holds generic typed slots: sixteen
    /// nullable doubles, two nullable ints and four strings capped at 64 characters. m_values uses
    /// the same field names, but caps string1 to string4 at 128, so a 100-character string fits
    /// there and fails validation here.
    /// </summary>
    public class circuts
    {
        /// <summary>
        /// No class here has a Key attribute, so the key comes from the mapper's naming convention
        /// on id. As a plain int, it is 0 on a new instance until something sets it.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// A null kind_id means no kind is stored. No navigation property goes with it, so no
        /// related row is loaded through it.
        /// </summary>
        public Nullable<int> kind_id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        [StringLength(64)]
        public string symbol { get; set; }
        public Nullable<int> isgroup { get; set; }
        public Nullable<int> ref1 { get; set; }
        public Nullable<double> value1 { get; set; }
        public Nullable<double> value2 { get; set; }
        public Nullable<double> value3 { get; set; }
        public Nullable<double> value4 { get; set; }
        public Nullable<double> value5 { get; set; }
        public Nullable<double> value6 { get; set; }
        public Nullable<double> value7 { get; set; }
        public Nullable<double> value8 { get; set; }
        public Nullable<double> value9 { get; set; }
        public Nullable<double> value10 { get; set; }
        public Nullable<double> value11 { get; set; }
        public Nullable<double> value12 { get; set; }
        public Nullable<double> value13 { get; set; }
        public Nullable<double> value14 { get; set; }
        public Nullable<int> vinteger1 { get; set; }
        public Nullable<int> vinteger2 { get; set; }
        [StringLength(64)]
        public string string1 { get; set; }
        [StringLength(64)]
        public string string2 { get; set; }
        [StringLength(64)]
        public string string3 { get; set; }
        [StringLength(64)]
        public string string4 { get; set; }
        /// <summary>
        /// Mapping is by name, so declaring value15 and value16 after the string slots has no
        /// effect on which columns they bind to.
        /// </summary>
        public Nullable<double> value15 { get; set; }
        public Nullable<double> value16 { get; set; }
    }

    /// <summary>
    /// Holds contact and address text plus two collections of related rows, objects and prot. The
    /// constructor gives both an empty HashSet, so adding the first object or prot to a new
    /// customer does not meet a null collection.
    /// </summary>
    public class customers
    {
        public customers()
        {
            objects = new HashSet<objects>();
            prot = new HashSet<prot>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string firm { get; set; }
        [StringLength(255)]
        public string address { get; set; }
        [StringLength(128)]
        public string street { get; set; }
        /// <summary>
        /// Validation that reads StringLength rejects a 7-character zip, since the cap is 6, and
        /// any nip over 13 characters.
        /// </summary>
        [StringLength(6)]
        public string zip { get; set; }
        [StringLength(64)]
        public string post { get; set; }
        [StringLength(13)]
        public string nip { get; set; }
        [StringLength(64)]
        public string firstname { get; set; }
        [StringLength(64)]
        public string lastname { get; set; }
        [StringLength(50)]
        public string phone { get; set; }
        [StringLength(50)]
        public string fax { get; set; }
        [StringLength(128)]
        public string email { get; set; }
        /// <summary>
        /// id_txt is a text column kept apart from the int key id. objects.id_txt has the same
        /// 32-character cap.
        /// </summary>
        [StringLength(32)]
        public string id_txt { get; set; }

        /// <summary>
        /// The navigation properties are virtual so a mapper can override them in generated
        /// subclasses. The prot side of this link is set by the ForeignKey attribute on
        /// prot.customers, which names customer_id.
        /// </summary>
        public virtual ICollection<objects> objects { get; set; }
        public virtual ICollection<prot> prot { get; set; }
    }

    /// <summary>
    /// firstline is capped at 255 characters. description has no StringLength, so it has no
    /// annotated limit.
    /// </summary>
    public class decisions
    {
        public int id { get; set; }
        public Nullable<int> kind_id { get; set; }
        [StringLength(255)]
        public string firstline { get; set; }
        public string description { get; set; }
    }

    /// <summary>
    /// Links to at most one prot through prot_id. A null prot_id leaves prot unset. The other end
    /// of the link is prot.documents, which the prot constructor starts as an empty set.
    /// </summary>
    public class documents
    {
        public int id { get; set; }
        public Nullable<int> prot_id { get; set; }
        public Nullable<int> type_id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        [StringLength(255)]
        public string link { get; set; }
        public string details { get; set; }
        /// <summary>
        /// noprint and sort are nullable ints, and nothing in this class limits their range. Code
        /// that reads them must handle null apart from 0.
        /// </summary>
        public Nullable<int> noprint { get; set; }
        public Nullable<int> sort { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("prot_id")]
        public virtual prot prot { get; set; }
    }

    /// <summary>
    /// The Table attribute fixes the table name to kontrolki, the same as the class name, so a
    /// naming convention in the mapper, such as pluralising, cannot change it. The row holds two
    /// nullable dates and ten string slots of up to 255 characters.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("kontrolki")]
    public class kontrolki
    {
        public int id { get; set; }
        public Nullable<int> control_no { get; set; }
        public Nullable<System.DateTime> print_date { get; set; }
        public Nullable<System.DateTime> next_date { get; set; }
        [StringLength(255)]
        public string string1 { get; set; }
        [StringLength(255)]
        public string string2 { get; set; }
        [StringLength(255)]
        public string string3 { get; set; }
        [StringLength(255)]
        public string string4 { get; set; }
        [StringLength(255)]
        public string string5 { get; set; }
        [StringLength(255)]
        public string string6 { get; set; }
        [StringLength(255)]
        public string string7 { get; set; }
        [StringLength(255)]
        public string string8 { get; set; }
        [StringLength(255)]
        public string string9 { get; set; }
        [StringLength(255)]
        public string string10 { get; set; }
    }


    /// <summary>
    /// Holds descriptive and leg_ fields, plus every p_meters row whose meter_id points here
    /// through the ForeignKey on p_meters.meters. The constructor starts that collection empty.
    /// </summary>
    public class meters
    {
        public meters()
        {
            p_meters = new HashSet<p_meters>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }
        [StringLength(64)]
        public string type { get; set; }
        [StringLength(64)]
        public string serial { get; set; }
        /// <summary>
        /// leg_datecheck, add2newprot, leg_print and notactive are nullable ints, not bools, so
        /// readers must handle null apart from 0 and 1.
        /// </summary>
        public Nullable<int> leg_datecheck { get; set; }
        public Nullable<System.DateTime> leg_date { get; set; }
        public Nullable<int> add2newprot { get; set; }
        [StringLength(255)]
        public string leg_doc { get; set; }
        public Nullable<int> leg_print { get; set; }
        public Nullable<int> notactive { get; set; }

        public virtual ICollection<p_meters> p_meters { get; set; }
    }

    /// <summary>
    /// A bare pair of keys, value_id and protection_id, with no navigation properties, so the rows
    /// it pairs are not loaded through this class.
    /// </summary>
    public class m_protections
    {
        public int id { get; set; }
        public Nullable<int> value_id { get; set; }
        public Nullable<int> protection_id { get; set; }
    }

    /// <summary>
    /// Holds eleven visible flags and eleven header strings of up to 50 characters each. The flags
    /// are non-nullable bools, so they are false on a new instance, and a null in their columns
    /// cannot be loaded into them.
    /// </summary>
    public class m_type
    {
        public int id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        public bool visible1 { get; set; }
        public bool visible2 { get; set; }
        public bool visible3 { get; set; }
        public bool visible4 { get; set; }
        public bool visible5 { get; set; }
        public bool visible6 { get; set; }
        public bool visible7 { get; set; }
        public bool visible8 { get; set; }
        public bool visible9 { get; set; }
        public bool visible10 { get; set; }
        public bool visible11 { get; set; }
        [StringLength(50)]
        public string header1 { get; set; }
        [StringLength(50)]
        public string header2 { get; set; }
        [StringLength(50)]
        public string header3 { get; set; }
        [StringLength(50)]
        public string header4 { get; set; }
        [StringLength(50)]
        public string header5 { get; set; }
        [StringLength(50)]
        public string header6 { get; set; }
        [StringLength(50)]
        public string header7 { get; set; }
        [StringLength(50)]
        public string header8 { get; set; }
        [StringLength(50)]
        public string header9 { get; set; }
        [StringLength(50)]
        public string header10 { get; set; }
        [StringLength(50)]
        public string header11 { get; set; }
    }

    /// <summary>
    /// Holds one set of values under a prot_struct node, linked by struct_id. p_id and type_id are
    /// plain columns with no navigation properties, so nothing is loaded through them.
    /// </summary>
    public class m_values
    {
        public int id { get; set; }
        /// <summary>
        /// lp_txt holds at most 4 characters, kept apart from the numeric lp: "12a" passes
        /// validation, "12345" does not.
        /// </summary>
        [StringLength(4)]
        public string lp_txt { get; set; }
        public Nullable<int> lp { get; set; }
        public Nullable<int> p_id { get; set; }
        public Nullable<int> type_id { get; set; }

        [StringLength(255)]
        public string description { get; set; }
        [StringLength(255)]
        public string circuit { get; set; }
        [StringLength(64)]
        public string symbol { get; set; }

        /// <summary>
        /// result is capped at 32 characters and notes at 255.
        /// </summary>
        [StringLength(32)]
        public string result { get; set; }

        [StringLength(255)]
        public string notes { get; set; }

        public Nullable<double> value1 { get; set; }
        public Nullable<double> value2 { get; set; }
        public Nullable<double> value3 { get; set; }

        public Nullable<double> value4 { get; set; }
        public Nullable<double> value5 { get; set; }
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

        public Nullable<int> ref1 { get; set; }

        [StringLength(128)]
        public string string1 { get; set; }
        [StringLength(128)]
        public string string2 { get; set; }
        [StringLength(128)]
        public string string3 { get; set; }
        [StringLength(128)]
        public string string4 { get; set; }

        public Nullable<int> isgroup { get; set; }
        public Nullable<int> vinteger1 { get; set; }
        public Nullable<int> vinteger2 { get; set; }
        /// <summary>
        /// struct_id is the column that the ForeignKey attribute below names, and
        /// prot_struct.m_values is the other end. A value with struct_id 7 therefore shows up in
        /// the m_values collection of node 7 when both are loaded. A null struct_id leaves
        /// prot_struct unset.
        /// </summary>
        public Nullable<int> struct_id { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("struct_id")]
        public virtual prot_struct prot_struct { get; set; }
    }

    /// <summary>
    /// firstline and description have no StringLength, so they carry no annotated cap, unlike
    /// decisions.firstline. notes_number, sort and add2newprot are nullable ints with no range set
    /// here.
    /// </summary>
    public class notes
    {
        public int id { get; set; }
        public Nullable<int> kind_id { get; set; }
        public string firstline { get; set; }
        public string description { get; set; }
        public Nullable<int> notes_number { get; set; }
        public Nullable<int> sort { get; set; }
        public Nullable<int> add2newprot { get; set; }
    }

    /// <summary>
    /// Links to a customer through customer_id and holds prot rows in its prot collection, which
    /// the constructor starts as an empty HashSet. Its descriptive and numeric fields are all
    /// optional except the key.
    /// </summary>
    public class objects
    {
        public objects()
        {
            prot = new HashSet<prot>();
        }

        public int id { get; set; }
        public Nullable<int> customer_id { get; set; }
        [StringLength(128)]
        public string description { get; set; }
        [StringLength(128)]
        public string address { get; set; }
        [StringLength(16)]
        public string voltage { get; set; }
        [StringLength(32)]
        public string id_txt { get; set; }
        public Nullable<int> type { get; set; }
        [StringLength(64)]
        public string serial_number { get; set; }
        [StringLength(64)]
        public string appliance_class { get; set; }
        public Nullable<double> nominal_power { get; set; }
        public Nullable<double> line_length { get; set; }
        public Nullable<double> line_cross { get; set; }
        public Nullable<int> conductors_number { get; set; }
        public Nullable<double> output_voltage { get; set; }
        /// <summary>
        /// The property name is the column name, so renaming it changes the column it maps to,
        /// unless a Column attribute keeps the old name.
        /// </summary>
        [StringLength(64)]
        public string test_stadard { get; set; }
        /// <summary>
        /// test_interval, test_date and test_nextdate are stored on their own. Nothing in this
        /// class works one out from the others.
        /// </summary>
        public Nullable<int> test_interval { get; set; }
        public Nullable<System.DateTime> test_date { get; set; }
        public Nullable<System.DateTime> test_nextdate { get; set; }
        [StringLength(32)]
        public string benning_sequence { get; set; }
        public Nullable<double> nominal_current { get; set; }
        public Nullable<double> impedance_voltage { get; set; }
        [StringLength(64)]
        public string trafo_couplage { get; set; }

        public virtual customers customers { get; set; }
        public virtual ICollection<prot> prot { get; set; }
    }

    /// <summary>
    /// The middle of a three-level chain: each group points to an osw_norms row through norm_id and
    /// holds its osw_values rows in a collection that starts empty.
    /// </summary>
    public class osw_groups
    {
        public osw_groups()
        {
            osw_values = new HashSet<osw_values>();
        }

        public int id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        [StringLength(32)]
        public string reference { get; set; }
        public Nullable<int> norm_id { get; set; }

        public virtual osw_norms osw_norms { get; set; }
        public virtual ICollection<osw_values> osw_values { get; set; }
    }

    /// <summary>
    /// The top of the osw chain, with its osw_groups collection started empty. licdate is a
    /// nullable int, not a DateTime.
    /// </summary>
    public class osw_norms
    {
        public osw_norms()
        {
            osw_groups = new HashSet<osw_groups>();
        }

        public int id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        [StringLength(32)]
        public string reference { get; set; }
        public Nullable<int> licdate { get; set; }

        public virtual ICollection<osw_groups> osw_groups { get; set; }
    }

    /// <summary>
    /// The four value_ doubles are nullable, so an unset value stays null and is not read as 0.
    /// </summary>
    public class osw_values
    {
        public int id { get; set; }
        public Nullable<int> group_id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        public Nullable<double> value_E { get; set; }
        public Nullable<double> value_UGRL { get; set; }
        public Nullable<double> value_RA { get; set; }
        public Nullable<double> value_UY { get; set; }
        [StringLength(32)]
        public string reference { get; set; }
        [StringLength(255)]
        public string notes { get; set; }

        public virtual osw_groups osw_groups { get; set; }
    }

    /// <summary>
    /// The central row. Its Table attribute fixes the table name, and its constructor starts five
    /// collections as empty HashSets. Each of its seven single navigations carries a ForeignKey
    /// attribute naming its scalar column, because columns such as customer_id or meas_weather_id
    /// do not match the navigation names. Without those attributes, the mapper would have to find
    /// the key columns by convention.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("prot")]
    public class prot
    {
        public prot()
        {
            documents = new HashSet<documents>();
            p_meters = new HashSet<p_meters>();
            p_nextdates = new HashSet<p_nextdates>();
            p_users = new HashSet<p_users>();
            prot_struct = new HashSet<prot_struct>();
        }

        public int id { get; set; }
        public Nullable<int> kind_filter { get; set; }
        public Nullable<int> node_filter { get; set; }
        [StringLength(80)]
        public string picture { get; set; }
        public Nullable<System.DateTime> next_date { get; set; }
        public Nullable<int> noalarm { get; set; }
        public Nullable<System.DateTime> print_date { get; set; }
        public Nullable<int> kind_id { get; set; }
        public Nullable<int> type_id { get; set; }
        public Nullable<int> status_id { get; set; }
        public Nullable<int> net_id { get; set; }
        public Nullable<int> customer_id { get; set; }
        /// <summary>
        /// customer_firm and customer_address are columns of this row, capped like customers.firm
        /// (128) and customers.address (255), so text taken from a customer always fits. Nothing in
        /// these classes keeps them in step with the linked customers row.
        /// </summary>
        [StringLength(128)]
        public string customer_firm { get; set; }
        [StringLength(255)]
        public string customer_address { get; set; }
        public Nullable<int> object_id { get; set; }
        /// <summary>
        /// object_description, object_address and object_voltage have the same caps as the matching
        /// objects columns (128, 128, 16). Like the customer text, they are stored apart from the
        /// linked objects row.
        /// </summary>
        [StringLength(128)]
        public string object_description { get; set; }
        [StringLength(128)]
        public string object_address { get; set; }
        [StringLength(16)]
        public string object_voltage { get; set; }
        public Nullable<double> voltage_uo { get; set; }
        public Nullable<double> voltage_ul { get; set; }
        public Nullable<double> voltage_uff { get; set; }
        public Nullable<double> voltage_ufn { get; set; }
        public Nullable<System.DateTime> meas_date { get; set; }
        /// <summary>
        /// meas_temp is a nullable short here but a nullable double on prot_struct. Moving a node
        /// value here needs an explicit cast, which truncates, so 21.7 becomes 21.
        /// </summary>
        public Nullable<short> meas_temp { get; set; }
        public Nullable<int> meas_weather_id { get; set; }
        public Nullable<int> earth_kind_id { get; set; }
        public Nullable<int> earth_state_id { get; set; }
        public Nullable<int> earth_type_id { get; set; }
        public Nullable<double> earth_kr { get; set; }
        public Nullable<int> picture_view { get; set; }
        /// <summary>
        /// notes, decision and add_conditions carry no StringLength, so no annotated cap applies to
        /// them.
        /// </summary>
        public string notes { get; set; }
        public string decision { get; set; }
        public string add_conditions { get; set; }
        public Nullable<double> voltage_prob { get; set; }
        public Nullable<short> printed { get; set; }
        [StringLength(64)]
        public string protect_kind { get; set; }
        public Nullable<int> itneutral { get; set; }
        public Nullable<int> next_date_noprint { get; set; }
        public Nullable<int> nonoparse { get; set; }
        public Nullable<int> pagebreaks { get; set; }
        public Nullable<double> wspwk { get; set; }
        public Nullable<int> kableLcalc { get; set; }
        public Nullable<int> kableTcalc { get; set; }
        public Nullable<double> voltage_probkable { get; set; }
        public Nullable<int> number_sort { get; set; }
        public Nullable<int> deleted { get; set; }
        public Nullable<int> nofrontpage { get; set; }
        public Nullable<int> nolastpage { get; set; }
        public Nullable<int> printformat { get; set; }
        [StringLength(255)]
        public string number_text { get; set; }
        public Nullable<int> kableFELV { get; set; }
        public Nullable<int> object_type { get; set; }
        /// <summary>
        /// user_createdby_id and user_modifyby_id are plain nullable ints with no navigation to
        /// users. Only p_users links this row to users.
        /// </summary>
        public Nullable<int> user_createdby_id { get; set; }
        public Nullable<int> user_modifyby_id { get; set; }

        /// <summary>
        /// Names customer_id as the key of this link. Its other end is customers.prot, so a prot
        /// with customer_id 4 appears in customer 4's prot collection when both are loaded.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("customer_id")]
        public virtual customers customers { get; set; }
        public virtual ICollection<documents> documents { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("object_id")]
        public virtual objects objects { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("kind_id")]
        public virtual p_kind p_kind { get; set; }
        public virtual ICollection<p_meters> p_meters { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("net_id")]
        public virtual p_nets p_nets { get; set; }
        public virtual ICollection<p_nextdates> p_nextdates { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("status_id")]
        public virtual p_status p_status { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("type_id")]
        public virtual p_type p_type { get; set; }
        public virtual ICollection<p_users> p_users { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("meas_weather_id")]
        public virtual p_weather p_weather { get; set; }
        /// <summary>
        /// Holds every prot_struct node whose prot_id is this row's id, at any depth of the tree.
        /// Parent and child links are a separate relationship on prot_struct itself.
        /// </summary>
        public virtual ICollection<prot_struct> prot_struct { get; set; }
    }

    /// <summary>
    /// Holds the protections_ia rows in a collection that starts empty. manufacturer_id and the
    /// manufacturer text are separate columns, and nothing here keeps them consistent.
    /// </summary>
    public class protections
    {
        public protections()
        {
            protections_ia = new HashSet<protections_ia>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }
        public Nullable<int> type { get; set; }
        /// <summary>
        /// in is a C# keyword and cannot be a plain property name, so the property is called _in
        /// and this attribute maps it to the column in. Without the attribute, the mapper would
        /// look for a column named _in.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("in")]
        public Nullable<double> _in { get; set; }
        public Nullable<int> manufacturer_id { get; set; }
        [StringLength(128)]
        public string manufacturer { get; set; }

        public virtual ICollection<protections_ia> protections_ia { get; set; }
    }

    public class protections_ia
    {
        public int id { get; set; }
        public Nullable<int> protection_id { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("in")]
        public Nullable<double> _in { get; set; }
        /// <summary>
        /// Six independent nullable doubles. Any of them may be null while the others are set.
        /// </summary>
        public Nullable<double> t_01 { get; set; }
        public Nullable<double> t_02 { get; set; }
        public Nullable<double> t_04 { get; set; }
        public Nullable<double> t_1 { get; set; }
        public Nullable<double> t_4 { get; set; }
        public Nullable<double> t_5 { get; set; }

        public virtual protections protections { get; set; }
    }

    /// <summary>
    /// A lookup of descriptions of up to 64 characters. protections.manufacturer_id has no
    /// navigation property to it.
    /// </summary>
    public class protections_menufacturers
    {
        public int id { get; set; }
        [StringLength(64)]
        public string description { get; set; }
    }

    /// <summary>
    /// A node of a tree stored under one prot. prot_id ties it to its prot, and parent_node_id ties
    /// it to a parent node in the same table. For example, node 3 with parent_node_id 1 has node 1
    /// as prot_struct_parent and appears in node 1's prot_struct_childs. A node with a null
    /// parent_node_id has no parent. The constructor starts both collections empty.
    /// </summary>
    public class prot_struct
    {
        public prot_struct()
        {
            m_values = new HashSet<m_values>();
            prot_struct_childs = new HashSet<prot_struct>();
        }

        public int id { get; set; }
        public Nullable<int> prot_id { get; set; }
        /// <summary>
        /// Only parent_node_id drives the parent navigation. parent_node_type and node_id are plain
        /// columns that this class does not tie to any row.
        /// </summary>
        public Nullable<int> parent_node_id { get; set; }
        public Nullable<int> parent_node_type { get; set; }
        public Nullable<int> node_id { get; set; }
        public Nullable<int> type { get; set; }
        public Nullable<int> sort { get; set; }
        public Nullable<int> expanded { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        public Nullable<int> selected { get; set; }
        /// <summary>
        /// location and doc have no StringLength, so no annotated cap applies to them.
        /// </summary>
        public string location { get; set; }
        public string doc { get; set; }
        public Nullable<int> net_id { get; set; }
        /// <summary>
        /// These voltage and wspwk doubles have the same names and types as columns on prot, but
        /// are stored per node. Nothing here copies between the two.
        /// </summary>
        public Nullable<double> voltage_uff { get; set; }
        public Nullable<double> voltage_prob { get; set; }
        public Nullable<double> meas_temp { get; set; }
        public Nullable<double> wspwk { get; set; }
        public Nullable<double> voltage_uo { get; set; }
        public Nullable<double> voltage_ul { get; set; }
        public Nullable<int> pagebreaks { get; set; }
        public Nullable<int> printintoc { get; set; }
        public Nullable<int> printtitle { get; set; }

        public virtual ICollection<m_values> m_values { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("prot_id")]
        public virtual prot prot { get; set; }
        /// <summary>
        /// InverseProperty pairs this collection with prot_struct_parent, so both ends describe the
        /// one parent_node_id relationship. Without it, the two self-references could be mapped as
        /// two separate relationships.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("prot_struct_parent")]
        public virtual ICollection<prot_struct> prot_struct_childs { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("parent_node_id")]
        public virtual prot_struct prot_struct_parent { get; set; }
    }

    /// <summary>
    /// A lookup row with a description and a prot collection that the constructor starts empty.
    /// prot has no navigation property that names this class.
    /// </summary>
    public class p_earth
    {
        public p_earth()
        {
            prot = new HashSet<prot>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }

        public virtual ICollection<prot> prot { get; set; }
    }

    /// <summary>
    /// Same shape as p_earth: a description and a prot collection that starts empty, with no
    /// matching navigation on prot.
    /// </summary>
    public class p_earth_state
    {
        public p_earth_state()
        {
            prot = new HashSet<prot>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }

        public virtual ICollection<prot> prot { get; set; }
    }

    /// <summary>
    /// Same shape as p_earth and p_earth_state, again with no navigation on prot that points back
    /// to it.
    /// </summary>
    public class p_earth_type
    {
        public p_earth_type()
        {
            prot = new HashSet<prot>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }

        public virtual ICollection<prot> prot { get; set; }
    }

    /// <summary>
    /// prot.p_kind links here through kind_id, and the prot collection is the other end of that
    /// link. symbol is capped at 8 characters, and pos is a nullable int.
    /// </summary>
    public class p_kind
    {
        public p_kind()
        {
            prot = new HashSet<prot>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }
        [StringLength(8)]
        public string symbol { get; set; }
        public Nullable<int> pos { get; set; }

        public virtual ICollection<prot> prot { get; set; }
    }

    /// <summary>
    /// Joins one prot (p_id) to one meters row (meter_id) and stores its own p_type, p_description,
    /// p_serial and p_leg_doc columns. Their caps match meters.type, description, serial and
    /// leg_doc (64, 128, 64, 255), so values taken from a meters row always fit.
    /// </summary>
    public class p_meters
    {
        public int id { get; set; }
        public Nullable<int> p_id { get; set; }
        public Nullable<int> meter_id { get; set; }
        public Nullable<int> sort { get; set; }
        public Nullable<int> p_leg_print { get; set; }
        [StringLength(64)]
        public string p_type { get; set; }
        [StringLength(128)]
        public string p_description { get; set; }
        [StringLength(64)]
        public string p_serial { get; set; }
        [StringLength(255)]
        public string p_leg_doc { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("meter_id")]
        public virtual meters meters { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("p_id")]
        public virtual prot prot { get; set; }
    }

    /// <summary>
    /// prot.p_nets links here through net_id. prot_struct.net_id has no navigation property, so
    /// nodes are not part of this collection.
    /// </summary>
    public class p_nets
    {
        public p_nets()
        {
            prot = new HashSet<prot>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }

        public virtual ICollection<prot> prot { get; set; }
    }

    /// <summary>
    /// Several rows can point at the same prot through p_id, each with its own next_date, noprint,
    /// noalarm and sort, apart from prot's own next_date and noalarm.
    /// </summary>
    public class p_nextdates
    {
        public int id { get; set; }
        public Nullable<int> p_id { get; set; }
        public Nullable<int> kind_id { get; set; }
        [StringLength(255)]
        public string description { get; set; }
        public Nullable<System.DateTime> next_date { get; set; }
        public Nullable<int> noprint { get; set; }
        public Nullable<int> noalarm { get; set; }
        public Nullable<int> sort { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("p_id")]
        public virtual prot prot { get; set; }
    }

    /// <summary>
    /// color and the two permissions columns are nullable ints, and nothing in this class gives
    /// meaning to their values.
    /// </summary>
    public class p_status
    {
        public p_status()
        {
            prot = new HashSet<prot>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }
        [StringLength(8)]
        public string symbol { get; set; }
        public Nullable<int> pos { get; set; }
        public Nullable<int> print { get; set; }
        public Nullable<int> color { get; set; }
        public Nullable<int> access_permissions { get; set; }
        public Nullable<int> setstatus_permissions { get; set; }

        public virtual ICollection<prot> prot { get; set; }
    }

    /// <summary>
    /// prot.p_type links here through type_id. The prot collection is the other end of that link
    /// and starts empty.
    /// </summary>
    public class p_type
    {
        public p_type()
        {
            prot = new HashSet<prot>();
        }

        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }

        public virtual ICollection<prot> prot { get; set; }
    }

    /// <summary>
    /// Joins a prot to a users row and stores its own name, leg_ and function text. Each cap equals
    /// the matching users column (64, 32 or 255), so values taken from a users row always fit.
    /// </summary>
    public class p_users
    {
        public int id { get; set; }
        /// <summary>
        /// p_id and user_id are nullable, so either prot or users may be null on a row.
        /// </summary>
        public Nullable<int> p_id { get; set; }
        public Nullable<int> user_id { get; set; }
        [StringLength(255)]
        public string user_func { get; set; }
        public Nullable<int> sort { get; set; }
        public Nullable<int> p_leg_print { get; set; }
        [StringLength(64)]
        public string p_firstname { get; set; }
        [StringLength(64)]
        public string p_lastname { get; set; }
        [StringLength(64)]
        public string p_leg_name { get; set; }
        [StringLength(32)]
        public string p_leg_no { get; set; }
        [StringLength(64)]
        public string p_leg_name2 { get; set; }
        [StringLength(32)]
        public string p_leg_no2 { get; set; }
        [StringLength(255)]
        public string p_leg_doc { get; set; }
        [StringLength(255)]
        public string p_leg_stamp { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("user_id")]
        public virtual users users { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("p_id")]
        public virtual prot prot { get; set; }
    }

    /// <summary>
    /// No prot collection here, so the link from prot.p_weather through meas_weather_id can only be
    /// followed from prot.
    /// </summary>
    public class p_weather
    {
        public int id { get; set; }
        [StringLength(128)]
        public string description { get; set; }
    }

    /// <summary>
    /// Each row holds one named parameter with an int slot and a string slot, plus a nullable year.
    /// No attribute here makes param_name unique.
    /// </summary>
    public class settings
    {
        public int id { get; set; }
        public Nullable<int> year { get; set; }
        [StringLength(128)]
        public string param_name { get; set; }
        public Nullable<int> param_int { get; set; }
        public string param_str { get; set; }
    }

    /// <summary>
    /// Holds person and leg_ fields, plus the p_users rows that point here through user_id. The
    /// constructor starts that collection empty. isadmin and notactive are nullable ints, so null
    /// must be handled apart from 0.
    /// </summary>
    public class users
    {
        public users()
        {
            p_users = new HashSet<p_users>();
        }

        public int id { get; set; }
        [StringLength(64)]
        public string firstname { get; set; }
        [StringLength(64)]
        public string lastname { get; set; }
        [StringLength(128)]
        public string firm { get; set; }
        [StringLength(128)]
        public string street { get; set; }
        [StringLength(6)]
        public string zip { get; set; }
        [StringLength(64)]
        public string post { get; set; }
        [StringLength(13)]
        public string nip { get; set; }
        [StringLength(64)]
        public string leg_name { get; set; }
        [StringLength(32)]
        public string leg_no { get; set; }
        [StringLength(128)]
        public string password { get; set; }
        public Nullable<int> leg_datecheck { get; set; }
        public Nullable<System.DateTime> leg_date { get; set; }
        public Nullable<int> add2newprot { get; set; }
        [StringLength(255)]
        public string func { get; set; }
        [StringLength(255)]
        public string leg_doc { get; set; }
        public Nullable<int> leg_print { get; set; }
        [StringLength(64)]
        public string leg_name2 { get; set; }
        [StringLength(32)]
        public string leg_no2 { get; set; }
        public Nullable<System.DateTime> leg_date2 { get; set; }
        public Nullable<int> isadmin { get; set; }
        [StringLength(255)]
        public string leg_stamp { get; set; }
        public Nullable<int> notactive { get; set; }

        public virtual ICollection<p_users> p_users { get; set; }
    }
}
