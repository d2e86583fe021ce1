// Engine stand-in: what the HUD of a use object shows and where it is (offline nothing is drawn).
using VRageMath;

namespace VRage.Game.Entity.UseObject
{
    public abstract partial class MyUseObjectBase
    {
        public virtual bool ShowOverlay => false;

        public virtual float InteractiveDistance => 0f;

        public virtual MatrixD ActivationMatrix => MatrixD.Identity;

        public virtual MatrixD WorldMatrix => MatrixD.Identity;

        public virtual uint RenderObjectID => uint.MaxValue;

        public virtual int InstanceID => -1;

        public virtual bool HandleInput() => false;

        public virtual void OnSelectionLost() { }
    }
}
