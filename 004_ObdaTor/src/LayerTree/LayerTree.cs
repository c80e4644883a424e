// 图层树命名空间：调用方只引用了该命名空间（using ObdaTor.LayerTree），未使用其中的类型
namespace ObdaTor.LayerTree
{
    internal static class NamespaceMarker
    {
    }
}
