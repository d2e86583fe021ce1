// Engine stand-in: the builders of items, inventories, toolbars and session components.
using System;
using VRage.Network;
using VRage.ObjectBuilders;
using VRageMath;

namespace VRage.Game
{
    [Flags]
    public enum MyItemFlags : byte
    {
        None = 0,
        Damaged = 1 << 1,
    }

    public enum MyOwnershipShareModeEnum
    {
        None = 0,
        Faction = 1,
        All = 2,
    }

    public enum MyCubeSize : byte
    {
        Large = 0,
        Small = 1,
    }

    public enum MyItemPositioningEnum
    {
        TransformFromData,
        TransformFromDummy,
    }

    public enum MyItemWeaponType
    {
    }

    public class ToolSound
    {
    }

    /// <summary>How a block is turned in its grid; saved worlds write both directions as attributes.</summary>
    public struct SerializableBlockOrientation
    {
        [System.Xml.Serialization.XmlAttribute]
        public Base6Directions.Direction Forward;
        [System.Xml.Serialization.XmlAttribute]
        public Base6Directions.Direction Up;

        public static readonly SerializableBlockOrientation Identity = new SerializableBlockOrientation(Base6Directions.Direction.Forward, Base6Directions.Direction.Up);

        public SerializableBlockOrientation(Base6Directions.Direction forward, Base6Directions.Direction up)
        {
            Forward = forward;
            Up = up;
        }
    }

    public class MyModelDummy
    {
        public string Name;

        public Matrix Matrix;
    }

    /// <summary>An inventory's items, saved with the block or character that owns it, and the id its next item gets.</summary>
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_Inventory : VRage.Game.ObjectBuilders.ComponentSystem.MyObjectBuilder_ComponentBase
    {
        public System.Collections.Generic.List<MyObjectBuilder_InventoryItem> Items = new System.Collections.Generic.List<MyObjectBuilder_InventoryItem>();

        public uint nextItemId;

        public void Clear()
        {
            Items.Clear();
            nextItemId = 0;
        }
    }

    /// <summary>An item of a saved inventory: its amount, content and id.</summary>
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_InventoryItem : MyObjectBuilder_Base
    {
        public MyFixedPoint Amount;

        public MyObjectBuilder_PhysicalObject PhysicalContent;

        public uint ItemId;
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_ConstructionStockpile : MyObjectBuilder_Base
    {
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_ToolbarItem : MyObjectBuilder_Base
    {
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_Toolbar : MyObjectBuilder_Base
    {
        /// <summary>The filled slots: each slot's index and its item's builder.</summary>
        public System.Collections.Generic.List<Slot> Slots = new System.Collections.Generic.List<Slot>();

        public struct Slot
        {
            public int Index;

            public MyObjectBuilder_ToolbarItem Data;
        }
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_SessionComponent : MyObjectBuilder_Base
    {
        public SerializableDefinitionId? Definition;

        public class __nd4cac6e674751d2b8a34f293 : IMemberAccessor<MyObjectBuilder_SessionComponent, SerializableDefinitionId?> { }
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_SavedGridDetails : MyObjectBuilder_Base
    {
        public string DisplayName;

        public int BlockCount;

        public int PcuCount;

        public MyCubeSize GridType;

        public Vector3 AABB_min;

        public Vector3 AABB_max;

        public Serialization.SerializableDictionary<string, short> BlockLimits = new Serialization.SerializableDictionary<string, short>();
    }
}
