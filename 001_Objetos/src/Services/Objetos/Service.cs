/*
 * Passes each operation on Objeto items straight to the IProvider given at construction and adds
 * no logic of its own, except that Insert reads the new item back.
 */
using System;
using System.Collections.Generic;
using Providers.Objetos;

namespace Services.Objetos
{
    public class Service : IService
    {
        private IProvider provider;

        public Service(IProvider provider)
        {
            this.provider = provider;
        }

        #region IService Members

        public Objeto Insert(Objeto item)
        {
            var inserted = provider.Insert(item);

            // Reads the item back by the Guid the provider returned, so the caller gets what Get
            // yields, not the insert's own result.
            return Get(inserted.Guid);
        }

        public Objeto Get(Guid guid)
        {
            return provider.Get(guid);
        }

        public IEnumerable<Objeto> Get()
        {
            return provider.Get();
        }

        public Objeto Update(Objeto item)
        {
            return provider.Update(item);
        }

        public void Delete(Guid guid)
        {
            provider.Delete(guid);
        }

        #endregion
    }
}
