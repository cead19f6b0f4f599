/*
 * Maps the business entity classes to database tables through Entity Framework 6 and defines how
 * four pairs of them relate. The context takes its connection from the configuration entry named
 * MdbContext and exposes one set per entity for querying and change tracking. OnModelCreating sets
 * up one-to-many links with nullable foreign keys, so child rows may exist without a parent. Only
 * the chain from norms to groups to values cascades deletes.
 */
namespace SollaVex.MdbData
{
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;

    public class MdbContext : DbContext
    {
        /// <summary>
        /// The name= form makes Entity Framework look up the connection string in the application
        /// configuration, and it fails if no entry called MdbContext exists.
        /// </summary>
        public MdbContext()
            : base("name=MdbContext")
        {
        }

        /// <summary>
        /// Each set maps to one entity's table; the properties are virtual so that they can be
        /// overridden, for example by test doubles.
        /// </summary>
        public virtual DbSet<SollaVex.MdbBusiness.circuts> circuts { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.customers> customers { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.decisions> decisions { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.documents> documents { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.kontrolki> kontrolki { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.m_values> m_values { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.meters> meters { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.notes> notes { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.objects> objects { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.osw_groups> osw_groups { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.osw_norms> osw_norms { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.osw_values> osw_values { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.p_kind> p_kind { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.p_meters> p_meters { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.p_nets> p_nets { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.p_nextdates> p_nextdates { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.p_status> p_status { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.p_type> p_type { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.p_users> p_users { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.p_weather> p_weather { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.prot> prot { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.prot_struct> prot_struct { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.protections> protections { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.protections_ia> protections_ia { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.protections_menufacturers> protections_menufacturers { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.settings> settings { get; set; }
        public virtual DbSet<SollaVex.MdbBusiness.users> users { get; set; }

        /// <summary>
        /// Called when the model is first built; the fluent rules here override conventions for
        /// these four relationships.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Optional relationship with no cascade call, so Entity Framework 6 does not make the
            // database delete a customer's objects along with the customer; the protection link
            // below works the same way.
            modelBuilder.Entity<SollaVex.MdbBusiness.customers>()
                .HasMany(e => e.objects)
                .WithOptional(e => e.customers)
                .HasForeignKey(e => e.customer_id);

            modelBuilder.Entity<SollaVex.MdbBusiness.protections>()
                .HasMany(e => e.protections_ia)
                .WithOptional(e => e.protections)
                .HasForeignKey(e => e.protection_id);

            // Deleting a group also deletes its values in the database.
            modelBuilder.Entity<SollaVex.MdbBusiness.osw_groups>()
                .HasMany(e => e.osw_values)
                .WithOptional(e => e.osw_groups)
                .HasForeignKey(e => e.group_id)
                .WillCascadeOnDelete();

            // Together with the group rule above, deleting one norm removes its groups and,
            // through them, every value in those groups.
            modelBuilder.Entity<SollaVex.MdbBusiness.osw_norms>()
                .HasMany(e => e.osw_groups)
                .WithOptional(e => e.osw_norms)
                .HasForeignKey(e => e.norm_id)
                .WillCascadeOnDelete();
        }
    }
}
