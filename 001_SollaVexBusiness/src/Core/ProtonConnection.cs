/*
 * Describes a Proton database connection of one of three kinds: an Access file, a SQL Server
 * LocalDB file, or a SQL Server instance. Each constructor fills in defaults for its kind and
 * computes Name last through ProtonConnectionHelper.GetName, so all fields are already assigned at
 * that point. Name is stored, and ToString returns it. GetName and GetDatabaseName build display
 * text from the current fields on each call.
 */
using System;
using System.IO;
using SollaVex.Business.Helpers;

namespace SollaVex.Business.Core
{
    public class ProtonConnection
    {
        /// <summary>
        /// Default connection: LocalDB with the data file under the user's Personal (Documents)
        /// folder. DbServer, DbName and the login fields stay null.
        /// </summary>
        public ProtonConnection()
        {
            Type = ProtonConnectionType.MsSqlLocalDb;
            IsActive = false;
            LastUsed = DateTime.Now;
            // The result looks like "<Documents>\Proton\protokoly.mdf".
            DbFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Proton\protokoly.mdf");
            Name = ProtonConnectionHelper.GetName(this);
        }

        public ProtonConnection(ProtonConnectionType protonConnectionType)
        {
            Type = protonConnectionType;
            IsActive = false;
            LastUsed = DateTime.Now;

            // Each branch sets only the fields its kind needs. SQL Server uses a named SQLEXPRESS
            // instance with a user login. LocalDB forces integrated security. Any other type gets
            // an .mdb path, but unlike the parameterised constructor it keeps its Type.
            switch (protonConnectionType)
            {
                case ProtonConnectionType.MsSqlServer:
                    DbServer = @"localhost\SQLEXPRESS";
                    DbName = "proton";
                    DbUser = "sa";
                    DbPassword = "";
                    IntegratedSecurity = false;
                    break;

                case ProtonConnectionType.MsSqlLocalDb:
                    DbFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Proton\protokoly.mdf");
                    DbServer = @"MSSQLLocalDB";
                    DbName = "proton";
                    DbUser = "sa";
                    DbPassword = "";
                    IntegratedSecurity = true;
                    break;

                default:
                    DbFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Proton\protokoly.mdb");
                    DbPassword = "<DB_PASSWORD>";
                    break;
            }

            Name = ProtonConnectionHelper.GetName(this);
        }

        /// <summary>
        /// Null or empty dbName, dbServer and dbUser are replaced with defaults for the chosen
        /// type. dbPassword is stored as given, even when null. LastUsed and IsActive are not set
        /// here, so they keep DateTime.MinValue and false.
        /// </summary>
        public ProtonConnection(string dbName, string dbPassword=null, string dbServer=null, string dbUser=null, ProtonConnectionType type = ProtonConnectionType.MsAccess, bool integratedSecurity = false)
        {

            Type = type;

            if (type == ProtonConnectionType.MsSqlServer)
            {
                if (string.IsNullOrEmpty(dbName))
                {
                    dbName = "proton";
                }
               

                DbName = dbName;
                

                if (string.IsNullOrEmpty(dbServer))
                {
                    // This default is plain "localhost", not the "localhost\SQLEXPRESS" used by
                    // the type-only constructor.
                    dbServer = "localhost";
                }

                if (string.IsNullOrEmpty(dbUser))
                {
                    dbUser = "sa";
                }

                DbServer = dbServer;
                DbUser = dbUser;
                DbPassword = dbPassword;
                IntegratedSecurity = integratedSecurity;

            }
            else if (type == ProtonConnectionType.MsSqlLocalDb)
            {
                if (string.IsNullOrEmpty(dbName))
                {
                    dbName = "proton";
                }

                if (string.IsNullOrEmpty(dbServer))
                {
                    dbServer = @"MSSQLLocalDB";
                }

                if (string.IsNullOrEmpty(dbUser))
                {
                    dbUser = "sa";
                }

                DbFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Proton\protokoly.mdf");
                DbServer = dbServer;
                DbName = dbName;
                DbUser = dbUser;
                DbPassword = dbPassword;
                // For LocalDB, the integratedSecurity argument is ignored and the value is always
                // true.
                IntegratedSecurity = true;
            }
            else if (type != ProtonConnectionType.MsSqlLocalDb)
            {
                // For Access, dbName is treated as the file path. For example, new
                // ProtonConnection(null) gives an MsAccess connection to
                // "<Documents>\Proton\protokoly.mdb".
                if (string.IsNullOrEmpty(dbName))
                {
                    dbName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Proton\protokoly.mdb");
                }

                // Any type that is not a SQL kind is stored as MsAccess.
                Type = ProtonConnectionType.MsAccess;
                DbFileName = dbName;
                DbPassword = dbPassword;
            }

            // Name is computed once here. Later changes to the fields do not update it unless Name
            // is set again.
            Name = ProtonConnectionHelper.GetName(this);
        }

        public string Name { get; set; }

        public DateTime LastUsed { get; set; }

        public ProtonConnectionType Type { get; set; }

        /// <summary>
        /// Nazwa pliku bazy danych dla Access
        /// </summary>
        public string DbFileName { get; set; }

        /// <summary>
        /// Nazwa serwera bazy danych dla MS SQL Server
        /// </summary>
        public string DbServer { get; set; }

        /// <summary>
        /// Nazwa bazy danych dla MS SQL Server
        /// </summary>
        public string DbName { get; set; }

        /// <summary>
        /// Nazwa użytkownika dla MS SQL Server
        /// </summary>
        public string DbUser { get; set; }

        /// <summary>
        /// Hasło
        /// </summary>
        public string DbPassword { get; set; }

        /// <summary>
        /// Logowanie do bazy jako administrator systemu Windows
        /// </summary>
        public bool IntegratedSecurity { get; set; }

        /// <summary>
        /// Flaga wskazująca aktualnie używane połączenie
        /// </summary>
        public bool IsActive { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Access and LocalDB show the file path, and SQL Server shows server\database. For
        /// example, DbServer "localhost" and DbName "proton" give "Baza danych: localhost\proton".
        /// Any other type yields a no-active-connection message.
        /// </summary>
        public string GetName()
        {
            string name = string.Empty;

            if (Type == ProtonConnectionType.MsAccess || Type == ProtonConnectionType.MsSqlLocalDb)
            {
                name = String.Format("{0}: {1}", "Baza danych", DbFileName);
            }
            else if (Type == ProtonConnectionType.MsSqlServer)
            {
                name = String.Format("{0}: {1}\\{2}", "Baza danych", DbServer, DbName);
            }
            else
            {
                name = String.Format("Brak aktywnego połączenia!");

            }
            return name;
        }

        /// <summary>
        /// Same choice as GetName but without the label. Any other type gives an empty string.
        /// </summary>
        public string GetDatabaseName()
        {
            string name = string.Empty;

            if (Type == ProtonConnectionType.MsAccess || Type == ProtonConnectionType.MsSqlLocalDb)
            {
                name = String.Format("{0}", DbFileName);
            }
            else if (Type == ProtonConnectionType.MsSqlServer)
            {
                name = String.Format("{0}\\{1}", DbServer, DbName);
            }
            else
            {
                name = String.Format("");

            }
            return name;
        }
    }
}
