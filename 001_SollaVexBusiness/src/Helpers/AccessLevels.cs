/*
 * Holds a list of acl entries, set through the constructor and replaceable later via Levels.
 */
using SollaVex.Business.Domain;
using System.Collections.Generic;

namespace SollaVex.Business.Helpers
{
    public class AccessLevels
    {
        public AccessLevels(List<acl> levels)
        {
            this.Levels = levels;
        }

        public List<acl> Levels { get; set; }
    }
}
