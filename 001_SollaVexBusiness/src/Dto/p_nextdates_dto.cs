/*
 * Serializable copy of a p_nextdates row. MapToDto copies all eight fields from an entity,
 * including id and p_id. MapToEntity builds a new entity but leaves id and p_id at their defaults,
 * so the caller assigns them if the entity needs a key or parent.
 */
using System;
using SollaVex.Business.Domain;

namespace SollaVex.Business.Dto
{
    [Serializable]
    public class p_nextdates_dto
    {
        public p_nextdates_dto() { }
        /// <summary>
        /// Passing null throws NullReferenceException, because MapToDto reads e without a check.
        /// </summary>
        public p_nextdates_dto(p_nextdates e) { MapToDto(e); }
        public void MapToDto(p_nextdates e)
        {
            id = e.id;
            p_id = e.p_id;
            kind_id = e.kind_id;
            description = e.description;
            next_date = e.next_date;
            noprint = e.noprint;
            noalarm = e.noalarm;
            sort = e.sort;
        }
        /// <summary>
        /// For example, a dto with id 7 and p_id 3 yields an entity whose id and p_id are left at
        /// their defaults, while the other six fields match.
        /// </summary>
        public p_nextdates MapToEntity()
        {
            return new p_nextdates()
            {
                kind_id = this.kind_id,
                description = this.description,
                next_date = this.next_date,
                noprint = this.noprint,
                noalarm = this.noalarm,
                sort = this.sort
            };
        }
        public int id { get; set; }
        public Nullable<int> p_id { get; set; }
        public Nullable<int> kind_id { get; set; }
        public string description { get; set; }
        public Nullable<System.DateTime> next_date { get; set; }
        public Nullable<int> noprint { get; set; }
        public Nullable<int> noalarm { get; set; }
        public Nullable<int> sort { get; set; }
    }
}
