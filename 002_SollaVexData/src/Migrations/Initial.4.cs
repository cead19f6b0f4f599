/*
 * Defines an Entity Framework code-first migration that builds a schema for projects, packages,
 * assemblies and their compile results, along with standalone lookup and build-tracking tables. Up
 * creates each table with its primary key. For the linked tables it also adds foreign keys and
 * indexes on the linking columns. Down undoes Up in three passes: it removes every foreign key
 * first, then every index, then every table. The two methods must stay mirror images, or a
 * rollback can leave objects behind or fail.
 */
namespace SollaVex.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Initial4 : DbMigration
    {
        /// <summary>
        /// Parent tables are created before the tables that reference them: Project and Package
        /// come before Assembly and Import, and Assembly comes before every table whose foreign key
        /// points at it. Down reverses this order.
        /// </summary>
        public override void Up()
        {
            // Project is referenced by Assembly, Import and Version. The database assigns
            // ProjectId as an identity value, and Name is optional, up to 128 characters.
            CreateTable(
                "dbo.Project",
                c => new
                    {
                        ProjectId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.ProjectId);
            
            // Package is referenced by Import and PackageReference. Like Project, it holds only an
            // identity key and an optional name.
            CreateTable(
                "dbo.Package",
                c => new
                    {
                        PackageId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.PackageId);
            
            // Each assembly may belong to one project. ProjectId is nullable because c.Int()
            // defaults to nullable, so an assembly can exist with no project. Name, Version and
            // Path are required. The foreign key takes the library default of no cascade delete,
            // so the database refuses to delete a project that still has assemblies.
            CreateTable(
                "dbo.Assembly",
                c => new
                    {
                        AssemblyId = c.Int(nullable: false, identity: true),
                        ProjectId = c.Int(),
                        Name = c.String(nullable: false, maxLength: 64),
                        Version = c.String(nullable: false, maxLength: 128),
                        Path = c.String(nullable: false, maxLength: 255),
                    })
                .PrimaryKey(t => t.AssemblyId)
                .ForeignKey("dbo.Project", t => t.ProjectId)
                .Index(t => t.ProjectId);
            
            // Import links a project to a package. The foreign key to Package is carried by
            // Package_PackageId, and both constrained linking columns are nullable and indexed.
            CreateTable(
                "dbo.Import",
                c => new
                    {
                        ImportId = c.Int(nullable: false, identity: true),
                        ProjectId = c.Int(),
                        PackageId = c.Int(),
                        Package_PackageId = c.Int(),
                    })
                .PrimaryKey(t => t.ImportId)
                .ForeignKey("dbo.Project", t => t.ProjectId)
                .ForeignKey("dbo.Package", t => t.Package_PackageId)
                .Index(t => t.ProjectId)
                .Index(t => t.Package_PackageId);
            
            // Holds compiler settings per assembly. Besides the plain index on AssemblyId, the
            // unique index IDX_CompileOptions_Assembly rejects a second row with the same
            // AssemblyId. The boolean flags and FileAlign are required, while Platform,
            // StrongNameKey and SubsystemVersion may be null.
            CreateTable(
                "dbo.CompileOptions",
                c => new
                    {
                        CompileOptionsId = c.Int(nullable: false, identity: true),
                        AssemblyId = c.Int(),
                        AllowUnsafe = c.Boolean(nullable: false),
                        DelaySign = c.Boolean(nullable: false),
                        DeterministicCompile = c.Boolean(nullable: false),
                        ErrorReportCompile = c.Boolean(nullable: false),
                        FileAlign = c.Int(nullable: false),
                        HighEntropyVirtualAddress = c.Boolean(nullable: false),
                        Platform = c.String(maxLength: 64),
                        SignFile = c.Boolean(nullable: false),
                        StrongNameKey = c.String(maxLength: 255),
                        SubsystemVersion = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.CompileOptionsId)
                .ForeignKey("dbo.Assembly", t => t.AssemblyId)
                .Index(t => t.AssemblyId)
                .Index(t => t.AssemblyId, unique: true, name: "IDX_CompileOptions_Assembly");
            
            // Stores one compiler error per row against an assembly, with the source Path and the
            // Line and Column of the error. Message is required and limited to 128 characters.
            CreateTable(
                "dbo.CompileError",
                c => new
                    {
                        CompileErrorId = c.Int(nullable: false, identity: true),
                        AssemblyId = c.Int(),
                        Message = c.String(nullable: false, maxLength: 128),
                        Path = c.String(nullable: false, maxLength: 255),
                        Column = c.Int(nullable: false),
                        Line = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CompileErrorId)
                .ForeignKey("dbo.Assembly", t => t.AssemblyId)
                .Index(t => t.AssemblyId);
            
            // Has the same columns and constraints as CompileError, in a separate table. A change
            // to one table's shape is not carried over to the other automatically.
            CreateTable(
                "dbo.CompileWarning",
                c => new
                    {
                        CompileWarningId = c.Int(nullable: false, identity: true),
                        AssemblyId = c.Int(),
                        Message = c.String(nullable: false, maxLength: 128),
                        Path = c.String(nullable: false, maxLength: 255),
                        Column = c.Int(nullable: false),
                        Line = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CompileWarningId)
                .ForeignKey("dbo.Assembly", t => t.AssemblyId)
                .Index(t => t.AssemblyId);
            
            // Stores a version number as three required integers, for example 2.5.17 as Major 2,
            // Minor 5 and Build 17. Both foreign keys are nullable, so a row can point at a
            // project, an assembly, both or neither.
            CreateTable(
                "dbo.Version",
                c => new
                    {
                        VersionId = c.Int(nullable: false, identity: true),
                        Major = c.Int(nullable: false),
                        Minor = c.Int(nullable: false),
                        Build = c.Int(nullable: false),
                        Project_ProjectId = c.Int(),
                        Assembly_AssemblyId = c.Int(),
                    })
                .PrimaryKey(t => t.VersionId)
                .ForeignKey("dbo.Project", t => t.Project_ProjectId)
                .ForeignKey("dbo.Assembly", t => t.Assembly_AssemblyId)
                .Index(t => t.Project_ProjectId)
                .Index(t => t.Assembly_AssemblyId);
            
            // This is a self-referencing many-to-many join table on Assembly: each row pairs two
            // required assembly ids, both foreign keys to Assembly. The composite primary key lets
            // a given ordered pair appear once, so (3, 7) can be stored once, while (7, 3) counts
            // as a different pair.
            CreateTable(
                "dbo.AssemblyReference",
                c => new
                    {
                        AssemblyRefs_AssemblyId = c.Int(nullable: false),
                        ReferencedBy_AssemblyId1 = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AssemblyRefs_AssemblyId, t.ReferencedBy_AssemblyId1 })
                .ForeignKey("dbo.Assembly", t => t.AssemblyRefs_AssemblyId)
                .ForeignKey("dbo.Assembly", t => t.ReferencedBy_AssemblyId1)
                .Index(t => t.AssemblyRefs_AssemblyId)
                .Index(t => t.ReferencedBy_AssemblyId1);
            
            // This is a many-to-many join between Package and Assembly. Both columns are required
            // and form the composite key, so each package–assembly pair is stored at most once and
            // never with a missing end.
            CreateTable(
                "dbo.PackageReference",
                c => new
                    {
                        PackageRefs_PackageId = c.Int(nullable: false),
                        ReferencedBy_AssemblyId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PackageRefs_PackageId, t.ReferencedBy_AssemblyId })
                .ForeignKey("dbo.Package", t => t.PackageRefs_PackageId)
                .ForeignKey("dbo.Assembly", t => t.ReferencedBy_AssemblyId)
                .Index(t => t.PackageRefs_PackageId)
                .Index(t => t.ReferencedBy_AssemblyId);
            
            // Category, Tag, Framework, Configuration and Platform share one shape: an identity
            // key and an optional name of up to 128 characters. No foreign key in this migration
            // points to or from them.
            CreateTable(
                "dbo.Category",
                c => new
                    {
                        CategoryId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.CategoryId);
            
            CreateTable(
                "dbo.Tag",
                c => new
                    {
                        TagId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.TagId);
            
            CreateTable(
                "dbo.Framework",
                c => new
                    {
                        FrameworkId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.FrameworkId);
            
            // Language adds a Code of at most 8 characters and an optional integer SortOrder.
            // Every column except the key may be null.
            CreateTable(
                "dbo.Language",
                c => new
                    {
                        LanguageId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                        Code = c.String(maxLength: 8),
                        SortOrder = c.Int(),
                    })
                .PrimaryKey(t => t.LanguageId);
            
            // AssemblyId, PackageId, ProjectId and FrameworkId here are plain nullable integers
            // with no foreign key or index. The database therefore does not check that they match
            // existing rows; keeping them consistent rests on the code that writes them.
            CreateTable(
                "dbo.Reference",
                c => new
                    {
                        ReferenceId = c.Int(nullable: false, identity: true),
                        AssemblyId = c.Int(),
                        PackageId = c.Int(),
                        ProjectId = c.Int(),
                        FrameworkId = c.Int(),
                        Name = c.String(maxLength: 64),
                        Version = c.String(maxLength: 128),
                        Culture = c.String(maxLength: 64),
                        HintPath = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.ReferenceId);
            
            // Build records a run with its configuration, platform, timing and counts, all
            // nullable. ProjectId is not a foreign key, and Configuration and Platform are free
            // text rather than links to the Configuration and Platform tables.
            CreateTable(
                "dbo.Build",
                c => new
                    {
                        BuildId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                        Configuration = c.String(maxLength: 64),
                        Platform = c.String(maxLength: 64),
                        ProjectId = c.Int(),
                        StartedOn = c.DateTime(),
                        Duration = c.Int(),
                        OutputPath = c.String(maxLength: 255),
                        ErrorCount = c.Int(),
                        WarningCount = c.Int(),
                    })
                .PrimaryKey(t => t.BuildId);
            
            CreateTable(
                "dbo.Configuration",
                c => new
                    {
                        ConfigurationId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.ConfigurationId);
            
            // Artifact ties an output file to a build and an assembly through unchecked integer
            // ids. FileSize is an int column, so it holds values only up to 2,147,483,647.
            CreateTable(
                "dbo.Artifact",
                c => new
                    {
                        ArtifactId = c.Int(nullable: false, identity: true),
                        BuildId = c.Int(),
                        AssemblyId = c.Int(),
                        Path = c.String(maxLength: 255),
                        CreatedOn = c.DateTime(),
                        FileSize = c.Int(),
                        LineCount = c.Int(),
                        TypeCount = c.Int(),
                    })
                .PrimaryKey(t => t.ArtifactId);
            
            // LanguageId, CountryId and CurrencyId are plain integers without constraints. In
            // particular, LanguageId is not linked to the Language table here.
            CreateTable(
                "dbo.Locale",
                c => new
                    {
                        LocaleId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                        Code = c.String(maxLength: 8),
                        LanguageId = c.Int(),
                        CountryId = c.Int(),
                        CurrencyId = c.Int(),
                        CodePage = c.Int(),
                        Lcid = c.Int(),
                    })
                .PrimaryKey(t => t.LocaleId);
            
            CreateTable(
                "dbo.Platform",
                c => new
                    {
                        PlatformId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.PlatformId);
            
        }
        
        /// <summary>
        /// Reverses Up. Foreign keys are removed first because a table still referenced by another
        /// table's constraint cannot be dropped. The indexes on the linking columns go next, and
        /// then the tables are dropped dependents before parents, ending with Project.
        /// </summary>
        public override void Down()
        {
            // Each DropForeignKey names the dependent table, its column and the principal table.
            // Together these identify the constraint made by the matching ForeignKey call in Up,
            // so these names must stay in step with Up.
            DropForeignKey("dbo.PackageReference", "ReferencedBy_AssemblyId", "dbo.Assembly");
            DropForeignKey("dbo.PackageReference", "PackageRefs_PackageId", "dbo.Package");
            DropForeignKey("dbo.AssemblyReference", "ReferencedBy_AssemblyId1", "dbo.Assembly");
            DropForeignKey("dbo.AssemblyReference", "AssemblyRefs_AssemblyId", "dbo.Assembly");
            DropForeignKey("dbo.Import", "Package_PackageId", "dbo.Package");
            DropForeignKey("dbo.Import", "ProjectId", "dbo.Project");
            DropForeignKey("dbo.Version", "Assembly_AssemblyId", "dbo.Assembly");
            DropForeignKey("dbo.Version", "Project_ProjectId", "dbo.Project");
            DropForeignKey("dbo.CompileWarning", "AssemblyId", "dbo.Assembly");
            DropForeignKey("dbo.CompileError", "AssemblyId", "dbo.Assembly");
            DropForeignKey("dbo.CompileOptions", "AssemblyId", "dbo.Assembly");
            DropForeignKey("dbo.Assembly", "ProjectId", "dbo.Project");
            // These indexes are identified by their column list, which resolves to the default
            // name the plain Index calls in Up produced.
            DropIndex("dbo.PackageReference", new[] { "ReferencedBy_AssemblyId" });
            DropIndex("dbo.PackageReference", new[] { "PackageRefs_PackageId" });
            DropIndex("dbo.AssemblyReference", new[] { "ReferencedBy_AssemblyId1" });
            DropIndex("dbo.AssemblyReference", new[] { "AssemblyRefs_AssemblyId" });
            DropIndex("dbo.Version", new[] { "Assembly_AssemblyId" });
            DropIndex("dbo.Version", new[] { "Project_ProjectId" });
            DropIndex("dbo.CompileWarning", new[] { "AssemblyId" });
            DropIndex("dbo.CompileError", new[] { "AssemblyId" });
            // The unique index was given an explicit name in Up, so it is dropped by that name.
            // The other AssemblyId index on the same table is dropped next by its column list.
            DropIndex("dbo.CompileOptions", "IDX_CompileOptions_Assembly");
            DropIndex("dbo.CompileOptions", new[] { "AssemblyId" });
            DropIndex("dbo.Import", new[] { "Package_PackageId" });
            DropIndex("dbo.Import", new[] { "ProjectId" });
            DropIndex("dbo.Assembly", new[] { "ProjectId" });
            // Tables that no foreign key touches are dropped first, in reverse of their creation
            // order.
            DropTable("dbo.Platform");
            DropTable("dbo.Locale");
            DropTable("dbo.Artifact");
            DropTable("dbo.Configuration");
            DropTable("dbo.Build");
            DropTable("dbo.Reference");
            DropTable("dbo.Language");
            DropTable("dbo.Framework");
            DropTable("dbo.Tag");
            DropTable("dbo.Category");
            // The join tables and the tables pointing at Assembly are dropped before Assembly
            // itself. Project and Package go last, once every constraint on them has been removed.
            DropTable("dbo.PackageReference");
            DropTable("dbo.AssemblyReference");
            DropTable("dbo.Version");
            DropTable("dbo.CompileWarning");
            DropTable("dbo.CompileError");
            DropTable("dbo.CompileOptions");
            DropTable("dbo.Import");
            DropTable("dbo.Assembly");
            DropTable("dbo.Package");
            DropTable("dbo.Project");
        }
    }
}
