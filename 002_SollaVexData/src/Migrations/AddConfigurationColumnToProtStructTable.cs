/*
 * Entity Framework migration that adds a nullable, length-unlimited configuration text column to
 * dbo.prot_struct, and drops it with its data on rollback.
 */
namespace SollaVex.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddConfigurationColumnToProtStructTable : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.prot_struct", "configuration", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.prot_struct", "configuration");
        }
    }
}
