using SollaVex.Business;
using SollaVex.Business.Domain;
using RefactorThis.GraphDiff;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;

namespace SollaVex.Data
{
    [System.Data.Entity.DbConfigurationType(typeof(ProtonDbConfiguration))]
    public class ProtonContext : DbContext
    {
        public ProtonContext(string connectionString) : base(connectionString)
        {
            //Refresh database if model has changed.
            Database.SetInitializer(new MigrateDatabaseToLatestVersion<ProtonContext, Migrations.Configuration>(true));
        }



        public virtual DbSet<acl> acls { get; set; }
        public virtual DbSet<circut> circuts { get; set; }
        public virtual DbSet<circuts_groups> circuts_groups { get; set; }
        public virtual DbSet<decision> decisions { get; set; }
        public virtual DbSet<document> documents { get; set; }
        public virtual DbSet<login_lockings> login_lockings { get; set; }
        public virtual DbSet<login_session> login_session { get; set; }
        public virtual DbSet<m_protections> m_protections { get; set; }
        public virtual DbSet<m_type> m_type { get; set; }
        public virtual DbSet<m_values> m_values { get; set; }
        public virtual DbSet<m_values_default> m_values_default { get; set; }
        public virtual DbSet<meter> meters { get; set; }
        public virtual DbSet<method> methods { get; set; }
        public virtual DbSet<note> notes { get; set; }
        public virtual DbSet<_object> objects { get; set; }
        public virtual DbSet<osw_groups> osw_groups { get; set; }
        public virtual DbSet<osw_norms> osw_norms { get; set; }
        public virtual DbSet<osw_values> osw_values { get; set; }
        public virtual DbSet<p_earth> p_earth { get; set; }
        public virtual DbSet<p_earth_state> p_earth_state { get; set; }
        public virtual DbSet<p_earth_type> p_earth_type { get; set; }
        public virtual DbSet<p_kind> p_kind { get; set; }
        public virtual DbSet<p_meters> p_meters { get; set; }
        public virtual DbSet<p_method> p_method { get; set; }
        public virtual DbSet<p_nets> p_nets { get; set; }
        public virtual DbSet<p_nextdates> p_nextdates { get; set; }
        public virtual DbSet<p_status> p_status { get; set; }
        public virtual DbSet<p_type> p_type { get; set; }
        public virtual DbSet<p_users> p_users { get; set; }
        public virtual DbSet<p_weather> p_weather { get; set; }
        public virtual DbSet<prot_struct> prot_struct { get; set; }
        public virtual DbSet<protection> protections { get; set; }
        public virtual DbSet<protections_ia> protections_ia { get; set; }
        public virtual DbSet<protections_menufacturers> protections_menufacturers { get; set; }
        public virtual DbSet<setting> settings { get; set; }
        public virtual DbSet<term> terms { get; set; }
        public virtual DbSet<tool> tools { get; set; }
        public virtual DbSet<transfer> transfers { get; set; }
        public virtual DbSet<transfers_struct> transfers_struct { get; set; }
        public virtual DbSet<transfers_values> transfers_values { get; set; }
        public virtual DbSet<user> users { get; set; }

        public virtual DbSet<customer> customers { get; set; }
        public virtual DbSet<prot> prots { get; set; }
        
        public virtual DbSet<kontrolki> kontrolkis { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<circut>()
                            .HasMany(e => e.circuts_groups)
                            .WithMany(e => e.circuts)
                            .Map(m => m.ToTable("circuts_groups_circuts").MapLeftKey("circuit_id").MapRightKey("group_id"));

            modelBuilder.Entity<meter>()
               .HasMany(e => e.p_meters)
               .WithOptional(e => e.meter)
               .HasForeignKey(e => e.meter_id);

            modelBuilder.Entity<osw_groups>()
               .HasMany(e => e.osw_values)
               .WithOptional(e => e.osw_groups)
               .HasForeignKey(e => e.group_id)
               .WillCascadeOnDelete(true);

            modelBuilder.Entity<osw_norms>()
               .HasMany(e => e.osw_groups)
               .WithOptional(e => e.osw_norms)
               .HasForeignKey(e => e.norm_id)
               .WillCascadeOnDelete(true);

            modelBuilder.Entity<p_earth>()
               .HasMany(e => e.prots)
               .WithOptional(e => e.p_earth)
               .HasForeignKey(e => e.earth_kind_id);


            modelBuilder.Entity<p_earth_state>()
                .HasMany(e => e.prots)
                .WithOptional(e => e.p_earth_state)
                .HasForeignKey(e => e.earth_state_id);

            modelBuilder.Entity<p_earth_type>()
                .HasMany(e => e.prots)
                .WithOptional(e => e.p_earth_type)
                .HasForeignKey(e => e.earth_type_id);

            modelBuilder.Entity<p_kind>()
                .HasMany(e => e.prots)
                .WithOptional(e => e.p_kind)
                .HasForeignKey(e => e.kind_id)
                .WillCascadeOnDelete(false); //twoways no casacoding

               

            modelBuilder.Entity<p_status>()
                .HasMany(e => e.prots)
                .WithOptional(e => e.p_status)
                .HasForeignKey(e => e.status_id);


            modelBuilder.Entity<p_type>()
                .HasMany(e => e.prots)
                .WithOptional(e => e.p_type)
                .HasForeignKey(e => e.type_id);

            modelBuilder.Entity<prot_struct>()
                .HasMany(e => e.m_values)
                .WithOptional(e => e.prot_struct)
                .HasForeignKey(e => e.struct_id)
                .WillCascadeOnDelete(true);

            modelBuilder.Entity<prot_struct>()
                .HasMany(e => e.prot_struct_childs)
                .WithOptional(e => e.prot_struct_parent)
                .HasForeignKey(e => e.parent_node_id);


            modelBuilder.Entity<protection>()
                .HasMany(e => e.protections_ia)
                .WithOptional(e => e.protection)
                .HasForeignKey(e => e.protection_id);

            modelBuilder.Entity<transfer>()
                .HasMany(e => e.transfers_struct)
                .WithOptional(e => e.transfer)
                .HasForeignKey(e => e.transfer_id);

            modelBuilder.Entity<transfer>()
                .HasMany(e => e.transfers_values)
                .WithOptional(e => e.transfer)
                .HasForeignKey(e => e.transfer_id);

            modelBuilder.Entity<transfers_struct>()
                .HasMany(e => e.transfers_struct1)
                .WithOptional(e => e.transfers_struct2)
                .HasForeignKey(e => e.parent_node_id);

            modelBuilder.Entity<user>()
                .HasMany(e => e.p_users)
                .WithOptional(e => e.user)
                .HasForeignKey(e => e.user_id);

            modelBuilder.Entity<customer>()
                .HasMany(e => e.objects)
                .WithOptional(e => e.customer)
                .HasForeignKey(e => e.customer_id);

            modelBuilder.Entity<prot>()
                .HasMany(e => e.documents)
                .WithOptional(e => e.prot)
                .HasForeignKey(e => e.prot_id)
                .WillCascadeOnDelete(true);


            modelBuilder.Entity<prot>()
                .HasMany(e => e.p_meters)
                .WithOptional(e => e.prot)
                .HasForeignKey(e => e.p_id)
                .WillCascadeOnDelete(true);

            modelBuilder.Entity<prot>()
                .HasMany(e => e.p_nextdates)
                .WithOptional(e => e.prot)
                .HasForeignKey(e => e.p_id)
                .WillCascadeOnDelete(true);


            modelBuilder.Entity<prot>()
                .HasMany(e => e.p_users)
                .WithOptional(e => e.prot)
                .HasForeignKey(e => e.p_id)
                .WillCascadeOnDelete(true);

           
            modelBuilder.Entity<prot>()
                .HasMany(e => e.prot_struct)
                .WithOptional(e => e.prot)
                .HasForeignKey(e => e.prot_id)
                .WillCascadeOnDelete(true);

        }


        public void DetachAll()
        {
            foreach (var e in ChangeTracker.Entries().ToArray())
            {
                if (e.Entity != null)
                {
                    e.State = System.Data.Entity.EntityState.Detached;
                }
            }
        }
    }

    
    public class UnitOfWork : IUnitOfWork
    {
        private readonly ProtonContext _context;

        public UnitOfWork(ProtonContext context)
        {
            _context = context;
            Acls = new Repositories.AclRepository(_context);
            Prots = new Repositories.ProtRepository(_context);
            Protlist = new Repositories.ProtlistRepository(_context);
           Objectlist = new Repositories.ObjectRepository(_context); 
            Users = new Repositories.UserRepository(_context);
            Meters = new Repositories.MeterRepository(_context);
            Notes = new Repositories.NoteRepository(_context);
            Protections = new Repositories.ProtectionRepository(_context);
            Oswnorms = new Repositories.OswnormRepository(_context);
            Prottypes = new Repositories.ProttypesRepository(_context);
            CircuitsGroups = new Repositories.CircuitGroupRepository(_context);
            Circuts = new Repositories.CircutRepository(_context);
            Statuses = new Repositories.StatusRepository(_context);
            Settings = new Repositories.SettingRepository(_context);
            ProtKinds = new Repositories.ProtKindRepository(context);
        }

        public Business.Repositories.IAclRepository Acls { get; private set; }
        public Business.Repositories.IProtRepository Prots { get; private set; }
        public Business.Repositories.IProtlistRepository Protlist { get; private set; }
        public Business.Repositories.IObjectRepository Objectlist { get; private set; }
        public Business.Repositories.INoteRepository Notes { get; private set; }

        public Business.Repositories.IProtectionRepository Protections { get; private set; }

        public Business.Repositories.IOswnormRepository Oswnorms { get; private set; }
        public Business.Repositories.IProttypesRepository Prottypes { get; private set; }
        public Business.Repositories.ICircuitGroupRepository CircuitsGroups { get; private set; }
        public Business.Repositories.ICircutRepository Circuts { get; private set; }
        public Business.Repositories.IUserRepository Users { get; private set; }
        public Business.Repositories.IMeterRepository Meters { get; private set; }

        public Business.Repositories.IStatusRepository Statuses { get; private set; }
        public Business.Repositories.ISettingRepository Settings { get; private set; }
        public Business.Repositories.IProtKindRepository ProtKinds { get; private set; }

        public async Task<int> Complete()
        {
            int result = -1;
            try
            {
                using (var dbContextTransaction = _context.Database.BeginTransaction())
                {
                    try
                    {
                        result = await _context.SaveChangesAsync();
                        dbContextTransaction.Commit();
                        return result;
                    }
                    catch (System.Data.Entity.Infrastructure.DbUpdateException updateException)
                    {
                        dbContextTransaction.Rollback();
                        result = updateException.HResult;
                        return result;
                    }
                    catch (Exception ex)
                    {
                        dbContextTransaction.Rollback();
                        result = ex.HResult;
                        return result;
                    }
                }
            }
            catch ( Exception ex)
            {
                result = ex.HResult;
            }
            return result;
        }


        public void Dispose()
        {
            if (_context != null)
            {
                _context.Dispose();
            }
        }


    }

}
