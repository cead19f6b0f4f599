/*
 * Entity Framework migration that creates two tables. dbo.prot_session holds one row per session,
 * with an identity key and mostly nullable numeric measures. dbo.prot_session_struct is a pair
 * table linking session ids to struct ids. Up builds both tables, and Down drops them in reverse
 * order. The pair table declares no foreign keys here, so the database itself does not check that
 * its ids exist in either table.
 */
namespace SollaVex.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Initial10 : DbMigration {
        /// <summary>
        /// Only id is non-nullable. Every other column, including the counts and times stored as
        /// doubles, may be null, so rows can be inserted with any subset of measures filled.
        /// </summary>
        public override void Up() {
            // id is an identity column, so the database assigns it on insert. configuration is
            // capped at 8 characters, and name and args at 255, so longer values fail when saved.
            CreateTable(
                "dbo.prot_session",
                c => new {
                    id = c.Int(nullable: false, identity: true),
                    machine = c.Int(),
                    process = c.Int(),
                    name = c.String(maxLength: 255),
                    ip_address = c.Double(),
                    start_time = c.Double(),
                    time_zone_bias = c.Double(),
                    end_time = c.Double(),
                    duration = c.Double(),
                    user = c.String(maxLength: 64),
                    computer = c.String(maxLength: 64),
                    application = c.String(maxLength: 64),
                    version = c.String(maxLength: 64),
                    compilation = c.String(maxLength: 64),
                    trigger_kind = c.String(maxLength: 32),
                    parent_time = c.Double(),
                    parent_process_time = c.Double(),
                    parent_thread_time = c.Double(),
                    child_time = c.Double(),
                    child_process_time = c.Double(),
                    child_thread_time = c.Double(),
                    local_time = c.Double(),
                    local_process_time = c.Double(),
                    local_thread_time = c.Double(),
                    cycles = c.Double(),
                    cycles_per_second = c.Double(),
                    parent_cycles = c.Double(),
                    parent_process_cycles = c.Double(),
                    parent_thread_cycles = c.Double(),
                    child_cycles = c.Double(),
                    child_process_cycles = c.Double(),
                    child_thread_cycles = c.Double(),
                    local_cycles = c.Double(),
                    local_process_cycles = c.Double(),
                    local_thread_cycles = c.Double(),
                    virtual_memory_bytes = c.Double(),
                    max_width = c.Double(),
                    selected_count = c.Double(),
                    paths_count = c.Double(),
                    protons_count = c.Double(),
                    hydrogens_count = c.Double(),
                    links_count = c.Double(),
                    anchors_count = c.Double(),
                    bundles_count = c.Double(),
                    annotations_count = c.Double(),
                    states_count = c.Double(),
                    crops_count = c.Double(),
                    scopes_count = c.Double(),
                    selections_count = c.Double(),
                    points_count = c.Double(),
                    seconds_per_tick = c.Double(),
                    start_ticks = c.Double(),
                    args = c.String(maxLength: 255),
                    result_value = c.Double(),
                    max_depth = c.Int(),
                    max_breadth = c.Int(),
                    thread_id = c.Int(),
                    priority = c.Int(),
                    exit_code = c.Int(),
                    status = c.Int(),
                    configuration = c.String(maxLength: 8),
                })
                .PrimaryKey(t => t.id);
            
            // The composite key on session_id and struct_id makes each pairing unique, so linking
            // the same session and struct twice fails; both parts are required.
            CreateTable(
                "dbo.prot_session_struct",
                c => new {
                    session_id = c.Int(nullable: false),
                    struct_id = c.Int(nullable: false),
                })
                .PrimaryKey(t => new { t.session_id, t.struct_id });
        }
        
        public override void Down() {
            // Dropped first, mirroring Up in reverse, so the link table goes before the session
            // table whose ids it refers to; rolling back deletes all session data.
            DropTable("dbo.prot_session_struct");
            DropTable("dbo.prot_session");
        }
    }
}
