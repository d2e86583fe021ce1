// Engine stand-in: a block shown in the terminal, with its name and detailed info.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components.Interfaces;

namespace Sandbox.Game.Entities.Cube
{
    [MyCubeBlockType(typeof(MyObjectBuilder_TerminalBlock))]
    public partial class MyTerminalBlock : MyCubeBlock, Sandbox.ModAPI.Ingame.IMyTerminalBlock, IMyTerminalBlock
    {
        public StringBuilder CustomName { get; } = new StringBuilder();

        public StringBuilder DetailedInfo { get; } = new StringBuilder();

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            Components.ComponentAdded += Components_ComponentAdded;
            base.Init(builder, cubeGrid);
            // A block adds its type's terminal controls once it is made and its definition known.
            CreateTerminalControls();
            CustomName.Clear().Append((builder as MyObjectBuilder_TerminalBlock)?.CustomName ?? BlockDefinition?.DisplayNameText);
            DisplayName = CustomName.ToString();
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            MyObjectBuilder_CubeBlock builder = base.GetObjectBuilderCubeBlock(copy);
            if (builder is MyObjectBuilder_TerminalBlock terminal)
                terminal.CustomName = CustomName.ToString();
            return builder;
        }

        protected virtual void UpdateDetailedInfo(StringBuilder detailedInfo) { }

        /// <summary>Rebuilds the detailed info; a block still being made has none until it enters the scene.</summary>
        public void RefreshCustomInfo()
        {
            if (!InScene)
                return;
            DetailedInfo.Clear();
            UpdateDetailedInfo(DetailedInfo);
        }

        // A terminal block hears of each component added to it, adds its components' controls and builds its detailed info on entering the scene.
        protected virtual void Components_ComponentAdded(Type type, IMyEntityComponentBase component) { }

        public override void OnAddedToScene(object source)
        {
            base.OnAddedToScene(source);
            RefreshCustomInfo();
        }

        protected void CreateTerminalsComponentControls<T>(List<IMyTerminalControlsProviderComponent> components) where T : MyTerminalBlock => CreateTerminalsComponentControls<T>();

        /// <summary>Adds, for the block's own type, the terminal controls of its components that are not in the given list (their controls are made already).</summary>
        protected void CreateTerminalsComponentControls(List<IMyTerminalControlsProviderComponent> components)
        {
            var create = typeof(IMyTerminalControlsProviderComponent).GetMethod(nameof(IMyTerminalControlsProviderComponent.CreateTerminalControls)).MakeGenericMethod(GetType());
            foreach (VRage.Game.Components.MyComponentBase component in Components)
            {
                if (component is IMyTerminalControlsProviderComponent provider && components?.Contains(provider) != true)
                    create.Invoke(provider, null);
            }
        }

        // A terminal block's events of ownership, properties and being opened in the terminal; its name as scripts see it.
        public event Action<MyTerminalBlock> OwnershipChanged;

        protected override void OnOwnershipChanged()
        {
            base.OnOwnershipChanged();
            OwnershipChanged?.Invoke(this);
        }

        public event Action<MyTerminalBlock> PropertiesChanged;

        public event Action<MyTerminalBlock, bool> OpenedInTerminal;

        string Sandbox.ModAPI.Ingame.IMyTerminalBlock.CustomName => CustomName.ToString();

        public void OnOpenedInTerminal(bool state) => OpenedInTerminal?.Invoke(this, state);

        // The mod interface of a terminal block (its name and its detailed info), and its terminal controls.
        string IMyTerminalBlock.CustomName => CustomName.ToString();

        public string DisplayNameText => DisplayName;

        public StringBuilder GetDetailedInfo() => DetailedInfo;

        /// <summary>Whether CreateTerminalControls adds the controls of the block's components too.</summary>
        protected bool m_createControlsForComponents = true;

        // The components whose controls each block type has (a type's controls are made once).
        private static readonly HashSet<(Type, Type)> m_componentControlsCreated = new HashSet<(Type, Type)>();

        /// <summary>Adds, for the block's type, the controls of those of its components that have not added them for it yet (unless the block makes its components' controls itself).</summary>
        protected virtual void CreateTerminalControls()
        {
            if (m_createControlsForComponents)
                CreateTerminalsComponentControls(Components.GetComponents().OfType<IMyTerminalControlsProviderComponent>()
                    .Where(provider => !m_componentControlsCreated.Add((GetType(), provider.GetType()))).ToList());
        }

        protected void CreateTerminalsComponentControls<T>() where T : MyTerminalBlock
        {
            foreach (VRage.Game.Components.MyComponentBase component in Components)
                (component as Sandbox.Game.Screens.Terminal.Controls.IMyTerminalControlsProviderComponent)?.CreateTerminalControls<T>();
        }

        // The block's detailed info is rebuilt at once when marked dirty (no terminal screen is open offline).
        public event Action<StringBuilder> OnDetailedInfoUpdate;

        public void SetDetailedInfoDirty()
        {
            RefreshCustomInfo();
            OnDetailedInfoUpdate?.Invoke(DetailedInfo);
        }

        public void SetDetailedInfoDirtyIfCurrentlyOpenInTerminal() { }

        public void ClearDetailedInfo() => DetailedInfo.Clear();

        public void RaisePropertiesChanged() { }
    }
}
