/*
 * Builds the first database schema: a Game table of game-wide settings, and Player, Help and Room
 * tables that each hold a nullable GameId column. Up creates the four tables and Down removes
 * them. No foreign keys are declared, so the database does not check GameId, RoomId, AreaId or
 * SectorId against any table; they are plain integers. Entity Framework calls Up when it applies
 * this migration and Down when it reverts it.
 */
namespace SollaVex.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Initial3 : DbMigration
    {
        /// <summary>
        /// Creates the tables in the order Game, Player, Help, Room. None of the tables references
        /// another, so the order has no effect on the result.
        /// </summary>
        public override void Up()
        {
            // Every column here is required except TimeFormat and DateFormat. The unique index on
            // Name means that inserting a second game with an existing name fails. Names are
            // capped at 128 characters and PassPhrase at 32.
            CreateTable(
                "dbo.Game",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CaseSensitiveUserNames = c.Boolean(nullable: false),
                        DisableUnexaminedExits = c.Boolean(nullable: false),
                        FlaggingRequiredForCreation = c.Boolean(nullable: false),
                        GameStatusId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 128),
                        Owner = c.String(nullable: false, maxLength: 128),
                        PassPhrase = c.String(nullable: false, maxLength: 32),
                        PersistentPlayerConfigurations = c.Boolean(nullable: false),
                        PersistentPlayerItemVnums = c.Boolean(nullable: false),
                        PlayerCrit = c.Double(nullable: false),
                        PlayerCritBonus = c.Double(nullable: false),
                        PlayerDamageRoll = c.Double(nullable: false),
                        PlayerHit = c.Double(nullable: false),
                        PlayerHitBonus = c.Double(nullable: false),
                        PlayerParry = c.Double(nullable: false),
                        PlayerParryBonus = c.Double(nullable: false),
                        PlayerStarting = c.Int(nullable: false),
                        PlayerXpModifierMaximum = c.Double(nullable: false),
                        PlayerXpModifierMinimum = c.Double(nullable: false),
                        RequireImmortalAuthentication = c.Boolean(nullable: false),
                        RequireMobileAuthentication = c.Boolean(nullable: false),
                        RequirePlayerAuthentication = c.Boolean(nullable: false),
                        RequireTraineeAuthentication = c.Boolean(nullable: false),
                        RoomKarmaDamage = c.Int(nullable: false),
                        TimeFormat = c.String(maxLength: 64),
                        DateFormat = c.String(maxLength: 64),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.Name, unique: true);
            
            // Every column except the identity Id is nullable, so a row can be saved with only an
            // Id. Without a primary key call, the table has no declared key.
            CreateTable(
                "dbo.Player",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        GameId = c.Int(),
                        Name = c.String(maxLength: 128),
                        Title = c.String(maxLength: 128),
                        Sex = c.String(maxLength: 16),
                        Race = c.String(maxLength: 32),
                        Level = c.Int(),
                        CharacterClass = c.String(maxLength: 64),
                        Alignment = c.String(maxLength: 64),
                        Experience = c.Double(),
                        Gold = c.Double(),
                        Health = c.Double(),
                        RoomId = c.Int(),
                        Mana = c.Double(),
                        Position = c.String(maxLength: 64),
                        Age = c.Int(),
                        Created = c.DateTime(),
                        LastLogin = c.DateTime(),
                        LastAddress = c.String(maxLength: 32),
                        Hunger = c.Double(),
                        Thirst = c.Double(),
                        Prompt = c.String(maxLength: 64),
                    });
            
            // Text is an unbounded string, while Keyword is capped at 255. As with Player, no
            // primary key or index is declared.
            CreateTable(
                "dbo.Help",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        GameId = c.Int(),
                        Keyword = c.String(maxLength: 255),
                        Text = c.String(),
                    });
            
            // Vnum is a nullable integer with no unique index, so two rooms may share a Vnum or
            // both leave it empty.
            CreateTable(
                "dbo.Room",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        GameId = c.Int(),
                        AreaId = c.Int(),
                        Name = c.String(maxLength: 255),
                        ShortDescription = c.String(maxLength: 255),
                        Description = c.String(),
                        Vnum = c.Int(),
                        SectorId = c.Int(),
                    });
            
        }
        
        /// <summary>
        /// Reverses Up by dropping the tables in the opposite order to their creation. Running it
        /// deletes every stored row in all four tables.
        /// </summary>
        public override void Down()
        {
            DropTable("dbo.Room");
            DropTable("dbo.Help");
            DropTable("dbo.Player");
            // The Name index is the only index Up creates, so it is the only one removed. It is
            // dropped while its table still exists.
            DropIndex("dbo.Game", new[] { "Name" });
            // Game goes last, matching its place as the first table created.
            DropTable("dbo.Game");
        }
    }
}
