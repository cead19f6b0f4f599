// Stand-in for Microsoft SQL Server's migration SQL generator (SQLite's Entity Framework provider has none): writes
// SQLite DDL for what automatic migration emits when it builds the schema from the model.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    public class SQLiteMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            var operations = migrationOperations.ToList();
            // SQLite can't add a foreign key to an existing table: keys go into CREATE TABLE of their table.
            var created = new HashSet<string>(operations.OfType<CreateTableOperation>().Select(t => Name(t.Name)), StringComparer.OrdinalIgnoreCase);
            var foreignKeys = operations.OfType<AddForeignKeyOperation>().ToLookup(k => Name(k.DependentTable), StringComparer.OrdinalIgnoreCase);
            foreach (var operation in operations)
            {
                string sql;
                switch (operation)
                {
                    case CreateTableOperation table:
                        sql = CreateTable(table, foreignKeys[Name(table.Name)]);
                        break;
                    // A foreign key on a table not created in the same batch falls through to the
                    // default case and throws; folded keys also lose their constraint names, which
                    // SQL Server's generator keeps.
                    case AddForeignKeyOperation key when created.Contains(Name(key.DependentTable)):
                        continue;
                    case AddColumnOperation column:
                        // A new NOT NULL column needs a value for the rows already there: the CLR default, as SQL Server's generator gives.
                        if (column.Column.IsNullable == false && column.Column.DefaultValue == null && column.Column.DefaultValueSql == null)
                            column.Column.DefaultValue = column.Column.ClrDefaultValue;
                        sql = $"ALTER TABLE {Quote(column.Table)} ADD COLUMN {Column(column.Column)}";
                        break;
                    case CreateIndexOperation index:
                        // SQLite index names are unique across the whole database, not per table
                        // as in SQL Server, so the table name is prefixed: index IX_UserId on
                        // dbo.acl becomes "acl_IX_UserId".
                        sql = $"CREATE {(index.IsUnique ? "UNIQUE " : "")}INDEX {Quote(Name(index.Table) + "_" + index.Name)} ON {Quote(index.Table)} ({string.Join(", ", index.Columns.Select(Quote))})";
                        break;
                    case HistoryOperation history:
                        foreach (var tree in history.CommandTrees)
                            yield return new MigrationStatement { Sql = Modification(tree) };
                        continue;
                    default:
                        // Drops, renames and column changes, all handled by SQL Server's
                        // generator, throw here.
                        throw new NotSupportedException($"The SQLite stand-in does not migrate {operation.GetType().Name}.");
                }
                yield return new MigrationStatement { Sql = sql };
            }
        }

        private static string CreateTable(CreateTableOperation table, IEnumerable<AddForeignKeyOperation> foreignKeys)
        {
            var key = table.PrimaryKey?.Columns ?? new List<string>();
            // An identity key is SQLite's INTEGER PRIMARY KEY AUTOINCREMENT, which must stand on the column itself.
            var identityKey = key.Count == 1 && table.Columns.Any(c => c.Name == key[0] && c.IsIdentity);
            var parts = table.Columns
                .Select(c => identityKey && c.Name == key[0] ? $"{Quote(c.Name)} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT" : Column(c))
                .ToList();
            if (key.Count > 0 && !identityKey)
                parts.Add($"PRIMARY KEY ({string.Join(", ", key.Select(Quote))})");
            foreach (var fk in foreignKeys)
                parts.Add($"FOREIGN KEY ({string.Join(", ", fk.DependentColumns.Select(Quote))}) REFERENCES {Quote(fk.PrincipalTable)} ({string.Join(", ", fk.PrincipalColumns.Select(Quote))})"
                          + (fk.CascadeDelete ? " ON DELETE CASCADE" : ""));
            return $"CREATE TABLE {Quote(table.Name)} (\r\n  {string.Join(",\r\n  ", parts)}\r\n)";
        }

        private static string Column(ColumnModel column)
        {
            var sql = new StringBuilder(Quote(column.Name)).Append(' ').Append(column.StoreType ?? StoreType(column));
            if (column.IsNullable == false) sql.Append(" NOT NULL");
            if (column.DefaultValueSql != null) sql.Append(" DEFAULT (").Append(column.DefaultValueSql).Append(')');
            else if (column.DefaultValue != null) sql.Append(" DEFAULT ").Append(Literal(column.DefaultValue));
            return sql.ToString();
        }

        /// <summary>Declared types by which System.Data.SQLite reads each value back as its CLR type.</summary>
        private static string StoreType(ColumnModel column)
        {
            switch (column.Type)
            {
                case PrimitiveTypeKind.Binary: return "blob";
                case PrimitiveTypeKind.Boolean: return "bit";
                case PrimitiveTypeKind.DateTime: return "datetime";
                case PrimitiveTypeKind.Double: return "float";
                case PrimitiveTypeKind.Int16: return "smallint";
                case PrimitiveTypeKind.Int32: return "int";
                case PrimitiveTypeKind.Int64: return "bigint";
                // A null MaxLength makes the comparison false, so strings without a length get
                // plain nvarchar; Decimal, Guid, Byte, Single and the other kinds throw, though
                // SQL Server's generator maps them.
                case PrimitiveTypeKind.String: return column.MaxLength < int.MaxValue ? $"nvarchar({column.MaxLength})" : "nvarchar";
                default: throw new NotSupportedException($"The SQLite stand-in has no column type for {column.Type}.");
            }
        }

        /// <summary>The row automatic migration writes into its history table.</summary>
        private static string Modification(DbModificationCommandTree tree)
        {
            if (!(tree is DbInsertCommandTree insert))
                throw new NotSupportedException($"The SQLite stand-in does not write {tree.GetType().Name}.");
            var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
            return $"INSERT INTO {Quote(((DbScanExpression)tree.Target.Expression).Target.Table)} "
                   + $"({string.Join(", ", clauses.Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name)))}) "
                   + $"VALUES ({string.Join(", ", clauses.Select(c => Value(c.Value)))})";
        }

        private static string Value(DbExpression expression) => expression is DbConstantExpression c ? Literal(c.Value) : "NULL";

        private static string Literal(object value)
        {
            switch (value)
            {
                case null: return "NULL";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case byte[] bytes: return "X'" + BitConverter.ToString(bytes).Replace("-", "") + "'";
                case bool b: return b ? "1" : "0";
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>SQLite has no schemas: "dbo.acl" is the table acl.</summary>
        private static string Name(string name) => name.Substring(name.IndexOf('.') + 1);

        private static string Quote(string name) => "\"" + Name(name) + "\"";
    }
}
