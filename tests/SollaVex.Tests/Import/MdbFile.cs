/*
 * Builds a throwaway SQLite database file whose tables are created from the entity classes of
 * MdbContext, fills it with rows and returns its path. Make stores the version as the settings
 * number and gives the protocol the kind it is passed. Tables come from reflection over the
 * context's DbSet properties. Columns come from each entity's non-virtual properties, with SqlType
 * choosing each column's type. Rows go in through Insert, built from anonymous objects whose
 * property names are the column names. The connection is closed before the path is returned.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using SollaVex.MdbData;
using SollaVex.Tests.Data;

namespace SollaVex.Tests.Import
{
    /// <summary>
    /// An old-format database file as the SQL Server stand-in opens it: a SQLite file with the tables
    /// and columns the 008 classes map (each class's own fields, no columns Entity Framework makes up),
    /// holding one example of each dictionary and one protocol with its tree and values.
    /// </summary>
    internal static class MdbFile
    {
        /// <summary>
        /// The protocol's id, used by every inserted row that refers to the protocol; it is public
        /// so callers can find the protocol.
        /// </summary>
        public const int ProtId = 7;

        public static string Make(int version, int kindId)
        {
            // A new GUID name gives each call its own file, so calls that share the folder do not
            // overwrite each other.
            var fileName = Path.Combine(DataDb.Folder, Guid.NewGuid().ToString("N") + ".mdb");
            using (var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = fileName }.ToString()))
            {
                connection.Open();
                // Only properties of type DbSet<T> become tables; the context's other members are
                // skipped.
                foreach (var set in typeof(MdbContext).GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)))
                {
                    var type = set.PropertyType.GetGenericArguments()[0];
                    // Virtual properties get no column. A property named id becomes the integer
                    // primary key. Every other column uses its Column attribute name if it has
                    // one, or else the property name, in quotes, so that a column named like the
                    // keyword in is still accepted.
                    var columns = type.GetProperties().Where(p => !p.GetGetMethod().IsVirtual)
                        .Select(p => p.Name == "id" ? "id INTEGER PRIMARY KEY" : $"\"{p.GetCustomAttribute<ColumnAttribute>()?.Name ?? p.Name}\" {SqlType(p.PropertyType)}");
                    // The table name is the Table attribute's name if there is one, or else the
                    // class name.
                    Execute(connection, $"CREATE TABLE {type.GetCustomAttribute<TableAttribute>()?.Name ?? type.Name} ({string.Join(", ", columns)})");
                }

                // The version is stored as param_int of the settings row named number.
                Insert(connection, "settings", new { id = 1, param_name = "number", param_int = version });
                Insert(connection, "users", new { id = 3, firstname = "Jan", lastname = "Kowalski", leg_name = "E/123", leg_date = new DateTime(2020, 1, 2) });
                Insert(connection, "meters", new { id = 1, description = "Miernik instalacji", type = "MPI-530", serial = "AB123" });
                Insert(connection, "decisions", new { id = 1, kind_id = 1, firstline = "Instalacja sprawna", description = "Instalacja nadaje się do eksploatacji" });
                Insert(connection, "circuts", new { id = 1, kind_id = 1, description = "Gniazda kuchnia", symbol = "G1" });
                Insert(connection, "notes", new { id = 1, kind_id = 1, firstline = "Uwaga", description = "Wymienić osprzęt" });
                // Protection 4 gets two Ia rows below; each fills a different time column and
                // leaves the other time columns null.
                Insert(connection, "protections", new { id = 4, description = "Wyłącznik S301 B16", type = 1, @in = 16.0 });
                Insert(connection, "protections_ia", new { id = 1, protection_id = 4, @in = 80.0, t_01 = 0.1 });
                Insert(connection, "protections_ia", new { id = 2, protection_id = 4, @in = 48.0, t_5 = 5.0 });
                Insert(connection, "p_status", new { id = 1, description = "Do poprawy" });
                Insert(connection, "p_type", new { id = 2, description = "Odbiorczy" });
                Insert(connection, "p_weather", new { id = 5, description = SollaVex.Language.Resources.string_protweathers_sunny });
                Insert(connection, "customers", new { id = 2, firm = "Stara Firma", id_txt = "STARA", street = "Polna 1", zip = "00-001", post = "Warszawa" });
                Insert(connection, "objects", new { id = 6, customer_id = 2, description = "Hala", id_txt = "HALA", address = "Polna 1" });
                Insert(connection, "osw_norms", new { id = 1, description = "Norma oświetlenia", reference = "PN-EN 12464" });
                Insert(connection, "osw_groups", new { id = 1, norm_id = 1, description = "Biura", reference = "5.26" });
                Insert(connection, "osw_values", new { id = 1, group_id = 1, description = "Pisanie", value_E = 500.0 });
                // The protocol refers to the customer, object, type, status, weather and user rows
                // inserted above, and takes kindId as its kind.
                Insert(connection, "prot", new { id = ProtId, number_text = "12", number_sort = 12, nonoparse = 1, printed = 0, deleted = 0,
                    print_date = new DateTime(2019, 5, 6), customer_id = 2, customer_firm = "Stara Firma", object_id = 6, object_description = "Hala",
                    type_id = 2, status_id = 1, kind_id = kindId, meas_weather_id = 5, meas_temp = 21, user_createdby_id = 3 });
                Insert(connection, "p_users", new { id = 1, p_id = ProtId, user_id = 3, user_func = "Pomiary" });
                // The tree: root, a switchboard under it, a table of measurements under that; the
                // values stand by the switchboard, in the table of their type.
                Insert(connection, "prot_struct", new { id = 10, prot_id = ProtId, type = 1000, sort = 0, description = "Protokół" });
                // Each child node names its parent through parent_node_id; the root row leaves it
                // null.
                Insert(connection, "prot_struct", new { id = 11, prot_id = ProtId, parent_node_id = 10, type = 0, sort = 1, description = "Rozdzielnia RG" });
                Insert(connection, "prot_struct", new { id = 12, prot_id = ProtId, parent_node_id = 11, type = 5, sort = 1, description = "Pętla zwarcia" });
                Insert(connection, "m_values", new { id = 1, p_id = ProtId, struct_id = 11, type_id = 5, lp = 1, description = "Gniazdo 1", value1 = 0.42 });
                Insert(connection, "m_values", new { id = 2, p_id = ProtId, struct_id = 11, type_id = 5, lp = 2, description = "Gniazdo 2", value1 = 0.57 });
            }
            return fileName;
        }

        private static string SqlType(Type type)
        {
            // A nullable property takes the column type of its underlying type, so int? maps like
            // int.
            type = Nullable.GetUnderlyingType(type) ?? type;
            // Any type not listed here, such as long or an enum, becomes int.
            return type == typeof(string) ? "nvarchar" : type == typeof(DateTime) ? "datetime" : type == typeof(double) ? "float"
                : type == typeof(short) ? "smallint" : type == typeof(bool) ? "bit" : "int";
        }

        private static void Insert(SQLiteConnection connection, string table, object row)
        {
            // The anonymous object's property names give both the column list and the parameter
            // names, so a row can fill any subset of a table's columns; the columns it leaves out
            // stay null.
            var values = row.GetType().GetProperties();
            using (var command = new SQLiteCommand($"INSERT INTO {table} ({string.Join(", ", values.Select(p => $"\"{p.Name}\""))}) VALUES ({string.Join(", ", values.Select(p => "@" + p.Name))})", connection))
            {
                foreach (var value in values)
                {
                    // Values are bound as parameters, so text containing quotes or non-ASCII
                    // letters, and DateTime values, need no escaping in the SQL.
                    command.Parameters.AddWithValue("@" + value.Name, value.GetValue(row));
                }
                command.ExecuteNonQuery();
            }
        }

        private static void Execute(SQLiteConnection connection, string sql)
        {
            using (var command = new SQLiteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
