/*
 * Contract for entities whose deletion only sets a Deleted flag.
 */
namespace Providers
{
    public interface ISoftDeleteEntity
    {
        bool Deleted { get; set; }
    }
}
