/*
 * Declares the shared data-access contract that every repository here extends: lookup by int id,
 * full listing, predicate queries, and add-or-update, range add and removal of entities.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace SollaVex.Business.Repositories {
    public interface IRepository<TEntity> where TEntity : class {
        Task<TEntity> GetAsync(int id);
        Task<IEnumerable<TEntity>> GetAllAsync();
        /// <summary>
        /// Taking an Expression instead of a delegate keeps the predicate inspectable as a tree by
        /// the implementation.
        /// </summary>
        Task<IEnumerable<TEntity>> Find(Expression<Func<TEntity, bool>> predicate);        
        Task<TEntity> SingleOrDefaultAsync(Expression<Func<TEntity, bool>> predicate);
        void AddOrUpdate(TEntity entity);
        void AddRange(IEnumerable<TEntity> entities);
        void RemoveAsync(TEntity entity);
        void RemoveRangeAsync(IEnumerable<TEntity> entities);
    }
}
