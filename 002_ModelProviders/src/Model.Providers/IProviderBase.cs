/*
 * Declares an interface with no members, so implementing it adds no code.
 */
namespace Providers
{
    public interface IProviderBase
    {
    }
}
