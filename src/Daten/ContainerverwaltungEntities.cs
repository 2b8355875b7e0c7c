/*
 * The Entity Framework context of the service. It maps the existing tables one to one (table name =
 * class name) and does not create or migrate the schema: db/schema.sql does that. The MySQL
 * provider is registered in code; Web.config only names the connection string, which every caller
 * replaces with Global.ConnString before the first query.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Daten
{
    [DbConfigurationType(typeof(MySql.Data.Entity.MySqlEFConfiguration))]
    public partial class ContainerverwaltungEntities : DbContext
    {
        static ContainerverwaltungEntities()
        {
            Database.SetInitializer<ContainerverwaltungEntities>(null);
        }

        public ContainerverwaltungEntities()
            : base("name=ContainerverwaltungEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }

        public virtual DbSet<Kunde> Kunde { get; set; }
        public virtual DbSet<Container> Container { get; set; }
        public virtual DbSet<Containertyp> Containertyp { get; set; }
        public virtual DbSet<Containeraktion> Containeraktion { get; set; }
        public virtual DbSet<Vernichtungsgrad> Vernichtungsgrad { get; set; }
        public virtual DbSet<Schicht> Schicht { get; set; }
        public virtual DbSet<Artikel> Artikel { get; set; }
        public virtual DbSet<Anschrift> Anschrift { get; set; }
        public virtual DbSet<Anforderung> Anforderung { get; set; }
        public virtual DbSet<Anforderungsitem> Anforderungsitem { get; set; }
        public virtual DbSet<WiederkehrendeAnforderung> WiederkehrendeAnforderung { get; set; }
        public virtual DbSet<Tour> Tour { get; set; }
        public virtual DbSet<Vorgang> Vorgang { get; set; }
        public virtual DbSet<Settings> Settings { get; set; }
    }
}
