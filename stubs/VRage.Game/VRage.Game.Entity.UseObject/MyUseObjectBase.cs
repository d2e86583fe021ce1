// Engine stand-in: a place on a block's model that a character uses (a terminal, a button); the game's use objects derive from it.
using VRage.Game;
using VRage.ModAPI;
using VRageMath;

namespace VRage.Game.Entity.UseObject
{
    public abstract class MyUseObjectBase
    {
        protected MyUseObjectBase(IMyEntity owner, MyModelDummy dummyData)
        {
            Owner = owner;
            Dummy = dummyData;
        }

        public IMyEntity Owner { get; }

        public MyModelDummy Dummy { get; }

        public virtual UseActionEnum SupportedActions => PrimaryAction | SecondaryAction;

        public abstract UseActionEnum PrimaryAction { get; }

        public abstract UseActionEnum SecondaryAction { get; }

        public virtual bool ShouldUpdateTooltips => false;

        public virtual bool ContinuousUsage => false;

        public virtual bool PlayIndicatorSound => false;

        public abstract void Use(UseActionEnum actionEnum, IMyEntity user);

        public abstract MyActionDescription GetActionInfo(UseActionEnum actionEnum);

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
