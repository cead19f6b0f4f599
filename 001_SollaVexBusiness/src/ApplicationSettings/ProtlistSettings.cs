using SollaVex.Language;
using System;
using System.Xml.Serialization;

namespace SollaVex.Business.ApplicationSettings
{
    //nastavitve za prikaz protokolov
    [Serializable]
    public class ProtlistSettings
    {
        public ProtlistSettings()
        {
            //Defaultna columna prikaza
            SortColumnName = "number_calc";
            // The default is descending by "number_calc". Both values are plain strings, so they
            // must match the column name and the direction keyword the list expects.
            SortDirection = "DESC";
        }


        /// <summary>
        /// Shranjena zadnja uporabljena kolonumna pri sort
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 0)]
        [LocalizeDisplayName(typeof(Resources), "string_options_protlist_sort_columnname")]

        public string SortColumnName { get; set; }

        /// <summary>
        /// Shranjena zadnja uporabljena smer pri sort
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_protlist_sort_columdirection")]

        public string SortDirection { get; set; }



        public override string ToString()
        {
            return null;
        }
    }
}
