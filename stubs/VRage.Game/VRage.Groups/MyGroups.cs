// Engine stand-in: groups of linked nodes (e.g. grids joined physically).
namespace VRage.Groups
{
    public partial class MyGroups<TNode, TGroupData>
    {
    }
}
