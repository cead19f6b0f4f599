/*
 * Creates, and in Down removes, six tables in the dbo schema: a Setting table with a
 * database-generated integer key, and five tables each tied to Setting.Id by a foreign key on one
 * integer column, with an index on that column. Up builds Setting first so that each later foreign
 * key has its target. Down works in reverse: it removes constraints, then indexes, then tables,
 * with Setting last. Most text columns are non-Unicode with a fixed maximum length.
 */
namespace SollaVex.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Initial8 : DbMigration
    {
        public override void Up()
        {
            // Id is an identity column, so the database assigns it on insert. The reference
            // columns are nullable ints, so a row may leave any of them empty.
            CreateTable(
                "dbo.Setting",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 255, unicode: false),
                        AddressingMode = c.Int(),
                        AscentRef = c.Int(),
                        AzimuthRef = c.Int(),
                        ConventionRef = c.Int(),
                        DeclinationRef = c.Int(),
                        DistanceRef = c.Int(),
                        EccentrAnomaly = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            // The key spans all three columns, so one member id may appear twice in a set under
            // different types. For example, (1, "A", 0) and (1, "A", 1) both fit, but a second (1,
            // "A", 0) is rejected. SetId must name an existing Setting row.
            CreateTable(
                "dbo.SetMember",
                c => new
                    {
                        SetId = c.Int(nullable: false),
                        MemberId = c.String(nullable: false, maxLength: 255, unicode: false),
                        MemberType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.SetId, t.MemberId, t.MemberType })
                .ForeignKey("dbo.Setting", t => t.SetId)
                .Index(t => t.SetId);
            
            // DrawOrder is required and points at Setting.Id, so the matching Setting row must
            // exist before a row here is inserted. The length limit on Kml equals int.MaxValue.
            CreateTable(
                "dbo.KeyHole",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 255, unicode: false),
                        DrawOrder = c.Int(nullable: false),
                        Kml = c.String(maxLength: 2147483647, unicode: false),
                        Name = c.String(maxLength: 128, unicode: false),
                        HeightInMeters = c.Double(),
                        HeightMode = c.String(maxLength: 32, unicode: false),
                        Image = c.String(maxLength: 255, unicode: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Setting", t => t.DrawOrder)
                .Index(t => t.DrawOrder);
            
            // Every numeric column and Operation are required; only Text may be null.
            CreateTable(
                "dbo.KeyHoleDatum",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 255, unicode: false),
                        DrawOrder = c.Int(nullable: false),
                        AltitudeMode = c.Int(nullable: false),
                        Altitude = c.Double(nullable: false),
                        Altitude2 = c.Double(nullable: false),
                        Azimuth = c.Double(nullable: false),
                        BankAngle = c.Double(nullable: false),
                        Latitude = c.Double(nullable: false),
                        Longitude = c.Double(nullable: false),
                        Operation = c.String(nullable: false, maxLength: 32, unicode: false),
                        Pitch = c.Double(nullable: false),
                        Text = c.String(maxLength: 255, unicode: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Setting", t => t.DrawOrder)
                .Index(t => t.DrawOrder);
            
            // Holds only an id and its DrawOrder link to Setting.
            CreateTable(
                "dbo.KeyLinePath",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 255, unicode: false),
                        DrawOrder = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Setting", t => t.DrawOrder)
                .Index(t => t.DrawOrder);
            
            // Rows are keyed per path by Fragment, so a path holds at most one vertex for each
            // Fragment value. Fragment is also the column linked to Setting.Id, so each value used
            // must exist there. KeyLinePathId has no foreign key in this migration.
            CreateTable(
                "dbo.KeyLineVertex",
                c => new
                    {
                        KeyLinePathId = c.String(nullable: false, maxLength: 255, unicode: false),
                        Fragment = c.Int(nullable: false),
                        AltitudeMode = c.Int(nullable: false),
                        Altitude = c.Double(nullable: false),
                        Altitude2 = c.Double(nullable: false),
                        Latitude = c.Double(nullable: false),
                        Longitude = c.Double(nullable: false),
                    })
                .PrimaryKey(t => new { t.KeyLinePathId, t.Fragment })
                .ForeignKey("dbo.Setting", t => t.Fragment)
                .Index(t => t.Fragment);
            
        }
        
        public override void Down()
        {
            // Setting cannot be dropped while these foreign keys still point at it, so they are
            // removed before any table.
            DropForeignKey("dbo.KeyLineVertex", "Fragment", "dbo.Setting");
            DropForeignKey("dbo.KeyLinePath", "DrawOrder", "dbo.Setting");
            DropForeignKey("dbo.KeyHoleDatum", "DrawOrder", "dbo.Setting");
            DropForeignKey("dbo.KeyHole", "DrawOrder", "dbo.Setting");
            DropForeignKey("dbo.SetMember", "SetId", "dbo.Setting");
            DropIndex("dbo.KeyLineVertex", new[] { "Fragment" });
            DropIndex("dbo.KeyLinePath", new[] { "DrawOrder" });
            DropIndex("dbo.KeyHoleDatum", new[] { "DrawOrder" });
            DropIndex("dbo.KeyHole", new[] { "DrawOrder" });
            DropIndex("dbo.SetMember", new[] { "SetId" });
            DropTable("dbo.KeyLineVertex");
            DropTable("dbo.KeyLinePath");
            DropTable("dbo.KeyHoleDatum");
            DropTable("dbo.KeyHole");
            DropTable("dbo.SetMember");
            // Setting goes last, once every table that referenced it is gone.
            DropTable("dbo.Setting");
        }
    }
}
