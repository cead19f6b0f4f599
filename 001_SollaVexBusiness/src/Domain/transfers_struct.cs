/*
 * Describes one node of a tree stored as rows. Each row carries up to four level number and type
 * pairs, a parent node id and type, and a sort value. It also references its transfer, a
 * collection of related nodes of the same class, and a single related node.
 */
namespace SollaVex.Business.Domain
{
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

public class transfers_struct
{
    public transfers_struct()
    {
        // Starting with an empty set means the collection is never null on a new object, so
        // related nodes can be added without a null check.
        this.transfers_struct1 = new HashSet<transfers_struct>();
    }

    public int id { get; set; }
    public Nullable<int> transfer_id { get; set; }
    public Nullable<int> level1_num { get; set; }
    public Nullable<int> level1_type { get; set; }
    public Nullable<int> level2_num { get; set; }
    public Nullable<int> level2_type { get; set; }
    public Nullable<int> level3_num { get; set; }
    public Nullable<int> level3_type { get; set; }
    public Nullable<int> level4_num { get; set; }
    public Nullable<int> level4_type { get; set; }
    public Nullable<int> parent_node_id { get; set; }
    public Nullable<int> parent_node_type { get; set; }
    public Nullable<int> node_id { get; set; }
    public Nullable<int> type { get; set; }
    public Nullable<int> sort { get; set; }
    public Nullable<int> expanded { get; set; }
    [StringLength(255)]
    public string description { get; set; }
    public Nullable<int> id_ref { get; set; }

    public virtual transfer transfer { get; set; }
    public virtual ICollection<transfers_struct> transfers_struct1 { get; set; }
    public virtual transfers_struct transfers_struct2 { get; set; }
}
}
