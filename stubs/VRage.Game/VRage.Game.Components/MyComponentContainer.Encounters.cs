// Engine stand-in: removing a component by itself.
using System.Linq;

namespace VRage.Game.Components
{
    public partial class MyComponentContainer
    {
        public void Remove<T>(T component) where T : MyComponentBase
        {
            foreach (var pair in m_components.Where(pair => pair.Value == component).ToList())
                Remove(pair.Key);
        }
    }
}
