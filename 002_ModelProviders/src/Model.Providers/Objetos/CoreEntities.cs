/*
 * Context for Objeto rows, connected through the CoreEntities configuration entry, with soft
 * delete inherited from Contexto.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Providers.Objetos
{
    public class CoreEntities : Contexto
    {
        public CoreEntities()
            : base("name=CoreEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Code First model building is refused, so the model must come from that entry.
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<Objeto> Objetos { get; set; }
    }
}
