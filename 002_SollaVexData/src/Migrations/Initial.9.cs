/*
 * An Entity Framework migration that builds the schema for manufacturers, network ports, devices,
 * projector limits, display elements, schedules and device settings, and removes it again. Up
 * creates each referenced table before any table whose foreign key points at it: Manufacturers and
 * Ports come before Devices, and Devices comes before Projectors. Down works in reverse, dropping
 * foreign keys and indexes first and the referenced tables last. Elements, Schedules and
 * DeviceSettings have no keys to other tables, so dependencies do not fix their place in either
 * method.
 */
namespace SollaVex.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Initial9 : DbMigration {
        /// <summary>
        /// Runs when migrating forward. Tables whose Id is declared with identity: true get
        /// database-generated keys, so inserts must not supply Id.
        /// </summary>
        public override void Up() {
            // Manufacturers.Id is the target of Devices.Manufacturer_Id, so this table must exist
            // before Devices is created. Name is optional and limited to 64 characters.
            CreateTable(
                "dbo.Manufacturers",
                c => new {
                    Id = c.Int(nullable: false, identity: true),
                    Name = c.String(maxLength: 64),
                })
                .PrimaryKey(t => t.Id);
            
            // Ports.Id is the target of Devices.Port_Id. IPAddress has no maxLength, unlike the
            // other strings here, so it has no length limit. Port is required, so every row needs
            // a number.
            CreateTable(
                "dbo.Ports",
                c => new {
                    Id = c.Int(nullable: false, identity: true),
                    Type = c.String(maxLength: 64),
                    Name = c.String(maxLength: 64),
                    IPAddress = c.String(),
                    Port = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.Id);
            
            // Both foreign keys are required and set to cascade, so deleting a manufacturer or a
            // port also deletes its devices. Description is non-nullable with no length limit, so
            // inserts without it fail. The two Index calls add lookups on the foreign key columns,
            // and Down drops these indexes by name.
            CreateTable(
                "dbo.Devices",
                c => new {
                    Id = c.Int(nullable: false, identity: true),
                    Manufacturer_Id = c.Int(nullable: false),
                    Name = c.String(maxLength: 255),
                    DisplayName = c.String(maxLength: 255),
                    Description = c.String(nullable: false),
                    AudioType = c.String(maxLength: 20),
                    HasDisplayOutput = c.Boolean(nullable: false),
                    ResolutionX = c.Int(nullable: false),
                    ResolutionY = c.Int(nullable: false),
                    MaximumBitRate = c.Int(nullable: false),
                    Ports = c.Int(nullable: false),
                    Port_Id = c.Int(nullable: false),
                    DeviceType = c.String(maxLength: 255),
                    DeviceId = c.Int(nullable: false),
                    Password = c.String(maxLength: 255),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Manufacturers", t => t.Manufacturer_Id, cascadeDelete: true)
                .ForeignKey("dbo.Ports", t => t.Port_Id, cascadeDelete: true)
                .Index(t => t.Manufacturer_Id)
                .Index(t => t.Port_Id);
            
            // Id is not an identity column. It is both the primary key and a foreign key to
            // Devices.Id, so a projector row reuses an existing device's key and each device has
            // at most one projector row. Each picture setting is stored as a required minimum,
            // maximum and default triple. For example, a brightness row of 0, 100 and 50 is valid.
            // No constraint requires the default to lie between the minimum and maximum.
            CreateTable(
                "dbo.Projectors",
                c => new {
                    Id = c.Int(nullable: false),
                    MinimumBrightness = c.Int(nullable: false),
                    MaximumBrightness = c.Int(nullable: false),
                    DefaultBrightness = c.Int(nullable: false),
                    MinimumContrast = c.Int(nullable: false),
                    MaximumContrast = c.Int(nullable: false),
                    DefaultContrast = c.Int(nullable: false),
                    MinimumHue = c.Int(nullable: false),
                    MaximumHue = c.Int(nullable: false),
                    DefaultHue = c.Int(nullable: false),
                    MinimumSaturation = c.Int(nullable: false),
                    MaximumSaturation = c.Int(nullable: false),
                    DefaultSaturation = c.Int(nullable: false),
                    MinimumSharpness = c.Int(nullable: false),
                    MaximumSharpness = c.Int(nullable: false),
                    DefaultSharpness = c.Int(nullable: false),
                    MinimumRedGain = c.Int(nullable: false),
                    MaximumRedGain = c.Int(nullable: false),
                    DefaultRedGain = c.Int(nullable: false),
                    MinimumGreenGain = c.Int(nullable: false),
                    MaximumGreenGain = c.Int(nullable: false),
                    DefaultGreenGain = c.Int(nullable: false),
                    MinimumBlueGain = c.Int(nullable: false),
                    MaximumBlueGain = c.Int(nullable: false),
                    DefaultBlueGain = c.Int(nullable: false),
                    MinimumRedBias = c.Int(nullable: false),
                    MaximumRedBias = c.Int(nullable: false),
                    DefaultRedBias = c.Int(nullable: false),
                    MinimumGreenBias = c.Int(nullable: false),
                    MaximumGreenBias = c.Int(nullable: false),
                    DefaultGreenBias = c.Int(nullable: false),
                    MinimumBlueBias = c.Int(nullable: false),
                    MaximumBlueBias = c.Int(nullable: false),
                    DefaultBlueBias = c.Int(nullable: false),
                    MinimumLampHours = c.Int(nullable: false),
                    MaximumLampHours = c.Int(nullable: false),
                    LampType = c.String(maxLength: 255),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Devices", t => t.Id)
                .Index(t => t.Id);
            
            // Almost every column is nullable, so a row may carry only a name. The Class property
            // is stored in a column named "class". X, Y and Z are doubles, while Width and Height
            // are integers.
            CreateTable(
                "dbo.Elements",
                c => new {
                    Id = c.Int(nullable: false, identity: true),
                    Name = c.String(maxLength: 64),
                    Source = c.String(maxLength: 255),
                    Message = c.String(maxLength: 255),
                    CreatedOn = c.DateTime(),
                    Level = c.Int(),
                    Category = c.String(maxLength: 255),
                    ModifiedOn = c.DateTime(),
                    X = c.Double(),
                    Y = c.Double(),
                    Z = c.Double(),
                    Width = c.Int(),
                    Height = c.Int(),
                    Class = c.Int(name: "class"),
                    Order = c.Int(),
                    Tag = c.String(maxLength: 255),
                })
                .PrimaryKey(t => t.Id);
            
            // Device_Id is a nullable integer with no foreign key or index, so the database does
            // not check it against Devices.
            CreateTable(
                "dbo.Schedules",
                c => new {
                    Id = c.Int(nullable: false, identity: true),
                    Device_Id = c.Int(),
                    Name = c.String(maxLength: 255),
                    Interval = c.Int(),
                    Command = c.String(maxLength: 64),
                    StartTime = c.DateTime(),
                    Status = c.Int(),
                })
                .PrimaryKey(t => t.Id);
            
            // Every setting column is nullable, so a row can store any subset of the picture and
            // audio values. The table has no link to Devices.
            CreateTable(
                "dbo.DeviceSettings",
                c => new {
                    Id = c.Int(nullable: false, identity: true),
                    Brightness = c.Int(),
                    Contrast = c.Int(),
                    Hue = c.Int(),
                    Saturation = c.Int(),
                    Sharpness = c.Int(),
                    RedGain = c.Int(),
                    GreenGain = c.Int(),
                    BlueGain = c.Int(),
                    RedBias = c.Int(),
                    GreenBias = c.Int(),
                    BlueBias = c.Int(),
                    Volume = c.Int(),
                    Bass = c.Int(),
                    Treble = c.Int(),
                    Balance = c.Int(),
                    Name = c.String(maxLength: 255),
                    Input = c.Int(),
                })
                .PrimaryKey(t => t.Id);
            
        }
        
        /// <summary>
        /// Undoes Up. Foreign keys are removed before any table so that dropping a referenced table
        /// is not blocked by a constraint still pointing at it.
        /// </summary>
        public override void Down() {
            DropForeignKey("dbo.Projectors", "Id", "dbo.Devices");
            DropForeignKey("dbo.Devices", "Port_Id", "dbo.Ports");
            DropForeignKey("dbo.Devices", "Manufacturer_Id", "dbo.Manufacturers");
            // These drops undo the three Index calls from Up, removing the index on Projectors.Id
            // and the two foreign key indexes on Devices.
            DropIndex("dbo.Projectors", new[] { "Id" });
            DropIndex("dbo.Devices", new[] { "Port_Id" });
            DropIndex("dbo.Devices", new[] { "Manufacturer_Id" });
            // Tables are dropped in reverse creation order. Projectors goes before Devices, and
            // Devices goes before Ports and Manufacturers.
            DropTable("dbo.DeviceSettings");
            DropTable("dbo.Schedules");
            DropTable("dbo.Elements");
            DropTable("dbo.Projectors");
            DropTable("dbo.Devices");
            DropTable("dbo.Ports");
            DropTable("dbo.Manufacturers");
        }
    }
}
