// Engine stand-in: the entity's render object and its emissive parts (nothing is drawn offline).
using VRage.Game.Components;
using VRageMath;

namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        private MyRenderComponentBase m_render = new MyRenderComponentBase();

        /// <summary>A render component set here joins the entity's components.</summary>
        public MyRenderComponentBase Render
        {
            get => m_render;
            set
            {
                m_render = value;
                Components.Add(typeof(MyRenderComponentBase), value);
            }
        }

        public void SetEmissiveParts(string emissiveName, Color emissivePartColor, float emissivity) { }
    }
}
