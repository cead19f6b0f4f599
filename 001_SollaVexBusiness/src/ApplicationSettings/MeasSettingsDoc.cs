/*
 * Holds one document option, RenderBinary. The constructor sets it to false, and the Display
 * attribute places it first in the options editor.
 */
using SollaVex.Business.Core;
using SollaVex.Language;
using System;

namespace SollaVex.Business.ApplicationSettings
{
    [Serializable]
    public class MeasSettingsDoc
    {
        public MeasSettingsDoc()
        {
            RenderBinary = false;
            

        }
        /// <summary>
        /// Opredelja dali dokumetot se renderira ili ne 
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_options_doc_render_binary")]
        public bool RenderBinary { get; set; }




        public override string ToString()
        {
            return null;
        }
    }
}
