// Engine stand-in: the electricity a sink requires now (see MyResourceSinkComponent).
using System.Linq;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyResourceSinkComponent
    {
        public float RequiredInput => m_sinks.Where(sink => sink.ResourceTypeId == MyResourceDistributorComponent.ElectricityId).Sum(sink => sink.RequiredInputFunc?.Invoke() ?? 0f);
    }
}
