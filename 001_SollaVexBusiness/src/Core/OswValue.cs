/*
 * Flat record joining a norm, a group and a value by id and description, with four nullable
 * numbers (E, UY, RA, UGRL), any of which may be absent.
 */
namespace SollaVex.Business.Core
{
    public class OswValue
    {
      
        public int NormId { get; set; }

        public string NormDescription { get; set; }

        public int GroupId { get; set; }

        public string ValueReference { get; set; }

        public string GroupDescription { get; set; }

        public int ValueId { get; set; }

        public string ValueDescription { get; set; }

        /// <summary>
        /// Each of the four readings may be null independently of the others.
        /// </summary>
        public double? ValueE { get; set; }

        public double? ValueUY { get; set; }

        public double? ValueRA { get; set; }

        public double? ValueUGRL { get; set; }
    }
}
