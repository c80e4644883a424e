// 只被using引用的命名空间
namespace BaseDataModule.Service { internal static class NamespaceMarker { } }
namespace MisaFen.Json { internal static class NamespaceMarker { } }
