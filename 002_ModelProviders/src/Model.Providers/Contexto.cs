/*
 * Makes deletes soft for entities that implement ISoftDeleteEntity. Before saving, the context
 * finds the entries marked deleted, switches them back to modified and sets their Deleted flag, so
 * the save writes an update instead of removing the row. Entities without the interface are still
 * deleted for real.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace Providers
{
    public class Contexto : DbContext
    {

        public Contexto() { }

        public Contexto(string nameOrConnectionString) : base(nameOrConnectionString) { }

        public override int SaveChanges()
        {
            var deletedEntities = GetDeletedEntities();
            // This runs before the base save, so the changed state is what gets written.
            SoftDelete(deletedEntities);

            return base.SaveChanges();
        }

        private List<ISoftDeleteEntity> GetDeletedEntities()
        {
            return GetObjectStateManager().GetObjectStateEntries(EntityState.Deleted)
                .Select(entry => entry.Entity)
                .OfType<ISoftDeleteEntity>()
                .ToList();
        }

        private void SoftDelete(ISoftDeleteEntity entity)
        {
            GetObjectStateManager().ChangeObjectState(entity, EntityState.Modified);
            entity.Deleted = true;
        }

        private void SoftDelete(List<ISoftDeleteEntity> deletedEntities)
        {
            deletedEntities.ForEach(e => SoftDelete(e));
        }

        private ObjectStateManager GetObjectStateManager()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ObjectStateManager;
        }
    }
}
