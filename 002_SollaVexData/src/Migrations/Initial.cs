/*
 * Builds the data layer's SQL Server schema as an Entity Framework 6 code-first migration: Up
 * creates forty-five tables with identity keys, foreign keys and an index on every foreign key
 * column, and Down removes them all again. The hub is dbo.prot, which points to lookup tables, an
 * object, a customer and a weather row, and owns child rows that disappear with it through
 * cascading deletes. Separate clusters hold transfers, norms with groups and values, circuit
 * groups, and standalone tables for tools, users, sessions and settings. Down must remove every
 * foreign key before any table, because SQL Server refuses to drop a table that a constraint still
 * references.
 */
namespace SollaVex.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Initial : DbMigration
    {
        /// <summary>
        /// The migrator runs this when the migration is applied. Every table gets an int id marked
        /// identity: true as its primary key, so SQL Server numbers new rows and an insert may not
        /// supply an id unless IDENTITY_INSERT is switched on. A c.String with no maxLength becomes
        /// nvarchar(max), and one with maxLength n becomes nvarchar(n), so a longer value is
        /// rejected on save. c.DateTime maps to SQL Server datetime, which holds years 1753 to
        /// 9999, so a non-nullable date column written with DateTime's default of year 1 is
        /// rejected. A ForeignKey without cascadeDelete restricts deletes.
        /// </summary>
        public override void Up()
        {
            // type and rights are required ints and every text column is nullable. No key ties a
            // row here to users or to any other table, so the database enforces nothing about what
            // a row refers to.
            CreateTable(
                "dbo.acl",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        module = c.String(),
                        name = c.String(),
                        description = c.String(),
                        type = c.Int(nullable: false),
                        rights = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // value is the only required string in this table: nvarchar(30) NOT NULL, so a circuit
            // with no value or with 31 characters or more is refused. Circuits reach groups only
            // through dbo.circuts_groups_circuts.
            CreateTable(
                "dbo.circuts",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        value = c.String(nullable: false, maxLength: 30),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // name is capped at 100 characters and may be null. No unique index exists, so two
            // groups may share a name.
            CreateTable(
                "dbo.circuts_groups",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Referenced by objects.customer_id and prot.customer_id1, neither with cascade, so a
            // customer that still has objects or prot rows pointing at it cannot be deleted until
            // those rows are removed or repointed. nip is free text with no format check.
            CreateTable(
                "dbo.customers",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(),
                        nip = c.String(),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // customer_id is required, so every object belongs to exactly one customer. The index
            // on it serves lookups of a customer's objects and the constraint check when a
            // customer is deleted.
            CreateTable(
                "dbo.objects",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(),
                        customer_id = c.Int(nullable: false),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.customers", t => t.customer_id)
                .Index(t => t.customer_id);
            
            // prot_id is a required int but no foreign key is declared on it, so the database
            // accepts any number there, and deleting a prot row leaves its decisions in place.
            CreateTable(
                "dbo.decisions",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        prot_id = c.Int(nullable: false),
                        result = c.Int(nullable: false),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // File content lives in the row itself as varbinary(max) in document, and size is a
            // separate required int that the database does not derive from it. prot_id is
            // nullable, so a document may belong to no prot row; its constraint has no cascade, so
            // a prot row with documents cannot be deleted. user and desc are T-SQL reserved words:
            // EF brackets them, but hand-written SQL must too.
            CreateTable(
                "dbo.documents",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        prot_id = c.Int(),
                        name = c.String(maxLength: 100),
                        desc = c.String(),
                        content_type = c.String(),
                        file_name = c.String(),
                        document = c.Binary(),
                        size = c.Int(nullable: false),
                        create_date = c.DateTime(nullable: false),
                        user = c.String(),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.prot", t => t.prot_id)
                .Index(t => t.prot_id);
            
            // Each of the ten foreign key columns is a nullable int, so a row can be saved with
            // any link unset, and none cascades, so a lookup, object, customer or weather row
            // still used here cannot be deleted. Only customer_id1 is tied to customers;
            // customer_id has neither constraint nor index, so any number is accepted there.
            // date_of_start_work and when_to_next_check need a value on every insert, while
            // fabrication_date, commisioning_date and when_to_check are text: the database neither
            // checks nor orders them as dates, and text values 9 and 10 sort with 10 first.
            CreateTable(
                "dbo.prot",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        type_id = c.Int(),
                        kind_id = c.Int(),
                        _object_id = c.Int(),
                        customer_id = c.Int(),
                        customer_id1 = c.Int(),
                        number = c.String(),
                        manufacturer_number = c.String(),
                        p_nets_id = c.Int(),
                        serial = c.String(),
                        fabrication_date = c.String(),
                        commisioning_date = c.String(),
                        when_to_check = c.String(),
                        remote_protection = c.Boolean(nullable: false),
                        necessary_maitenance = c.String(),
                        earth_kind_id = c.Int(),
                        earth_state_id = c.Int(),
                        earth_type_id = c.Int(),
                        earth_other = c.String(),
                        number_weather = c.String(),
                        note = c.String(),
                        p_weather_id = c.Int(),
                        date_of_start_work = c.DateTime(nullable: false),
                        when_to_next_check = c.DateTime(nullable: false),
                        number_of_calss_precision = c.String(),
                        state = c.String(),
                        amortents = c.String(),
                        status_id = c.Int(),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.objects", t => t._object_id)
                .ForeignKey("dbo.customers", t => t.customer_id1)
                .ForeignKey("dbo.p_earth", t => t.earth_kind_id)
                .ForeignKey("dbo.p_earth_state", t => t.earth_state_id)
                .ForeignKey("dbo.p_earth_type", t => t.earth_type_id)
                .ForeignKey("dbo.p_kind", t => t.kind_id)
                .ForeignKey("dbo.p_nets", t => t.p_nets_id)
                .ForeignKey("dbo.p_status", t => t.status_id)
                .ForeignKey("dbo.p_type", t => t.type_id)
                .ForeignKey("dbo.p_weather", t => t.p_weather_id)
                .Index(t => t.type_id)
                .Index(t => t.kind_id)
                .Index(t => t._object_id)
                .Index(t => t.customer_id1)
                .Index(t => t.p_nets_id)
                .Index(t => t.earth_kind_id)
                .Index(t => t.earth_state_id)
                .Index(t => t.earth_type_id)
                .Index(t => t.p_weather_id)
                .Index(t => t.status_id);
            
            // Referenced by prot.earth_kind_id, not by a column named after this table. name is
            // capped at 100 characters.
            CreateTable(
                "dbo.p_earth",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Referenced by prot.earth_state_id; name is nvarchar(max) and may be null.
            CreateTable(
                "dbo.p_earth_state",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Referenced by prot.earth_type_id, with the same two-column shape as
            // dbo.p_earth_state.
            CreateTable(
                "dbo.p_earth_type",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Referenced by prot.kind_id. quantity is a required int, so every insert must give it
            // a value.
            CreateTable(
                "dbo.p_kind",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        description = c.String(),
                        quantity = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // Attaches meters to prot rows. Deleting a prot row removes its rows here through the
            // cascade, but the meter link restricts, so a meter attached to any prot cannot be
            // deleted. No unique index covers the pair, so the same meter can be attached twice to
            // one prot, each time with its own number and note.
            CreateTable(
                "dbo.p_meters",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        p_id = c.Int(nullable: false),
                        meter_id = c.Int(nullable: false),
                        number = c.String(),
                        note = c.String(),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.prot", t => t.p_id, cascadeDelete: true)
                .ForeignKey("dbo.meters", t => t.meter_id)
                .Index(t => t.p_id)
                .Index(t => t.meter_id);
            
            // Rows here are reached only through p_meters.meter_id; no other table references
            // them.
            CreateTable(
                "dbo.meters",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Referenced by prot.p_nets_id without cascade, so a network row in use cannot be
            // deleted.
            CreateTable(
                "dbo.p_nets",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Removed with their prot row through the cascade. version and _date are required, and
            // no unique index covers p_id with version, so two rows for one prot may carry the
            // same version.
            CreateTable(
                "dbo.p_nextdates",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        p_id = c.Int(nullable: false),
                        version = c.Int(nullable: false),
                        _date = c.DateTime(nullable: false),
                        note = c.String(),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.prot", t => t.p_id, cascadeDelete: true)
                .Index(t => t.p_id);
            
            // Referenced by prot.status_id; like the other lookups, a row still used by a prot
            // cannot be deleted.
            CreateTable(
                "dbo.p_status",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Referenced by prot.type_id; name is capped at 100 characters.
            CreateTable(
                "dbo.p_type",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Assigns users to prot rows. The prot link cascades and the user link restricts, so
            // deleting a prot removes its assignments, while a user with any assignment cannot be
            // deleted. date_start and date_stop may be null, and the database does not check that
            // date_stop comes after date_start.
            CreateTable(
                "dbo.p_users",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        p_id = c.Int(nullable: false),
                        user_id = c.Int(nullable: false),
                        date_start = c.DateTime(),
                        date_stop = c.DateTime(),
                        active = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.prot", t => t.p_id, cascadeDelete: true)
                .ForeignKey("dbo.users", t => t.user_id)
                .Index(t => t.p_id)
                .Index(t => t.user_id);
            
            // No unique index covers login, so two users may share one. name, login and password
            // allow 50 characters, email 100; company and types are required ints and blocked a
            // required bit.
            CreateTable(
                "dbo.users",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 50),
                        login = c.String(maxLength: 50),
                        password = c.String(maxLength: 50),
                        email = c.String(maxLength: 100),
                        company = c.Int(nullable: false),
                        blocked = c.Boolean(nullable: false),
                        types = c.Int(nullable: false),
                        my_path_patterns = c.String(),
                        phone = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Every measurement is stored as text, so the database checks no numbers or units.
            // Referenced by prot.p_weather_id without cascade.
            CreateTable(
                "dbo.p_weather",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        temperature = c.String(),
                        speed = c.String(),
                        direction = c.String(),
                        pressure = c.String(),
                        humidity = c.String(),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Holds a tree of nodes for each prot row: parent_node_id points to another row of
            // this table, and null marks a root. The prot link cascades, but the self-reference
            // does not, so deleting one node that still has children is refused and a subtree must
            // be deleted from its leaves upward. The database does not check that a parent belongs
            // to the same prot or that the links form no cycle.
            CreateTable(
                "dbo.prot_struct",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        prot_id = c.Int(nullable: false),
                        parent_node_id = c.Int(),
                        name = c.String(),
                        phase = c.Int(),
                        created_by_dll = c.String(maxLength: 50),
                        date_modified = c.DateTime(nullable: false),
                        node_order = c.Int(),
                        menu_order = c.Int(),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.prot", t => t.prot_id, cascadeDelete: true)
                .ForeignKey("dbo.prot_struct", t => t.parent_node_id)
                .Index(t => t.prot_id)
                .Index(t => t.parent_node_id);
            
            // Deleting a prot row removes its nodes and, through this cascade, their values as
            // well: prot to prot_struct to m_values. value_numeric, value_boolean and value_date
            // are all required, so each insert fills all three even when the value is a string,
            // and value_date must lie within the datetime range.
            CreateTable(
                "dbo.m_values",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        struct_id = c.Int(nullable: false),
                        column_name = c.String(maxLength: 100),
                        value_string = c.String(),
                        value_numeric = c.Double(nullable: false),
                        value_boolean = c.Boolean(nullable: false),
                        value_date = c.DateTime(nullable: false),
                        value_type = c.Int(nullable: false),
                        base_unit = c.Int(nullable: false),
                        item_order = c.Int(nullable: false),
                        value_name = c.String(maxLength: 100),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.prot_struct", t => t.struct_id, cascadeDelete: true)
                .Index(t => t.struct_id);
            
            // user and module are free text, not keys, so no row here is tied to a users row.
            // Every column except id is nullable.
            CreateTable(
                "dbo.kontrolki",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        user = c.String(),
                        module = c.String(),
                        kontrolka = c.String(),
                        value = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // user is text rather than a users id, and no foreign key exists. _date and
            // disableLogin are required; the other columns are nullable text.
            CreateTable(
                "dbo.login_lockings",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        user = c.String(),
                        module = c.String(),
                        mac_address = c.String(),
                        ip_address = c.String(),
                        sys_info = c.String(),
                        _date = c.DateTime(nullable: false),
                        disableLogin = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // No foreign key ties a session row to users, and session_id has no unique index, so
            // one session id may appear in many rows. event_time is required.
            CreateTable(
                "dbo.login_session",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        log = c.String(),
                        _module = c.String(),
                        session_id = c.String(),
                        user_name = c.String(),
                        event_time = c.DateTime(nullable: false),
                        workstation = c.String(),
                        workstation_user = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // protection_id is required but has no foreign key, so any number is accepted and rows
            // remain when a protection is deleted. All eighteen float columns are non-nullable, so
            // an insert must supply every one of them.
            CreateTable(
                "dbo.m_protections",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        protection_id = c.Int(nullable: false),
                        setIas_int = c.Double(nullable: false),
                        setIe_int = c.Double(nullable: false),
                        setIn_int = c.Double(nullable: false),
                        setIsd_int = c.Double(nullable: false),
                        setTas_int = c.Double(nullable: false),
                        setTe_int = c.Double(nullable: false),
                        setTn_int = c.Double(nullable: false),
                        setTsd_int = c.Double(nullable: false),
                        setUas_int = c.Double(nullable: false),
                        setUen_int = c.Double(nullable: false),
                        multi_Ia_int = c.Double(nullable: false),
                        multi_Ie_int = c.Double(nullable: false),
                        multi_In_int = c.Double(nullable: false),
                        multi_Isd_int = c.Double(nullable: false),
                        multi_tas_int = c.Double(nullable: false),
                        multi_te_int = c.Double(nullable: false),
                        multi_tn_int = c.Double(nullable: false),
                        multi_tsd_int = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // no_ip_Ir and symbolize are required, instruments allows 100 characters, and no other
            // table references this one.
            CreateTable(
                "dbo.m_type",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        description = c.String(),
                        instruments = c.String(maxLength: 100),
                        no_ip_Ir = c.Boolean(nullable: false),
                        symbolize = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // Same value layout as dbo.m_values minus value_boolean, value_date and value_name,
            // plus a required is_filed bit. struct_id has no foreign key, so these rows may name
            // no node and are not removed when a node is deleted.
            CreateTable(
                "dbo.m_values_default",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        struct_id = c.Int(nullable: false),
                        column_name = c.String(maxLength: 100),
                        value_string = c.String(),
                        value_numeric = c.Double(nullable: false),
                        value_type = c.Int(nullable: false),
                        base_unit = c.Int(nullable: false),
                        item_order = c.Int(nullable: false),
                        is_filed = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // No foreign key points here; p_method.method_id holds method ids without a
            // constraint.
            CreateTable(
                "dbo.methods",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // struct_id is required but unconstrained, so a note survives deletion of its node and
            // may name a node that never existed.
            CreateTable(
                "dbo.notes",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        struct_id = c.Int(nullable: false),
                        note = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Each group belongs to one norm and is deleted with it. Values reference groups
            // without cascade, so if any group of a norm still holds values, deleting the norm is
            // refused as a whole. order is a T-SQL reserved word and needs brackets in
            // hand-written SQL.
            CreateTable(
                "dbo.osw_groups",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        description = c.String(),
                        order = c.Int(nullable: false),
                        norm_id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.osw_norms", t => t.norm_id, cascadeDelete: true)
                .Index(t => t.norm_id);
            
            // Top of the chain norm to group to value; deleting a norm reaches its groups by
            // cascade but not their values.
            CreateTable(
                "dbo.osw_norms",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // group_id is nullable, so a value may exist with no group. Its constraint restricts,
            // so a group is deletable only after its values are removed or their group_id cleared.
            CreateTable(
                "dbo.osw_values",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        group_id = c.Int(),
                        value = c.String(maxLength: 100),
                        description = c.String(),
                        order = c.Int(nullable: false),
                        column_name = c.String(),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.osw_groups", t => t.group_id)
                .Index(t => t.group_id);
            
            // method_id is required but has no foreign key to dbo.methods, so the database accepts
            // any number there.
            CreateTable(
                "dbo.p_method",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        method_id = c.Int(nullable: false),
                        name = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Referenced by protections_ia.protection_id; m_protections.protection_id has no
            // constraint to this table. _class is a required float.
            CreateTable(
                "dbo.protections",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        _class = c.Double(nullable: false),
                        konstrukcja = c.String(),
                        _in_numb = c.String(),
                        _in_nastawy = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // protection_id is nullable and its constraint restricts, so a protection with rows
            // here cannot be deleted until they are removed or unlinked. ia_range, wp, k and
            // direction are required; the remaining settings are text.
            CreateTable(
                "dbo.protections_ia",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        protection_id = c.Int(),
                        ia_range = c.Int(nullable: false),
                        wp = c.Double(nullable: false),
                        k = c.Double(nullable: false),
                        wsp = c.String(),
                        dt_t = c.String(),
                        dl_k = c.String(),
                        up_t = c.String(),
                        up_k = c.String(),
                        direction = c.Int(nullable: false),
                        note = c.String(),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.protections", t => t.protection_id)
                .Index(t => t.protection_id);
            
            // No foreign key references this table; name is capped at 50 characters.
            CreateTable(
                "dbo.protections_menufacturers",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.id);
            
            // name allows 100 characters and is not unique; document_path is unbounded text.
            CreateTable(
                "dbo.settings",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        document_path = c.String(),
                        description = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // name allows 100 characters; document_patterns is unbounded text.
            CreateTable(
                "dbo.terms",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 100),
                        document_patterns = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // @class is C#'s escape for a keyword, so the column is named class and holds up to 10
            // characters. The other bounded strings allow 50 and longer input is rejected.
            // complied, chk_dt and acceptance_date are required datetimes, while chk_time is text.
            CreateTable(
                "dbo.tools",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        type = c.Int(nullable: false),
                        invno = c.String(maxLength: 50),
                        serial = c.String(maxLength: 50),
                        name = c.String(maxLength: 50),
                        manufacturer = c.String(maxLength: 50),
                        model = c.String(maxLength: 50),
                        accuracy = c.String(maxLength: 50),
                        @class = c.String(maxLength: 10),
                        _in = c.Int(nullable: false),
                        _out = c.Int(nullable: false),
                        complied = c.DateTime(nullable: false),
                        chk_time = c.String(maxLength: 10),
                        chk_dt = c.DateTime(nullable: false),
                        acceptance_date = c.DateTime(nullable: false),
                        technical_inspection_authority = c.String(),
                        note = c.String(),
                        controls = c.String(),
                        used = c.Boolean(nullable: false),
                        places = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // _object and customer are stored as text of up to 150 characters, not as ids, so no
            // constraint links a transfer to dbo.objects or dbo.customers, and renaming either
            // leaves earlier transfers unchanged.
            CreateTable(
                "dbo.transfers",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        number = c.String(),
                        _object = c.String(maxLength: 150),
                        customer = c.String(maxLength: 150),
                        issued = c.String(),
                        issued_person = c.String(maxLength: 150),
                        receive = c.String(),
                        receive_person = c.String(maxLength: 150),
                        disposition_by = c.String(),
                        return_until = c.String(),
                    })
                .PrimaryKey(t => t.id);
            
            // Mirrors dbo.prot_struct for transfers: nodes are deleted with their transfer through
            // the cascade, but the non-cascading self-reference means a node that still has
            // children cannot be deleted on its own.
            CreateTable(
                "dbo.transfers_struct",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        transfer_id = c.Int(nullable: false),
                        parent_node_id = c.Int(),
                        name = c.String(),
                        phase = c.Int(),
                        created_by_dll = c.String(maxLength: 50),
                        date_modified = c.DateTime(nullable: false),
                        node_order = c.Int(),
                        menu_order = c.Int(),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.transfers_struct", t => t.parent_node_id)
                .ForeignKey("dbo.transfers", t => t.transfer_id, cascadeDelete: true)
                .Index(t => t.parent_node_id)
                .Index(t => t.transfer_id);
            
            // Values hang directly off a transfer, not off a transfers_struct node, and are
            // deleted with it. value_suffix is capped at 50 characters while value_preffix is
            // unbounded.
            CreateTable(
                "dbo.transfers_values",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        transfer_id = c.Int(nullable: false),
                        name = c.String(maxLength: 100),
                        value_string = c.String(),
                        value_numeric = c.Double(nullable: false),
                        value_type = c.Int(nullable: false),
                        value_preffix = c.String(),
                        value_suffix = c.String(maxLength: 50),
                        order = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.transfers", t => t.transfer_id, cascadeDelete: true)
                .Index(t => t.transfer_id);
            
            // Many-to-many link between circuits and groups. Both links cascade, so deleting a
            // circuit or a group removes only its membership rows, never the other side. The table
            // has its own identity id and no unique index on the pair, so one circuit can be
            // stored twice in a group, and a join through here then returns it twice.
            CreateTable(
                "dbo.circuts_groups_circuts",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        group_id = c.Int(nullable: false),
                        circuit_id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.circuts", t => t.circuit_id, cascadeDelete: true)
                .ForeignKey("dbo.circuts_groups", t => t.group_id, cascadeDelete: true)
                .Index(t => t.group_id)
                .Index(t => t.circuit_id);
            
        }
        
        /// <summary>
        /// The migrator runs this when the database is rolled back below this migration; every
        /// table and the rows it holds are dropped. The work runs in three phases: foreign keys,
        /// then indexes, then tables.
        /// </summary>
        public override void Down()
        {
            // Each call names dependent table, column and principal table, from which EF rebuilds
            // the default constraint name it used in Up. These 28 calls cover every constraint Up
            // declared.
            DropForeignKey("dbo.transfers_values", "transfer_id", "dbo.transfers");
            DropForeignKey("dbo.transfers_struct", "transfer_id", "dbo.transfers");
            DropForeignKey("dbo.transfers_struct", "parent_node_id", "dbo.transfers_struct");
            DropForeignKey("dbo.protections_ia", "protection_id", "dbo.protections");
            DropForeignKey("dbo.osw_values", "group_id", "dbo.osw_groups");
            DropForeignKey("dbo.osw_groups", "norm_id", "dbo.osw_norms");
            DropForeignKey("dbo.prot_struct", "prot_id", "dbo.prot");
            DropForeignKey("dbo.prot_struct", "parent_node_id", "dbo.prot_struct");
            DropForeignKey("dbo.m_values", "struct_id", "dbo.prot_struct");
            DropForeignKey("dbo.prot", "p_weather_id", "dbo.p_weather");
            DropForeignKey("dbo.p_users", "p_id", "dbo.prot");
            // With this constraint gone, dbo.users can be dropped before dbo.p_users further down;
            // otherwise SQL Server would refuse because p_users still referenced it.
            DropForeignKey("dbo.p_users", "user_id", "dbo.users");
            DropForeignKey("dbo.prot", "type_id", "dbo.p_type");
            DropForeignKey("dbo.prot", "status_id", "dbo.p_status");
            DropForeignKey("dbo.p_nextdates", "p_id", "dbo.prot");
            DropForeignKey("dbo.prot", "p_nets_id", "dbo.p_nets");
            DropForeignKey("dbo.p_meters", "p_id", "dbo.prot");
            DropForeignKey("dbo.p_meters", "meter_id", "dbo.meters");
            DropForeignKey("dbo.prot", "kind_id", "dbo.p_kind");
            DropForeignKey("dbo.prot", "earth_type_id", "dbo.p_earth_type");
            DropForeignKey("dbo.prot", "earth_state_id", "dbo.p_earth_state");
            DropForeignKey("dbo.prot", "earth_kind_id", "dbo.p_earth");
            DropForeignKey("dbo.documents", "prot_id", "dbo.prot");
            DropForeignKey("dbo.prot", "customer_id1", "dbo.customers");
            DropForeignKey("dbo.prot", "_object_id", "dbo.objects");
            DropForeignKey("dbo.objects", "customer_id", "dbo.customers");
            DropForeignKey("dbo.circuts_groups_circuts", "group_id", "dbo.circuts_groups");
            DropForeignKey("dbo.circuts_groups_circuts", "circuit_id", "dbo.circuts");
            // Each call repeats the column list of one .Index call in Up, from which EF derives
            // the index name; the 28 calls cover every index created there.
            DropIndex("dbo.circuts_groups_circuts", new[] { "group_id" });
            DropIndex("dbo.circuts_groups_circuts", new[] { "circuit_id" });
            DropIndex("dbo.transfers_values", new[] { "transfer_id" });
            DropIndex("dbo.transfers_struct", new[] { "parent_node_id" });
            DropIndex("dbo.transfers_struct", new[] { "transfer_id" });
            DropIndex("dbo.protections_ia", new[] { "protection_id" });
            DropIndex("dbo.osw_values", new[] { "group_id" });
            DropIndex("dbo.osw_groups", new[] { "norm_id" });
            DropIndex("dbo.m_values", new[] { "struct_id" });
            DropIndex("dbo.prot_struct", new[] { "parent_node_id" });
            DropIndex("dbo.prot_struct", new[] { "prot_id" });
            DropIndex("dbo.p_users", new[] { "user_id" });
            DropIndex("dbo.p_users", new[] { "p_id" });
            DropIndex("dbo.p_nextdates", new[] { "p_id" });
            DropIndex("dbo.p_meters", new[] { "meter_id" });
            DropIndex("dbo.p_meters", new[] { "p_id" });
            DropIndex("dbo.prot", new[] { "p_weather_id" });
            DropIndex("dbo.prot", new[] { "p_nets_id" });
            DropIndex("dbo.prot", new[] { "customer_id1" });
            DropIndex("dbo.prot", new[] { "_object_id" });
            DropIndex("dbo.prot", new[] { "earth_type_id" });
            DropIndex("dbo.prot", new[] { "earth_state_id" });
            DropIndex("dbo.prot", new[] { "earth_kind_id" });
            DropIndex("dbo.prot", new[] { "status_id" });
            DropIndex("dbo.prot", new[] { "type_id" });
            DropIndex("dbo.prot", new[] { "kind_id" });
            DropIndex("dbo.documents", new[] { "prot_id" });
            DropIndex("dbo.objects", new[] { "customer_id" });
            // Each of the 45 tables is dropped once. Since no constraint remains, the order of
            // these drops no longer matters.
            DropTable("dbo.circuts_groups_circuts");
            DropTable("dbo.transfers_values");
            DropTable("dbo.transfers_struct");
            DropTable("dbo.transfers");
            DropTable("dbo.tools");
            DropTable("dbo.terms");
            DropTable("dbo.settings");
            DropTable("dbo.protections_menufacturers");
            DropTable("dbo.protections_ia");
            DropTable("dbo.protections");
            DropTable("dbo.p_method");
            DropTable("dbo.osw_values");
            DropTable("dbo.osw_norms");
            DropTable("dbo.osw_groups");
            DropTable("dbo.notes");
            DropTable("dbo.methods");
            DropTable("dbo.m_values_default");
            DropTable("dbo.m_type");
            DropTable("dbo.m_protections");
            DropTable("dbo.login_session");
            DropTable("dbo.login_lockings");
            DropTable("dbo.kontrolki");
            DropTable("dbo.m_values");
            DropTable("dbo.prot_struct");
            DropTable("dbo.p_weather");
            // Drops users before p_users, which referenced it in Up; this succeeds only because
            // the p_users constraint was dropped first.
            DropTable("dbo.users");
            DropTable("dbo.p_users");
            DropTable("dbo.p_type");
            DropTable("dbo.p_status");
            DropTable("dbo.p_nextdates");
            DropTable("dbo.p_nets");
            DropTable("dbo.meters");
            DropTable("dbo.p_meters");
            DropTable("dbo.p_kind");
            DropTable("dbo.p_earth_type");
            DropTable("dbo.p_earth_state");
            DropTable("dbo.p_earth");
            // Drops prot before documents, which still held a prot_id column pointing at it; the
            // earlier removal of that constraint is what permits this.
            DropTable("dbo.prot");
            DropTable("dbo.documents");
            DropTable("dbo.decisions");
            DropTable("dbo.objects");
            DropTable("dbo.customers");
            DropTable("dbo.circuts_groups");
            DropTable("dbo.circuts");
            DropTable("dbo.acl");
        }
    }
}
