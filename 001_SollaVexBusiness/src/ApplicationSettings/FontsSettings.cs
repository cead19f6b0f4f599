/*
 * Holds the font for ProtHeaderText, which defaults to Arial 10 regular. The Font object is marked
 * XmlIgnore, so the font is kept in XML as a string instead.
 */
using SollaVex.Language;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SollaVex.Business.ApplicationSettings
{
    [Serializable]
    public class FontsSettings
    {
        private System.Drawing.Font _fontProtHeaderText;


        public FontsSettings()
        {
            _fontProtHeaderText = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular);
        }

        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_font_prot_header")]
        [XmlIgnore]
        public System.Drawing.Font FontProtHeaderText
        {
            get { return _fontProtHeaderText; }
            set { _fontProtHeaderText = value; }
        }

        [Browsable(false)]
        public string FontProtHeaderTextSerialize
        {
            // Both directions use the Font converter from TypeDescriptor with the invariant
            // culture, so the stored text does not depend on the user's locale. The "as" cast
            // leaves the field null when the conversion yields no Font.
            get { return TypeDescriptor.GetConverter(typeof(System.Drawing.Font)).ConvertToInvariantString(_fontProtHeaderText); }
            set { _fontProtHeaderText = TypeDescriptor.GetConverter(typeof(System.Drawing.Font)).ConvertFromInvariantString(value) as System.Drawing.Font; }
        }

        public override string ToString()
        {
            return null;
        }
    }
}
