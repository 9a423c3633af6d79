/*
 * Empty base class for providers that only declares IProviderBase and adds no members.
 */
namespace Providers
{
    public class ProviderBase : IProviderBase
    {
    }
}
