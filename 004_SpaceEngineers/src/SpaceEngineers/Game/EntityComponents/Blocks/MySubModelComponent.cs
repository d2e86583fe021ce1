/*
 * Attaches a second model to a cube block at the dummy named in the definition, as a child entity
 * that follows the block and copies its paint. Adding the component replaces the block's render
 * component with one meant for a parented sub-model. Entering the scene builds the sub-model from
 * the stored path and scale and subscribes to the block's visual updates, which rebuild it.
 * SetModel always clears the old child first and records the path and scale; on instances that are
 * not dedicated servers it then creates, places and optionally rotates the child by a random
 * multiple of the definition's angle step. Path, scale and the chosen rotation are saved, so a
 * reloaded block keeps the same turn.
 */
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities;
using Sandbox.Game.Multiplayer;
using SpaceEngineers.Game.EntityComponents.Renders;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.Models;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Library.Utils;
using VRage.ObjectBuilders;
using VRageMath;
using VRageRender.Import;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MySubModelComponent))]
    [MyEntityDependencyType(typeof(IMyCubeBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_SubModelComponent), true)]
    public class MySubModelComponent : MyEntityComponentBase
    {
        public override string ComponentTypeDebugString => "MySubModelComponent";

        private MySubModelComponentDefinition m_componentDefinition;

        private MyObjectBuilder_SubModelComponent m_deserializeBuilder;

        /// <summary>
        /// Child entity that holds the extra model; it is null after clearing and on a dedicated
        /// server.
        /// </summary>
        private MySubModelEntity m_subModelEntity;
        private string m_modelAssetPath;
        private float m_scaleFactor;
        /// <summary>
        /// Random Y rotation in radians. It is picked once and reused by later SetModel calls, and
        /// only ClearModel(true) resets it.
        /// </summary>
        private float? m_subModelRotation;
        /// <summary>
        /// Local matrix last applied to the child, exposed through SubModelOffset. It stays null
        /// until a matching dummy is found.
        /// </summary>
        private Matrix? m_subModelOffset;

        private MyCubeBlock CubeBlock => Entity as MyCubeBlock;
        public Matrix? SubModelOffset => m_subModelOffset;
        public BoundingBox ModelBoundingBox { get; private set; }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_componentDefinition = definition as MySubModelComponentDefinition;
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            Entity.Render = new MyRenderComponentCubeBlockWithParentedSubModel();
        }

        public override void OnAddedToScene()
        {
            base.OnAddedToScene();
            // A stored scale of 0, as left by ClearModel or by an unset saved value, is read as 1
            // here.
            if (!string.IsNullOrWhiteSpace(m_modelAssetPath))
                SetModel(m_modelAssetPath, m_scaleFactor != 0f ? m_scaleFactor : 1f);
            CubeBlock.OnBlockUpdateVisual += CubeBlock_OnBlockUpdateVisual;
        }

        private void CubeBlock_OnBlockUpdateVisual(MyCubeBlock block)
        {
            // The arguments are read before SetModel clears the fields, so the current path and
            // scale survive the rebuild.
            SetModel(m_modelAssetPath, m_scaleFactor);
        }

        public void SetModel(string modelAssetPath, float scaleFactor = 1f, bool applyRandomRotationAroundY = true)
        {
            // ClearModel is called with clearRotation false, so rebuilding the same block keeps
            // the same turn.
            ClearModel();
            if (string.IsNullOrWhiteSpace(modelAssetPath))
                return;
            m_scaleFactor = scaleFactor;
            m_modelAssetPath = modelAssetPath;
            // The path and scale are kept for saving, but a dedicated server builds no child
            // entity.
            if (Sync.IsDedicated)
                return;
            m_subModelEntity = new MySubModelEntity();
            MyModel modelOnlyData = MyModels.GetModelOnlyData(modelAssetPath);
            if (modelOnlyData != null && Entity.Model != null)
            {
                // The bounding box is taken from the rescaled model data, and only when the block
                // itself has a model.
                modelOnlyData.Rescale(scaleFactor);
                ModelBoundingBox = modelOnlyData.BoundingBox;
            }
            // Searches the block's own model for the dummy whose name matches the definition. The
            // first match places the child and ends the loop.
            foreach (KeyValuePair<string, MyModelDummy> dummy in Entity.Render.GetModel().Dummies)
            {
                if (dummy.Key == m_componentDefinition.DummyName)
                {
                    var render = m_subModelEntity.Render;
                    // Copies the block's color mask, texture changes and metalness so the child
                    // looks painted like its block.
                    render.EnableColorMaskHsv = Entity.Render.EnableColorMaskHsv;
                    render.ColorMaskHsv = Entity.Render.ColorMaskHsv;
                    render.TextureChanges = Entity.Render.TextureChanges;
                    render.MetalnessColorable = Entity.Render.MetalnessColorable;
                    m_subModelEntity.Hierarchy.Parent = Entity.Hierarchy;
                    m_subModelEntity.Init(null, modelAssetPath, (MyEntity) Entity as MyEntity, Entity.PositionComp.Scale);

                    render.NeedsDrawFromParent = false;
                    // Takes the block's persistent flags except InScene; the child joins the scene
                    // through the explicit call below, and only when the block is in the scene.
                    render.PersistentFlags = Entity.Render.PersistentFlags & ~MyPersistentEntityFlags2.InScene;
                    // The dummy's matrix is rescaled by the same factor as the model.
                    Matrix matrix = Matrix.Rescale(dummy.Value.Matrix, scaleFactor);
                    // A division count of 1, the definition's floor, turns the random rotation
                    // off.
                    if (applyRandomRotationAroundY && m_componentDefinition.RandomRotationDivisionsOf360 > 1)
                    {
                        if (!m_subModelRotation.HasValue)
                        {
                            // Worked example: with 8 divisions the step is 45°, Next(8) returns
                            // 0..7, so the rotation is one of 0°, 45°, …, 315°, stored in radians.
                            float num = 360f / m_componentDefinition.RandomRotationDivisionsOf360;
                            int v = MyRandom.Instance.Next(m_componentDefinition.RandomRotationDivisionsOf360);
                            m_subModelRotation = MathHelper.ToRadians(v * num);
                        }
                        Matrix matrix2 = Matrix.CreateRotationY(m_subModelRotation.Value);
                        matrix *= matrix2;
                    }
                    m_subModelOffset = matrix;
                    m_subModelEntity.PositionComp.SetLocalMatrix(ref matrix);
                    if (Entity.InScene)
                        m_subModelEntity.OnAddedToScene(this);
                    break;
                }
            }
        }

        /// <summary>
        /// Resets the path, scale and offset. The rotation is dropped only when requested, and the
        /// child entity, if there is one, is closed.
        /// </summary>
        public void ClearModel(bool clearRotation = false)
        {
            m_modelAssetPath = null;
            m_scaleFactor = 0f;
            m_subModelOffset = null;
            if (clearRotation)
                m_subModelRotation = null;

            if (m_subModelEntity == null)
                return;
            m_subModelEntity.Close();
            m_subModelEntity = null;
        }

        public override void OnBeforeRemovedFromContainer()
        {
            base.OnBeforeRemovedFromContainer();
            CubeBlock.OnBlockUpdateVisual -= CubeBlock_OnBlockUpdateVisual;
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var builder = (MyObjectBuilder_SubModelComponent) base.Serialize(copy);
            builder.ModelAssetPath = m_modelAssetPath;
            builder.ScaleFactor = m_scaleFactor;
            builder.SubModelRotation = m_subModelRotation;
            return builder;
        }

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            m_deserializeBuilder = builder as MyObjectBuilder_SubModelComponent;
            // Fields are set directly here; the model itself is built later in OnAddedToScene.
            m_modelAssetPath = m_deserializeBuilder.ModelAssetPath;
            m_scaleFactor = m_deserializeBuilder.ScaleFactor;
            m_subModelRotation = m_deserializeBuilder.SubModelRotation;
        }

        public override bool IsSerialized()
        {
            return true;
        }

        private class MySubModelEntity : MyEntity
        {
            /// <summary>
            /// The child is not saved on its own (Save is false), because the owning component
            /// saves its path. Render is assigned before base.InitComponents, so the parented
            /// sub-model render is already in place when the base setup runs.
            /// </summary>
            public override void InitComponents()
            {
                Save = false;
                MyRenderComponentParentedSubModel renderComponentParentedSubModel = new MyRenderComponentParentedSubModel();
                Render = renderComponentParentedSubModel;
                base.InitComponents();
            }
        }
    }
}
