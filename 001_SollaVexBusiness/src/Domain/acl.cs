using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace SollaVex.Business.Domain
{
    /// <summary>
    /// Access rule: the access level (AccessLevelType) an action (AccessActionType, by pos) needs.
    /// </summary>
    [Table("acl")]
    public class acl : DomainBase
    {
        public int id { get; set; }
        public Nullable<int> pos { get; set; }
        public Nullable<int> access_permissions { get; set; }
        public string description { get; set; }
    }
}
