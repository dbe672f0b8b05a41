// Stand-in for namespaces of the broker client library that src/ names in using lines only.
namespace BMXNet { internal static class NamespaceAnchor { } }
namespace RPMS.BMXNet { internal static class NamespaceAnchor { } }
namespace BMX { internal static class NamespaceAnchor { } }
namespace BMX.BMXNetLib { internal static class NamespaceAnchor { } }
namespace iCareBMX { internal static class NamespaceAnchor { } }
namespace GalvoZa.iCare.RPCBroker { internal static class NamespaceAnchor { } }
