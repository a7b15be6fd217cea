// Stand-in for the GeneXus runtime: namespaces that the generated files name in `using` lines and call nothing from.
// Each holds one empty placeholder type, only so that the `using` line compiles.
namespace GeneXus.Data { internal static class NamespacePlaceholder { } }
namespace GeneXus.Data.NTier.ADO { internal static class NamespacePlaceholder { } }
namespace GeneXus.Reorg { internal static class NamespacePlaceholder { } }
namespace GeneXus.Encryption { internal static class NamespacePlaceholder { } }
namespace GeneXus.Programs { internal static class NamespacePlaceholder { } }
namespace GeneXus.Web { internal static class NamespacePlaceholder { } }
namespace GeneXus.Web.Security { internal static class NamespacePlaceholder { } }
namespace GeneXus.Search { internal static class NamespacePlaceholder { } }
namespace GeneXus.Http { internal static class NamespacePlaceholder { } }
