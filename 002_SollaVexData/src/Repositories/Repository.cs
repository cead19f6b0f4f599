/*
 * Gives generic access to one entity set over a single ProtonContext. The read methods query the
 * database at once. AddOrUpdate, AddRange and the remove methods only stage changes in that
 * context, and the unit of work built on the same context saves them later.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using SollaVex.Business.Repositories;

namespace SollaVex.Data.Repositories
{
    /// <summary>
    /// Base of the repositories: the entity set of the context. Nothing is written until the unit of
    /// work completes.
    /// </summary>
    public class Repository<TEntity> : IRepository<TEntity> where TEntity : class
    {
        protected readonly ProtonContext _context;

        public Repository(DbContext context)
        {
            // The context passed in must be a ProtonContext; any other DbContext makes this cast
            // throw InvalidCastException.
            _context = (ProtonContext)context;
        }

        public async Task<TEntity> GetAsync(int id)
        {
            // FindAsync looks up the primary key and returns an entity the context already tracks
            // before going to the database; it gives null when no row has that id.
            return await _context.Set<TEntity>().FindAsync(id);
        }

        public async Task<IEnumerable<TEntity>> GetAllAsync()
        {
            return await _context.Set<TEntity>().ToListAsync();
        }

        public async Task<IEnumerable<TEntity>> Find(Expression<Func<TEntity, bool>> predicate)
        {
            return await _context.Set<TEntity>().Where(predicate).ToListAsync();
        }

        public Task<TEntity> SingleOrDefaultAsync(Expression<Func<TEntity, bool>> predicate)
        {
            // Throws when more than one row matches; gives null when none does.
            return _context.Set<TEntity>().SingleOrDefaultAsync(predicate);
        }

        public void AddOrUpdate(TEntity entity)
        {
            // Matches the entity by its key: a row with that key is updated, otherwise the entity
            // is added.
            _context.Set<TEntity>().AddOrUpdate(entity);
        }

        public void AddRange(IEnumerable<TEntity> entities)
        {
            _context.Set<TEntity>().AddRange(entities);
        }

        public void RemoveAsync(TEntity entity)
        {
            _context.Set<TEntity>().Remove(entity);
        }

        public void RemoveRangeAsync(IEnumerable<TEntity> entities)
        {
            _context.Set<TEntity>().RemoveRange(entities);
        }
    }
}
