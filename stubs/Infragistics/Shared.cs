// Stand-in for the Infragistics.Shared namespace (and the namespaces src/ only imports): plain .NET underneath.
namespace Infragistics
{
    internal static class StandIn { }
}

namespace Infragistics.Shared
{
    public interface ISelectableItem
    {
        bool Selected { get; set; }
    }
}

namespace Infragistics.Shared.Serialization
{
    internal static class StandIn { }
}
