// Engine stand-in: the mod interface of an inventory.
using System;
using VRage.ModAPI;
using VRage.ObjectBuilders;

namespace VRage.Game.ModAPI
{
    public interface IMyInventory
    {
        IMyEntity Owner { get; }

        VRage.MyFixedPoint MaxVolume { get; }

        float VolumeFillFactor { get; }

        /// <summary>The inventory, its previous and its new volume.</summary>
        event Action<IMyInventory, float, float> OnVolumeChanged;

        bool CanAddItemAmount(IMyInventoryItem item, MyFixedPoint amount);

        void AddItems(MyFixedPoint amount, MyObjectBuilder_PhysicalObject objectBuilder);
    }
}
