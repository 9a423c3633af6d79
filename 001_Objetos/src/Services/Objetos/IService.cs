/*
 * Declares create, read (one by Guid or all), update and delete operations on Objeto items.
 */
using System;
using System.Collections.Generic;
using Providers.Objetos;

namespace Services.Objetos
{
    public interface IService
    {
        Objeto Insert(Objeto item);
        Objeto Get(Guid guid);
        IEnumerable<Objeto> Get();
        Objeto Update(Objeto item);
        void Delete(Guid guid);
    }
}
