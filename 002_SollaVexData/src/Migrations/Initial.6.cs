/*
 * Entity Framework migration that creates the WorkingArea table in the public schema and removes
 * it again on rollback. The migrations runner calls Up when applying this step and Down when
 * reverting it, so the two methods must stay exact inverses. If a column is added to Up, dropping
 * the whole table in Down still undoes it, but a rename or an added index would need matching work
 * in Down.
 */
using System.Data.Entity.Migrations;

namespace SollaVex.Data.Migrations
{
    public partial class Initial6 : DbMigration
    {
        /// <summary>
        /// Builds the table with id as its primary key. Every other column is an integer, a string
        /// or a double column whose nullability is left to the provider default.
        /// </summary>
        public override void Up()
        {
            // In the id builder, false makes the column non-nullable and true makes it an identity
            // column, so the database generates its values. Address is the only string column with
            // a maximum length, 255. Block and SealNumber have no length limit.
            this.CreateTable(
                "public.WorkingArea",
                c => new
                      {
                          id = c.Int(false, true, default(int?), null, null, null, null),
                          RegNumZZ = c.Int(null, false, null, null, null, null, null),
                          Name2 = c.Int(null, false, null, null, null, null, null),
                          Name3 = c.Int(null, false, null, null, null, null, null),
                          Name4 = c.Int(null, false, null, null, null, null, null),
                          PostAddress = c.Int(null, false, null, null, null, null, null),
                          Plan = c.Int(null, false, null, null, null, null, null),
                          Stand = c.Int(null, false, null, null, null, null, null),
                          Address = c.String(null, 255, null, null, null, null, null, null),
                          Erf = c.Int(null, false, null, null, null, null, null),
                          Block = c.String(null, null, null, null, null, null, null, null),
                          SealNumber = c.String(null, null, null, null, null, null, null, null),
                          Territory = c.Int(null, false, null, null, null, null, null),
                          Country = c.Int(null, false, null, null, null, null, null),
                          Province = c.Double(null, null, null, null, null, null),
                          Probability = c.Double(null, null, null, null, null, null),
                          AddDate = c.Double(null, null, null, null, null, null),
                          Type = c.Double(null, null, null, null, null, null),
                          Slope = c.Double(null, null, null, null, null, null),
                          Vegetation = c.Double(null, null, null, null, null, null),
                          Possibility = c.Double(null, null, null, null, null, null),
                          Magnitude = c.Double(null, null, null, null, null, null),
                          Difference = c.Int(null, false, null, null, null, null, null),
                          id2 = c.Int(null, false, null, null, null, null, null),
                          DatumPgWgs84 = c.Int(null, false, null, null, null, null, null),
                          DatumUtmWgs84 = c.Int(null, false, null, null, null, null, null),
                      })
                  .PrimaryKey(t => t.id);
        }

        /// <summary>
        /// Reverts Up by removing the table.
        /// </summary>
        public override void Down()
        {
            // Dropping the table also deletes every row stored in it, so rolling back this
            // migration loses its data.
            this.DropTable("public.WorkingArea");
        }
    }
}
