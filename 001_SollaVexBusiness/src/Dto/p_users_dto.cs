/*
 * Serializable copy of a p_users row holding ids, the user function, sort order, names and the
 * p_leg fields. MapToDto copies all fourteen fields from an entity. MapToEntitiy builds a new
 * entity carrying the other eleven fields, leaving id, p_id and user_id unset until the caller
 * assigns them.
 */
using System;
using SollaVex.Business.Domain;

namespace SollaVex.Business.Dto
{
    [Serializable]
    public class p_users_dto
    {
        public p_users_dto() { }
        /// <summary>
        /// Passing null throws NullReferenceException, because MapToDto reads e without a check.
        /// </summary>
        public p_users_dto(p_users e) { MapToDto(e); }
        public void MapToDto(p_users e)
        {
            id = e.id;
            p_id = e.p_id;
            user_id = e.user_id;
            user_func = e.user_func;
            sort = e.sort;
            p_leg_print = e.p_leg_print;
            p_firstname = e.p_firstname;
            p_lastname = e.p_lastname;
            p_leg_name = e.p_leg_name;
            p_leg_no = e.p_leg_no;
            p_leg_name2 = e.p_leg_name2;
            p_leg_no2 = e.p_leg_no2;
            p_leg_doc = e.p_leg_doc;
            p_leg_stamp = e.p_leg_stamp;
        }
        /// <summary>
        /// For example, a dto with id 5, p_id 2 and user_id 9 yields an entity with those three
        /// left at their type defaults, while user_func, sort and the name and p_leg fields are
        /// copied unchanged.
        /// </summary>
        public p_users MapToEntitiy()
        {
            return new p_users()
            {
                user_func = this.user_func,
                sort = this.sort,
                p_leg_print = this.p_leg_print,
                p_firstname = this.p_firstname,
                p_lastname = this.p_lastname,
                p_leg_name = this.p_leg_name,
                p_leg_no = this.p_leg_no,
                p_leg_name2 = this.p_leg_name2,
                p_leg_no2 = this.p_leg_no2,
                p_leg_doc = this.p_leg_doc,
                p_leg_stamp = this.p_leg_stamp
            };
        }
        public int id { get; set; }
        public Nullable<int> p_id { get; set; }
        public Nullable<int> user_id { get; set; }
        public string user_func { get; set; }
        public Nullable<int> sort { get; set; }
        public Nullable<int> p_leg_print { get; set; }
        public string p_firstname { get; set; }
        public string p_lastname { get; set; }
        public string p_leg_name { get; set; }
        public string p_leg_no { get; set; }
        public string p_leg_name2 { get; set; }
        public string p_leg_no2 { get; set; }
        public string p_leg_doc { get; set; }
        public string p_leg_stamp { get; set; }
    }
}
