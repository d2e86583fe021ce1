// Engine stand-in: a hand tool that places blocks: its owner, the block it aims at (a world or a test sets them) and when its shot began.
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using VRage.Game;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Weapons
{
    public abstract partial class MyBlockPlacerBase : MyEntity
    {
        protected bool m_firstShot = true;

        protected int m_lastKeyPress;

        protected MyBlockPlacerBase(MyHandItemDefinition definition)
        {
            Definition = definition;
        }

        public MyHandItemDefinition Definition { get; }

        protected abstract MyBlockBuilderBase BlockBuilder { get; }

        public virtual bool IsSkinnable => true;

        public MyCharacter Owner { get; set; }

        public MySlimBlock TargetBlock { get; set; }

        protected MySlimBlock GetTargetBlock() => TargetBlock;

        /// <summary>The first shot of a press marks the time of the press.</summary>
        public virtual void Shoot(MyShootActionEnum action, Vector3 direction, Vector3D? overrideWeaponPos, string gunAction)
        {
            if (!m_firstShot)
                return;
            m_firstShot = false;
            m_lastKeyPress = Sandbox.MySandboxGame.TotalGamePlayTimeInMilliseconds;
        }

        public virtual void EndShoot(MyShootActionEnum action) => m_firstShot = true;
    }
}
