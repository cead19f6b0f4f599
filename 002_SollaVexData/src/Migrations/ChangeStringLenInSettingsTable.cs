/*
 * Entity Framework migration for the settings table: Up limits param_name to 128 characters and
 * removes the length limit on param_str, while Down sets limits of 32 and 255, which fails if
 * longer values are stored.
 */
using System;
using System.Data.Entity.Migrations;

namespace SollaVex.Data.Migrations
{
    public class ChangeStringLenInSettingsTable : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.settings", "param_name", c => c.String(maxLength: 128));
            AlterColumn("dbo.settings", "param_str", c => c.String());
        }

        public override void Down()
        {
            AlterColumn("dbo.settings", "param_str", c => c.String(maxLength: 255));
            AlterColumn("dbo.settings", "param_name", c => c.String(maxLength: 32));
        }
    }
}
