// Stand-in for RefactorThis.GraphDiff, which can't be had here: UpdateGraph with the mappings the program passes.
// It writes a detached entity onto its stored row (or adds it as a new row) in the DbContext, and points the
// mapped associated entities at the rows already stored under their keys.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace RefactorThis.GraphDiff
{
    public interface IUpdateConfiguration<T>
    {
    }

    public static class UpdateConfigurationExtensions
    {
        /// <summary>The entity the member refers to is already stored: only the reference is saved, not its values.</summary>
        public static IUpdateConfiguration<T> AssociatedEntity<T, TAssociated>(this IUpdateConfiguration<T> config, Expression<Func<T, TAssociated>> expression)
            where TAssociated : class
            => ((UpdateConfiguration<T>)config).Add(expression);
    }

    internal sealed class UpdateConfiguration<T> : IUpdateConfiguration<T>
    {
        public readonly List<PropertyInfo> Associations = new List<PropertyInfo>();

        public UpdateConfiguration<T> Add(LambdaExpression expression)
        {
            var body = expression.Body is UnaryExpression convert ? convert.Operand : expression.Body;
            Associations.Add((PropertyInfo)((MemberExpression)body).Member);
            return this;
        }
    }

    public static class DbContextExtensions
    {
        /// <summary>Writes the entity onto its stored row, or adds it when no row has its key; returns the tracked entity.</summary>
        public static T UpdateGraph<T>(this DbContext context, T entity, Expression<Func<IUpdateConfiguration<T>, object>> mapping = null) where T : class
        {
            var config = new UpdateConfiguration<T>();
            mapping?.Compile()(config);
            return Update(context, entity, config, true);
        }

        /// <summary>As above without mapped members; <paramref name="isExisting"/> false adds the entity as a new row.</summary>
        public static T UpdateGraph<T>(this DbContext context, T entity, bool isExisting) where T : class
            => Update(context, entity, new UpdateConfiguration<T>(), isExisting);

        private static T Update<T>(DbContext context, T entity, UpdateConfiguration<T> config, bool isExisting) where T : class
        {
            var set = context.Set<T>();
            var persisted = isExisting ? set.Find(KeyValues(context, entity)) : null;
            if (persisted == null)
            {
                persisted = set.Create();
                set.Add(persisted);
            }
            // Scalar values and foreign key columns only: navigations the mapping doesn't name are left as stored.
            context.Entry(persisted).CurrentValues.SetValues(entity);

            foreach (var property in config.Associations)
            {
                var reference = context.Entry(persisted).Reference(property.Name);
                if (!reference.IsLoaded && context.Entry(persisted).State != EntityState.Added) reference.Load();
                var value = property.GetValue(entity);
                property.SetValue(persisted, value == null ? null : Stored(context, value));
            }
            return persisted;
        }

        /// <summary>The tracked or stored entity with the key of the given one.</summary>
        private static object Stored(DbContext context, object value)
        {
            var type = ObjectContext.GetObjectType(value.GetType());
            return context.Set(type).Find(KeyValues(context, value))
                   ?? throw new InvalidOperationException($"No stored {type.Name} has the key of the associated entity.");
        }

        private static object[] KeyValues(DbContext context, object entity)
        {
            var type = ObjectContext.GetObjectType(entity.GetType());
            return EntityType(context, type).KeyMembers.Select(k => type.GetProperty(k.Name).GetValue(entity)).ToArray();
        }

        private static EntityType EntityType(DbContext context, Type type)
        {
            var workspace = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace;
            workspace.LoadFromAssembly(type.Assembly);
            return workspace.GetItem<EntityType>(type.FullName, DataSpace.OSpace);
        }
    }
}
