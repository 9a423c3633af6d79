/*
 * An entity with a Guid key, a name and a Deleted flag for soft deletion.
 */
using System;

namespace Providers.Objetos
{
    public class Objeto : ISoftDeleteEntity
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public bool Deleted { get; set; }
    }
}
