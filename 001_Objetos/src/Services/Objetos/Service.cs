using System;
using System.Collections.Generic;
using Providers.Objetos;

namespace Services.Objetos
{
    public class Service : IService
    {
        private Providers.Objetos.IProvider provider;

        public Service(Providers.Objetos.IProvider provider)
        {
            this.provider = provider;
        }

        #region IService Members

        public Providers.Objetos.Objeto Insert(Providers.Objetos.Objeto item)
        {
            var inserted = provider.Insert(item);

            return Get(inserted.Guid);
        }

        public Providers.Objetos.Objeto Get(Guid guid)
        {
            return provider.Get(guid);
        }

        public IEnumerable<Providers.Objetos.Objeto> Get()
        {
            return provider.Get();
        }

        public Providers.Objetos.Objeto Update(Providers.Objetos.Objeto item)
        {
            return provider.Update(item);
        }

        public void Delete(Guid item)
        {
            provider.Delete(item);
        }

        #endregion
    }
}
