using System;
using System.Collections.Generic;
using Providers.Objetos;

namespace Services.Objetos
{
    public interface IService
    {
        Providers.Objetos.Objeto Insert(Providers.Objetos.Objeto item);
        Providers.Objetos.Objeto Get(Guid guid);
        IEnumerable<Providers.Objetos.Objeto> Get();
        Providers.Objetos.Objeto Update(Providers.Objetos.Objeto item);
        void Delete(Guid guid);
    }
}
