/*
 * Applies a database schema change that creates four unrelated tables for yeasts, recipes, styles
 * and tenants, each keyed by an auto-incrementing integer, and reverts it by dropping their two
 * indexes and then the tables. Entity Framework's migrations pipeline runs Up to apply the change
 * and Down to undo it, so Down must stay the exact inverse of Up.
 */
namespace SollaVex.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Initial2 : DbMigration
    {
        public override void Up()
        {
            // Name carries a unique index, so a second yeast with an existing name is rejected;
            // Country and Status are stored as nullable ints.
            CreateTable(
                "dbo.Yeast",
                c => new
                    {
                        idYeast = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                        Country = c.Int(),
                        Status = c.Int(),
                    })
                .PrimaryKey(t => t.idYeast)
                .Index(t => t.Name, unique: true);
            
            // idTenant, idStyle, idCustomStyle and idAuthor are plain nullable ints because this
            // migration declares no foreign keys, so nothing here stops them from pointing at
            // missing rows. Code is indexed but not unique, so two recipes may share a code.
            CreateTable(
                "dbo.Recipe",
                c => new
                    {
                        idRecipe = c.Int(nullable: false, identity: true),
                        idTenant = c.Int(),
                        Title = c.String(maxLength: 255),
                        Code = c.String(maxLength: 64),
                        idStyle = c.Int(),
                        idStatus = c.Int(),
                        OG = c.Double(),
                        FG = c.Double(),
                        SRM = c.Double(),
                        IBU = c.Double(),
                        BGUG = c.Double(),
                        ABV = c.Double(),
                        BUGU = c.Double(),
                        BTU = c.Double(),
                        ATW = c.Double(),
                        ATF = c.Double(),
                        BT_Rating = c.Double(),
                        BT_Like = c.Double(),
                        YI = c.Double(),
                        UTL = c.Double(),
                        idCustomStyle = c.Int(),
                        idAuthor = c.Int(),
                        Guid = c.String(maxLength: 64),
                        Brewer = c.String(maxLength: 64),
                        Equipment = c.String(maxLength: 64),
                        Version = c.String(maxLength: 64),
                        BatchSize = c.Double(),
                        BoilSize = c.Double(),
                    })
                .PrimaryKey(t => t.idRecipe)
                .Index(t => t.Code);
            
            // idCategory and idGuide likewise reference nothing at the schema level.
            CreateTable(
                "dbo.Style",
                c => new
                    {
                        idStyle = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 255),
                        idCategory = c.Int(),
                        idGuide = c.Int(),
                    })
                .PrimaryKey(t => t.idStyle);
            
            // Lengths are fixed by the columns, so a seven-character PostalCode or a
            // fourteen-character Phone does not fit.
            CreateTable(
                "dbo.Tenant",
                c => new
                    {
                        idTenant = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                        Address = c.String(maxLength: 255),
                        City = c.String(maxLength: 128),
                        PostalCode = c.String(maxLength: 6),
                        Country = c.String(maxLength: 64),
                        Phone = c.String(maxLength: 13),
                        Email = c.String(maxLength: 64),
                        Website = c.String(maxLength: 64),
                        TaxId = c.String(maxLength: 50),
                        Registration = c.String(maxLength: 50),
                        Contact = c.String(maxLength: 128),
                        VatNumber = c.String(maxLength: 32),
                    })
                .PrimaryKey(t => t.idTenant);
            
        }
        
        public override void Down()
        {
            // Indexes are removed before their tables, in the reverse order of their creation in
            // Up.
            DropIndex("dbo.Recipe", new[] { "Code" });
            DropIndex("dbo.Yeast", new[] { "Name" });
            // Tables are dropped in the reverse order of creation; with no foreign keys among
            // them, no dependency forces this order.
            DropTable("dbo.Tenant");
            DropTable("dbo.Style");
            DropTable("dbo.Recipe");
            DropTable("dbo.Yeast");
        }
    }
}
