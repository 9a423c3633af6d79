/*
 * Implements IProvider over CoreEntities, opening a fresh context for each call and disposing it
 * when the call ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Providers.Objetos
{
    public class Provider : ProviderBase, IProvider
    {

        /// <summary>
        /// Each read builds a new context, so the caller owns it and must dispose it.
        /// </summary>
        private CoreEntities entities
        {
            get { return new CoreEntities(); }
        }

        public Objeto Insert(Objeto item)
        {
            using (var context = entities)
            {
                context.Objetos.Add(item);
                context.SaveChanges();

                // Re-reads the item through Get(Guid), which opens a second context of its own.
                return Get(item.Guid);
            }
        }


        public Objeto Get(Guid guid)
        {
            using (var context = entities)
            {
                // Returns the item even when its Deleted flag is set, and null when no Guid
                // matches.
                return context.Objetos.ToList()
                              .Where(x => x.Guid == guid)
                              .FirstOrDefault();
            }
        }

        public IEnumerable<Objeto> Get()
        {

            using (var context = entities)
            {
                // Hides soft-deleted rows, unlike Get(Guid).
                return context.Objetos.Where(x => !x.Deleted).ToList();
            }
        }

        public Objeto Update(Objeto item)
        {
            using (var context = entities)
            {
                context.Objetos.Attach(item);
                // Marking the attached item Modified makes the save write every column from the
                // passed-in values.
                context.Entry(item).State = System.Data.Entity.EntityState.Modified;

                context.SaveChanges();

                return Get(item.Guid);
            }

        }

        public void Delete(Guid guid)
        {
            using (var context = entities)
            {
                var item = context.Objetos.Find(guid);
                // If Objeto implements ISoftDeleteEntity, Contexto.SaveChanges turns this into
                // setting Deleted instead of removing the row.
                context.Objetos.Remove(item);
                context.SaveChanges();
            }

        }

    }
}
