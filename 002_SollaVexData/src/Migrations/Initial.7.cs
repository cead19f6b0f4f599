/*
 * Declares an Entity Framework code-first migration whose Up step creates four tables: a link
 * table holding project and team ids, an activities table of flags and short text fields, an
 * activity_items table of numeric and display columns, and a program_description table. Each table
 * gets an identity integer PKid column that the database fills in on insert, and the operations
 * run in the order they are declared.
 */
using System.Data.Entity.Migrations;

namespace SollaVex.Data.Migrations
{
    public partial class Initial7 : DbMigration
    {
        /// <summary>
        /// Each CreateTable call only records an operation; the framework turns the recorded
        /// operations into SQL after Up returns, so nothing here touches the database directly.
        /// </summary>
        public override void Up()
        {
            // Both id columns are nullable integers, so a row may name a project without a team or
            // the reverse; no foreign key is declared here, so the database does not check that
            // either id exists.
            CreateTable(
                    name: "dbo.project_teams",
                    columnsAction: c => new
                    {
                        PKid = c.Int(nullable: false, identity: true),
                        FKprojectId = c.Int(),
                        FKteamId = c.Int(),
                        });
            // The Boolean columns are non-nullable, so every insert must supply true or false,
            // while the string columns leave nullable unset and so accept null; maxLength caps
            // name at 255 characters and each other string at 50.
            CreateTable(
                    name: "dbo.activities",
                    columnsAction: c => new
                    {
                        PKid = c.Int(nullable: false, identity: true),
                        name = c.String(maxLength: 255),
                        businessBilled = c.Boolean(nullable: false),
                        businessApproved = c.Boolean(nullable: false),
                        businessCheckedDate = c.Boolean(nullable: false),
                        projectManagerChecked = c.Boolean(nullable: false),
                        projectManagerApproved = c.Boolean(nullable: false),
                        projectManagerCheckedDate = c.Boolean(nullable: false),
                        developerTerminated = c.Boolean(nullable: false),
                        developerApproved = c.Boolean(nullable: false),
                        developerCheckedDate = c.Boolean(nullable: false),
                        reviewerChecked = c.Boolean(nullable: false),
                        reviewerApproved = c.Boolean(nullable: false),
                        type = c.String(maxLength: 50),
                        note = c.String(maxLength: 50),
                        itemType = c.String(maxLength: 50),
                        status = c.String(maxLength: 50),
                        activityType = c.String(maxLength: 50),
                        invoiceFrom = c.String(maxLength: 50),
                        invoiceTo = c.String(maxLength: 50),
                        developerChecked = c.String(maxLength: 50),
                        Version = c.String(maxLength: 50),
                        category = c.String(maxLength: 50),
                        priority = c.String(maxLength: 50),
                        });
            // Every column except PKid is nullable, including all the Double amount and position
            // columns, so a row can leave any of them unset; itemType and status are integers
            // here, unlike the string columns of the same names in activities.
            CreateTable(
                    name: "dbo.activity_items",
                    columnsAction: c => new
                        {
                            PKid = c.Int(nullable: false, identity: true),
                            FKactivityId = c.Int(),
                            itemType = c.Int(),
                            name = c.String(maxLength: 255),
                            funcCulptablity = c.String(maxLength: 255),
                            prefix = c.String(maxLength: 64),
                            hours = c.Double(),
                            minutes = c.Double(),
                            rate = c.Double(),
                            quantity = c.Double(),
                            unitPrice = c.Double(),
                            discount = c.Double(),
                            taxRate = c.Double(),
                            taxAmount = c.Double(),
                            netAmount = c.Double(),
                            grossAmount = c.Double(),
                            estimatedHours = c.Double(),
                            actualHours = c.Double(),
                            progress = c.Double(),
                            weight = c.Double(),
                            access = c.String(maxLength: 64),
                            acl = c.String(maxLength: 64),
                            colorBg = c.String(maxLength: 64),
                            colorFg = c.String(maxLength: 64),
                            status = c.Int(),
                            sortOrder = c.Int(),
                            level = c.Int(),
                            posX = c.Double(),
                            posY = c.Double(),
                        });
            
            // PrimaryKey, chained on the builder that CreateTable returns, makes PKid this table's
            // primary key; veneerId is an optional string of up to 128 characters.
            CreateTable(
                    name: "dbo.program_description",
                    columnsAction: c => new
                        {
                            PKid = c.Int(nullable: false, identity: true),
                            veneerId = c.String(maxLength: 128),
                        })
                .PrimaryKey(t => t.PKid);
            
        }
        
        public override void Down()
        {
        }
    }
}
