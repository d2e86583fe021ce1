// Engine stand-in: the builder bases of entities and blocks.
using System.Collections.Generic;
using VRage.Game.ObjectBuilders;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRageMath;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_EntityBase : MyObjectBuilder_Base
    {
        public long EntityId;

        public string Name;

        public MyPositionAndOrientation? PositionAndOrientation;

        public MyObjectBuilder_ComponentContainer ComponentContainer;
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_CubeBlock : MyObjectBuilder_Base
    {
        public long EntityId;

        public string Name;

        public SerializableVector3I Min;

        public SerializableBlockOrientation BlockOrientation = SerializableBlockOrientation.Identity;

        public long Owner;

        public long BuiltBy;

        public MyOwnershipShareModeEnum ShareMode;

        /// <summary>The block's integrity and build level, each a ratio of its maximum integrity.</summary>
        public float IntegrityPercent = 1f;

        public float BuildPercent = 1f;

        /// <summary>How far the block is deformed (none at 0).</summary>
        public float DeformationRatio;

        public MyObjectBuilder_ComponentContainer ComponentContainer;

        public struct MySubBlockId
        {
        }

        public virtual void SetupForProjector()
        {
        }

        public virtual void SetupForGridPaste()
        {
        }

        public class __n020ef9bd6dd115a6db313da7 : IMemberAccessor<MyObjectBuilder_CubeBlock, MyOwnershipShareModeEnum> { }
        public class __n06d6053917f69ddd25a59a8e : IMemberAccessor<MyObjectBuilder_CubeBlock, SerializableQuaternion> { }
        public class __n309a88eaf6465430da88b9e8 : IMemberAccessor<MyObjectBuilder_CubeBlock, int> { }
        public class __n36437880b82d0532a6bdb078 : IMemberAccessor<MyObjectBuilder_CubeBlock, string> { }
        public class __n4355e21d99663e98b5222ead : IMemberAccessor<MyObjectBuilder_CubeBlock, MyObjectBuilder_ConstructionStockpile> { }
        public class __n53ec86db3b6647cc5e009a6c : IMemberAccessor<MyObjectBuilder_CubeBlock, SerializableBlockOrientation> { }
        public class __n6085288722db346569d34d0b : IMemberAccessor<MyObjectBuilder_CubeBlock, MySubBlockId[]> { }
        public class __n6c2431bcf9e372875d8d6117 : IMemberAccessor<MyObjectBuilder_CubeBlock, float> { }
        public class __n7701c4acc1bff44b5e30afbf : IMemberAccessor<MyObjectBuilder_CubeBlock, float> { }
        public class __n954b33fbcb89bbf02cc7609f : IMemberAccessor<MyObjectBuilder_CubeBlock, SerializableVector3> { }
        public class __n978d5702bad4831ab968ea23 : IMemberAccessor<MyObjectBuilder_CubeBlock, SerializableVector3I> { }
        public class __n98e9d19baa38d81ca9425a90 : IMemberAccessor<MyObjectBuilder_CubeBlock, long> { }
        public class __na3000016ae6722d272997037 : IMemberAccessor<MyObjectBuilder_CubeBlock, int> { }
        public class __na8f72e01f5c0787ceb8c8c70 : IMemberAccessor<MyObjectBuilder_CubeBlock, float> { }
        public class __nab879f3b28ce52ae662659b0 : IMemberAccessor<MyObjectBuilder_CubeBlock, string> { }
        public class __nad3e9bbc64143593d35f8f62 : IMemberAccessor<MyObjectBuilder_CubeBlock, long> { }
        public class __nb079a326e3e9777857ed1e55 : IMemberAccessor<MyObjectBuilder_CubeBlock, float> { }
        public class __nc29fb11dea0e543bdd14fd88 : IMemberAccessor<MyObjectBuilder_CubeBlock, long> { }
        public class __ndc1f5c657ca5f45f097c75be : IMemberAccessor<MyObjectBuilder_CubeBlock, SerializableDefinitionId?> { }
        public class __ndd69fd2b65007318715d3065 : IMemberAccessor<MyObjectBuilder_CubeBlock, MyObjectBuilder_Inventory> { }
        public class __ndd9624914dd109bb35556241 : IMemberAccessor<MyObjectBuilder_CubeBlock, MyObjectBuilder_ComponentContainer> { }
        public class __ne81bf49538bfdd79495c85e5 : IMemberAccessor<MyObjectBuilder_CubeBlock, SerializableQuaternion> { }
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_TerminalBlock : MyObjectBuilder_CubeBlock
    {
        public string CustomName;

        public class __n05d7417537dff60055fa29ae : IMemberAccessor<MyObjectBuilder_TerminalBlock, int> { }
        public class __n1d7e8b4ca6b854a1e14f651c : IMemberAccessor<MyObjectBuilder_TerminalBlock, bool> { }
        public class __n259a17dce38aa56e5705127c : IMemberAccessor<MyObjectBuilder_TerminalBlock, bool> { }
        public class __n2d9cc619c53fdcb7a0a27690 : IMemberAccessor<MyObjectBuilder_TerminalBlock, string> { }
        public class __n85c3c3ec061d746d66f9e8b2 : IMemberAccessor<MyObjectBuilder_TerminalBlock, bool> { }
        public class __ne9effd29f84e535728fc50b7 : IMemberAccessor<MyObjectBuilder_TerminalBlock, bool> { }
        public class __nff7c93b3d27992c7f4a23a9f : IMemberAccessor<MyObjectBuilder_TerminalBlock, bool> { }
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_FunctionalBlock : MyObjectBuilder_TerminalBlock
    {
        public bool Enabled = true;

        public List<MySerializedTextPanelData> TextPanelsNew;

        public virtual List<MySerializedTextPanelData> GetTextPanelsData() => TextPanelsNew;

        public class __n717fab2ee49c93c993503bb3 : IMemberAccessor<MyObjectBuilder_FunctionalBlock, List<MySerializedTextPanelData>> { }
        public class __ne9af47dcae5420606c4d7918 : IMemberAccessor<MyObjectBuilder_FunctionalBlock, bool> { }
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_UserControllableGun : MyObjectBuilder_FunctionalBlock
    {
        public bool IsShootingFromTerminal;
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_TurretBase : MyObjectBuilder_UserControllableGun
    {
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_SoundBlock : MyObjectBuilder_FunctionalBlock
    {
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_LightingBlock : MyObjectBuilder_FunctionalBlock
    {
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_ProjectorBase : MyObjectBuilder_FunctionalBlock
    {
        public class __n0efc28b408765ded12253536 : IMemberAccessor<MyObjectBuilder_ProjectorBase, bool> { }
        public class __n1f40a3e04076fcc58cb29c6a : IMemberAccessor<MyObjectBuilder_ProjectorBase, int> { }
        public class __n581676e0ad1419e1c16e43fa : IMemberAccessor<MyObjectBuilder_ProjectorBase, bool> { }
        public class __n6b3b64a33bd0ac8ed79fcf2a : IMemberAccessor<MyObjectBuilder_ProjectorBase, bool> { }
        public class __n8d589e5a2a786800dcc17f07 : IMemberAccessor<MyObjectBuilder_ProjectorBase, bool> { }
        public class __na75c29a464b575664b92ad52 : IMemberAccessor<MyObjectBuilder_ProjectorBase, int> { }
        public class __na75f83534774c90e317b40ba : IMemberAccessor<MyObjectBuilder_ProjectorBase, bool> { }
        public class __nb8afb5101709c5f2021d0cf1 : IMemberAccessor<MyObjectBuilder_ProjectorBase, bool> { }
        public class __nc3a8592c4ab0ecc841a9d1f5 : IMemberAccessor<MyObjectBuilder_ProjectorBase, float> { }
        public class __nd0b93682ef029b9e024363b7 : IMemberAccessor<MyObjectBuilder_ProjectorBase, List<MyObjectBuilder_CubeGrid>> { }
        public class __ndd075671d15e9bab18e52dcd : IMemberAccessor<MyObjectBuilder_ProjectorBase, List<MySerializedTextPanelData>> { }
        public class __ndeb2b0abadb8fb4989ea7188 : IMemberAccessor<MyObjectBuilder_ProjectorBase, int> { }
        public class __ne7baf3b98dccce047e0f745a : IMemberAccessor<MyObjectBuilder_ProjectorBase, MyObjectBuilder_CubeGrid> { }
        public class __ne9d2b672d1c5c2d1cbb23c21 : IMemberAccessor<MyObjectBuilder_ProjectorBase, Vector3I> { }
        public class __nede03822124507ba4ae0defb : IMemberAccessor<MyObjectBuilder_ProjectorBase, Vector3I> { }
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_FueledPowerProducer : MyObjectBuilder_FunctionalBlock
    {
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_AttachableTopBlockBase : MyObjectBuilder_CubeBlock
    {
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_EngineerToolBase : MyObjectBuilder_EntityBase
    {
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_CubeGrid : MyObjectBuilder_EntityBase
    {
        public string DisplayName;

        public MyCubeSize GridSizeEnum;

        public bool IsStatic;

        public bool IsNpcSpawnedGrid;

        public List<MyObjectBuilder_CubeBlock> CubeBlocks = new List<MyObjectBuilder_CubeBlock>();

        /// <summary>The box around the grid's blocks in the grid's space: each block a cell of the grid size centred on its Min.</summary>
        public BoundingBox CalculateBoundingBox()
        {
            float size = GridSizeEnum == MyCubeSize.Large ? 2.5f : 0.5f;
            var half = new Vector3(size / 2f, size / 2f, size / 2f);
            BoundingBox box = BoundingBox.CreateInvalid();
            foreach (MyObjectBuilder_CubeBlock block in CubeBlocks)
            {
                var center = new Vector3(block.Min.X, block.Min.Y, block.Min.Z) * size;
                box.Include(new BoundingBox(center - half, center + half));
            }
            return box;
        }
    }
}
