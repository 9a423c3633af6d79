/*
 * Create, read, update and delete contract for Objeto records keyed by Guid.
 */
using System;
using System.Collections.Generic;

namespace Providers.Objetos
{
    public interface IProvider
    {
        Objeto Insert(Objeto item);

        Objeto Get(Guid guid);

        IEnumerable<Objeto> Get();

        Objeto Update(Objeto item);

        void Delete(Guid guid);
    }
}
