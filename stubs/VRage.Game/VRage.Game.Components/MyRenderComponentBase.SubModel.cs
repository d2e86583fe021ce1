// Engine stand-in: how an entity is drawn (its colouring, and whether its parent draws it).
namespace VRage.Game.Components
{
    public partial class MyRenderComponentBase
    {
        public bool EnableColorMaskHsv { get; set; }

        public bool MetalnessColorable { get; set; }

        public bool NeedsDrawFromParent { get; set; }

        public VRage.Game.MyPersistentEntityFlags2 PersistentFlags { get; set; }
    }
}
