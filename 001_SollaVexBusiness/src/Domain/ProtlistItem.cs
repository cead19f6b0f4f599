/*
 * Read-only row for a protocol list: every field is a plain settable value except number_calc,
 * which is worked out from the whole item on each read. ToString joins that calculated number with
 * the print date, customer firm and object details into one display line.
 */
using SollaVex.Business.Helpers;
using System;

namespace SollaVex.Business.Domain
{
    public class ProtlistItem
    {
      public int id { get; set; }

      public int? nonoparse { get; set; }

      public string number_text { get; set; }

      public string number_calc
      {
        // Not stored: each read passes the entire item to NumberingHelper.CalcNumber, so the
        // result follows the current values of the other fields.
        get { return NumberingHelper.CalcNumber(this); }
      }

      public short? printed { get; set; }

      public int? deleted { get; set; }

      public DateTime? print_date { get; set; }

      public string status_description { get; set; }

      public string type_description { get; set; }

      public string customer_firm { get; set; }

      public string customer_address { get; set; }

      public string object_description { get; set; }

      public string object_address { get; set; }

      public string user_lastname { get; set; }

      public int? number_sort { get; set; }

      public int? status_color { get; set; }

      public string c_id_txt { get; set; }

      public string o_id_txt { get; set; }

      /// <summary>
      /// Null fields become empty text in the interpolated string, and print_date uses the current
      /// culture's default date format.
      /// </summary>
      public override string ToString()
        => $"Protokół {number_calc} {print_date} {customer_firm} {object_description} {object_address}";
    }
}
