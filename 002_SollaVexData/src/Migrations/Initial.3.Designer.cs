namespace SollaVex.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    
    /// Represents an Entity Framework 6 database migration.
    public partial class Initial3 : DbMigration {
        
        /// Builds the target model using the supplied ColumnBuilder.
        /// The ColumnBuilder used for building the model.
        /// An object containing the built columns.
        private static object BuildColumns(ColumnBuilder c) {
            return new {
                    Item1 = c.Int(nullable: false, identity: true),
                    Item2 = c.Long(),
                    Item3 = c.Int(),
                    Item4 = c.Int(),
                    Item5 = c.String(maxLength: 80),
                    Item6 = c.DateTime(),
                    Item7 = c.Int(),
                    Item8 = c.DateTime(),
                    Item9 = c.Int(),
                    Item10 = c.Int(),
                    Item11 = c.Int(),
                    Item12 = c.Int(),
                    Item13 = c.Int(),
                    Item14 = c.String(maxLength: 128),
                    Item15 = c.String(maxLength: 255),
                    Item16 = c.Int(),
                    Item17 = c.String(maxLength: 128),
                    Item18 = c.String(maxLength: 128),
                    Item19 = c.String(maxLength: 16),
                    Item20 = c.Double(),
                    Item21 = c.Double(),
                    Item22 = c.Double(),
                    Item23 = c.Double(),
                    Item24 = c.DateTime(),
                    Item25 = c.Double(),
                    Item26 = c.Int(),
                    Item27 = c.Int(),
                    Item28 = c.Int(),
                    Item29 = c.Int(),
                    Item30 = c.Double(),
                    Item31 = c.Int(),
                    Item32 = c.String(),
                    Item33 = c.String(),
                    Item34 = c.String(),
                    Item35 = c.Double(),
                    Item36 = c.Short(),
                    Item37 = c.String(maxLength: 64),
                    Item38 = c.Int(),
                    Item39 = c.Int(),
                    Item40 = c.Int(),
                    Item41 = c.Int(),
                    Item42 = c.Double(),
                    Item43 = c.Int(),
                    Item44 = c.Int(),
                    Item45 = c.Double(),
                    Item46 = c.Int(),
                    Item47 = c.Int(),
                    Item48 = c.Int(),
                    Item49 = c.Int(),
                    Item50 = c.Int(),
                    Item51 = c.String(maxLength: 255),
                    Item52 = c.Int(),
                    Item53 = c.Int(),
                    Item54 = c.Int(),
                    Item55 = c.Int(),
                    Item56 = c.Int(),
                    Item57 = c.Int(),
                    Item58 = c.Int(),
                    Item59 = c.Int()
                    };
        }
    }
}
