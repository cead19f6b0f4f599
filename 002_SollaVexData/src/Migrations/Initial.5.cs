/*
 * An Entity Framework code-first migration: Up creates the Categories, CategoryValueTypes and
 * RuleRuns tables, each keyed by an identity integer ID, and Down drops them, so reverting leaves
 * the schema as before.
 */
namespace SollaVex.Data.Migrations
{
	using System;
	using System.Data.Entity.Migrations;
	
	public partial class Initial5 : DbMigration
	{
		public override void Up()
		{
			// Columns without nullable: false are nullable, and no foreign keys or indexes are
			// declared, so Parent_ID, Category_ID and the other _ID columns are plain integers the
			// database does not check.
			CreateTable(
				"dbo.Categories",
				c => new
					{
						ID = c.Int(nullable: false, identity: true),
						Parent_ID = c.Int(),
						InputMask_ID = c.Int(),
						Name = c.String(maxLength: 255),
						Category_ID = c.Int(),
						Account_ID = c.Int(),
						Type = c.String(maxLength: 64),
						TypeClass = c.String(maxLength: 64),
						TypeStyle = c.String(maxLength: 64),
						TypeGroup = c.String(maxLength: 32),
						Group = c.String(maxLength: 64),
						Importance = c.String(maxLength: 32),
						SortKey = c.String(maxLength: 255),
						Description = c.String(maxLength: 255),
					})
				.PrimaryKey(t => t.ID);
			
			// Each maxLength caps the column's string size; for example, a Unit longer than six
			// characters is rejected by the database.
			CreateTable(
				"dbo.CategoryValueTypes",
				c => new
					{
						ID = c.Int(nullable: false, identity: true),
						ValueType = c.String(maxLength: 64),
						ValueStyle = c.String(maxLength: 64),
						Label = c.String(maxLength: 128),
						Description = c.String(maxLength: 128),
						Unit = c.String(maxLength: 6),
						Format = c.String(maxLength: 64),
						ValueClass = c.String(maxLength: 13),
						ValueGroup = c.String(maxLength: 64),
						ValueMask = c.String(maxLength: 32),
						InitialValue = c.String(maxLength: 128),
						Category_ID = c.Int(),
						CreatedAt = c.DateTime(),
						Creator_ID = c.Int(),
						CreatorName = c.String(maxLength: 255),
						CreatorEmail = c.String(maxLength: 255),
						ModifiedBy_ID = c.Int(),
						ModifiedByName = c.String(maxLength: 64),
						ModifiedByEmail = c.String(maxLength: 255),
						ModifiedAt = c.DateTime(),
						File_ID = c.Int(),
						FileNamePattern = c.String(maxLength: 255),
						Folder_ID = c.Int(),
					})
				.PrimaryKey(t => t.ID);
			
			// RuleRuns stores only a name per row beside its generated ID.
			CreateTable(
				"dbo.RuleRuns",
				c => new
					{
						ID = c.Int(nullable: false, identity: true),
						RuleName = c.String(maxLength: 128),
					})
				.PrimaryKey(t => t.ID);
			
		}
		
		public override void Down()
		{
			// Tables are dropped in the reverse of their creation order.
			DropTable("dbo.RuleRuns");
			DropTable("dbo.CategoryValueTypes");
			DropTable("dbo.Categories");
		}
	}
}
