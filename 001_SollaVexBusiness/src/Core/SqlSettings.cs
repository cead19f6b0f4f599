/*
 * SQL Server login settings with fixed Polish display names and display order. The password is
 * marked for masked display in editors that honour PasswordPropertyText.
 */
using System;

using System.Xml.Serialization;
using System.IO.Compression;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace SollaVex.Business.Core
{
    public class SqlSettings : IComparable<SqlSettings>
    {
        [Display(Order = 1)]
        [DisplayName("Serwer")]
        public string SqlServer { get; set; }

        [Display(Order = 2)]
        [DisplayName("Baza danych")]
        public string SqlDataBase { get; set; }

        [Display(Order = 3)]
        [DisplayName("Użytkownik")]
        public string SqlUser { get; set; }

        [Display(Order = 4)]
        [PasswordPropertyText(true)]
        [DisplayName("Hasło")]
        [Description("Aby zmienić hasło, wpisz nową wartość.")]
        public string SqlPassword { get; set; }

        /// <summary>
        /// This only tests equality: it returns 0 when all four strings match by ordinal ==, and 1
        /// otherwise, never a negative value. A null other throws NullReferenceException.
        /// </summary>
        public int CompareTo(SqlSettings other)
        {
            if (this.SqlServer == other.SqlServer && this.SqlDataBase == other.SqlDataBase && this.SqlUser == other.SqlUser && this.SqlPassword == other.SqlPassword)
            {
                return 0;
            }
            return 1;
        }

        public override string ToString()
        {
            // The password is left out, so "localhost" and "sa" give "localhost, sa".
            return this.SqlServer + ", " + this.SqlUser;
        }
    }
}
