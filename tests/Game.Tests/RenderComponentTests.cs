using Sandbox.Game.Entities;
using Sandbox.Game.EntityComponents.Renders;
using Sandbox.RenderDirect.ActorComponents;
using SpaceEngineers.Game.EntityComponents.Renders;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.ModAPI;
using VRageMath;
using VRageRender;
using VRageRender.Messages;
using Xunit;
using static Game.Tests.BlockComponentTests;

namespace Game.Tests
{
    public class RenderComponentTests
    {
        /// <summary>A block (7001) of a loaded grid drawn by the given render component, as the game's components swap it in.</summary>
        private static MyCubeBlock LoadBlock(MyRenderComponentBase render)
        {
            LoadGame();
            LoadGrid("TerminalBlock|7001|");
            MyRenderProxy.RenderComponentUpdates.Clear();
            FloatData.Values.Clear();
            var block = Get<MyCubeBlock>(7001);
            block.Render = render;
            return block;
        }

        /// <summary>A subpart of the parent, in the scene, so it has a render object.</summary>
        private static MyEntity Subpart(MyEntity parent, long id, MyRenderComponentBase render)
        {
            var subpart = new MyEntity { EntityId = id, Parent = parent, Render = render };
            subpart.Hierarchy.Parent = parent.Hierarchy;
            MyEntities.Add(subpart);
            return subpart;
        }

        /// <summary>The moving subparts render parents every subpart, nested ones too, once the block has its render object: to the block, or to the subpart above when the block passes rotation on.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void MovingSubpartsAreParentedWhenTheBlockEntersTheScene(bool propagate)
        {
            MyCubeBlock block = LoadBlock(new MyRenderComponentMovingSubparts());
            Assert.Equal(MyEntityUpdateEnum.BEFORE_NEXT_FRAME, block.NeedsUpdate & MyEntityUpdateEnum.BEFORE_NEXT_FRAME);
            block.PropagateSubpartRotationThroughHieerarchy = propagate;
            var rotor = new MyRenderComponentMovingSubparts.MyRotatingSubpartRenderComponent<MyRotationAnimator>();
            var head = new MyRenderComponentMovingSubparts.MyRotatingSubpartRenderComponent<MyRotationAnimator>();
            MyEntity rotorPart = Subpart(block, 7002, rotor);
            Subpart(rotorPart, 7003, head);

            block.OnAddedToScene(block);

            Assert.Equal(block.Render.GetRenderObjectID(), rotor.ParentRenderObjectId);
            Assert.Equal(propagate ? rotor.GetRenderObjectID() : block.Render.GetRenderObjectID(), head.ParentRenderObjectId);
        }

        /// <summary>A rotating subpart sends its axis, speed, spin and block orientation to its render object; a stop sends speed 0; a speed alone goes to its animator.</summary>
        [Fact]
        public void RotatingSubpartSendsItsRotationToTheRenderer()
        {
            MyCubeBlock block = LoadBlock(new MyRenderComponentMovingSubparts());
            var rotor = new MyRenderComponentMovingSubparts.MyRotatingSubpartRenderComponent<MyRotationAnimator>();
            MyEntity part = Subpart(block, 7002, rotor);

            rotor.StartRotation(1, 2f, true, 0.5f, 0.25f);
            rotor.StopRotation(1, 2f, true);
            rotor.SetSpeed(3f);

            Assert.Equal(2, MyRenderProxy.RenderComponentUpdates.Count);
            var (id, data) = MyRenderProxy.RenderComponentUpdates[0];
            var start = (MyRotationAnimatorInitData)data;
            Assert.Equal(rotor.GetRenderObjectID(), id);
            Assert.Equal((MyRotationAnimator.RotationAxis.Y, 2f, 0.5f, 0.25f, true), (start.RotationAxis, start.Speed, start.SpinUpSpeed, start.SpinDownSpeed, start.RotationDynamicDirectionOverrideDirection));
            Assert.Equal(block.Orientation, start.Orientation);
            Assert.Same(part, start.RelatedEntity);
            Assert.Equal(0f, ((MyRotationAnimatorInitData)MyRenderProxy.RenderComponentUpdates[1].Data).Speed);
            Assert.Equal(3f, FloatData.Values[(rotor.GetRenderObjectID(), typeof(MyRotationAnimator))]);
        }

        /// <summary>A randomly moving subpart of a block sends its movement and its block's actor, and its speed to the random movement animator.</summary>
        [Fact]
        public void RandomlyMovingSubpartSendsItsMovementToTheRenderer()
        {
            MyCubeBlock block = LoadBlock(new MyRenderComponentMovingSubparts());
            var render = new MyRenderComponentMovingSubparts.MyRandomlyMovingSubpartRenderComponent<MyRandomMovementAnimator>();
            MyEntity part = Subpart(block, 7002, render);

            render.StartRotation(new Vector3(-1f, -1f, -1f), new Vector3(1f, 1f, 1f), 2f, 3f, 0.5f, 0.25f, 4f, 1.5f, 0.7f, block.Render.GetRenderObjectID());

            var data = (MyRandomMovementAnimatorInitData)Assert.Single(MyRenderProxy.RenderComponentUpdates).Data;
            Assert.Equal((new Vector3(-1f, -1f, -1f), new Vector3(1f, 1f, 1f), 2f, 3f, 0.5f, 0.25f, 4f), (data.Min, data.Max, data.Speed, data.TurningSpeed, data.SlowdownFactor, data.SlowdownAmount, data.MaxTimeOnOneVector));
            Assert.Equal(block.Render.GetRenderObjectID(), data.ParentBlockActorId);
            Assert.Same(part, data.RelatedEntity);
            Assert.Equal(2f, FloatData.Values[(render.GetRenderObjectID(), typeof(MyRandomMovementAnimator))]);
        }

        /// <summary>An air vent's wall fan keeps a speed set before it is parented, then sends its spin-up and spin-down and that speed; on a preview grid it sends nothing.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AirVentFanSendsItsSpinAndSpeedOnceParented(bool preview)
        {
            MyCubeBlock block = LoadBlock(new MyRenderComponentAirVent());
            block.CubeGrid.IsPreview = preview;
            var fan = new MyRenderComponentAirVent.MyWallFanRenderComponent { SpinUpSpeed = 1.5f, SpinDownSpeed = 0.5f };
            Subpart(block, 7002, fan);
            fan.SetSpeed(2f);
            Assert.Empty(FloatData.Values);

            block.OnAddedToScene(block);

            if (preview)
            {
                Assert.Empty(MyRenderProxy.RenderComponentUpdates);
                Assert.Empty(FloatData.Values);
                return;
            }
            var data = (MyRotationAnimatorInitData)Assert.Single(MyRenderProxy.RenderComponentUpdates).Data;
            Assert.Equal((1.5f, 0.5f), (data.SpinUpSpeed, data.SpinDownSpeed));
            Assert.Equal(2f, FloatData.Values[(fan.GetRenderObjectID(), typeof(MyRotationAnimator))]);
        }
    }
}
