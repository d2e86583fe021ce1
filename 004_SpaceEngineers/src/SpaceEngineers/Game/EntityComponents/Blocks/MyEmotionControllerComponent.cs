/*
 * Lets a block pick an emotion image from the LCD textures whose path contains the emotes folder,
 * and shows that image on a synced list of screen blocks. Deserialize only stores the saved
 * builder. A handler that runs before the next frame hooks up the sync handlers, and on the server
 * it copies the saved or default values into the two syncs. A change to the screen list resets
 * screens that were dropped to their default texture and then applies the emotion again. A change
 * to the emotion subtype writes the matching texture to each listed screen. The terminal controls
 * are registered once per block type and find this component through the block they are used on;
 * they keep the listbox highlights in per-instance lists that are never synced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sandbox.Common;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.ModAPI;
using VRage;
using VRage.Collections;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.GUI.TextPanel;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.Utils;
using VRage.Sync;
using VRage.ObjectBuilders;
using Sandbox.Graphics.GUI;
using Sandbox.Game.Multiplayer;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MyEmotionControllerComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_EmotionControllerComponent), true)]
    public class MyEmotionControllerComponent : MyEventProxyEntityComponent, IMyTerminalControlsProviderComponent
    {
        /// <summary>
        /// Control ids, used both to register the controls and to look up the Add and Remove
        /// buttons again when a listbox selection changes.
        /// </summary>
        public const string USABLE_LCDS = "USABLE_LCDS";
        public const string ADD_LCD = "ADD_LCD";
        public const string REMOVE_LCD = "REMOVE_LCD";
        public const string SELECTED_LCDS = "SELECTED_LCDS";

        /// <summary>
        /// Matched against the lowercased TexturePath, so it must stay lowercase for any texture to
        /// get an emotion button.
        /// </summary>
        const string EMOTE_FOLDER = "\\emotes\\";
        private MyEmotionControllerComponentDefinition m_componentDefinition;
        /// <summary>
        /// Held from Deserialize until the first before-next-frame run, where the server copies its
        /// values into the syncs; null means the block starts with the default values.
        /// </summary>
        private MyObjectBuilder_EmotionControllerComponent m_deserializeBuilder;
        /// <summary>
        /// The screen list as it was at the last change, compared with the new list to find screens
        /// that must go back to their default texture.
        /// </summary>
        private List<long> m_previouslySelectedLCDs = new List<long>();
        /// <summary>
        /// Ids highlighted in the "usable" listbox; a non-empty list enables the Add button.
        /// </summary>
        private List<long> m_availableLCDsSelectedIds = new List<long>();
        /// <summary>
        /// Ids highlighted in the "selected" listbox; a non-empty list enables the Remove button.
        /// </summary>
        private List<long> m_selectedLCDsSelectedIds = new List<long>();
        /// <summary>
        /// Makes sure the sync handlers are attached and the starting values set only once, even
        /// though the before-next-frame handler can run many times.
        /// </summary>
        private bool m_syncsInitialized;

        /// <summary>
        /// Replaced with a new instance by RefreshDetailedInfo each time, so callers should read
        /// the field again rather than keep an old reference.
        /// </summary>
        public StringBuilder DetailedInfo = new StringBuilder();

        #region Syncs

        /// <summary>
        /// The ids of the screens that show the selected emotion.
        /// </summary>
        Sync<List<long>, SyncDirection.BothWays> m_selectedLCDsIds;
        /// <summary>
        /// Subtype of the chosen LCD texture definition; an empty string means no emotion, and the
        /// listed screens then get their default texture.
        /// </summary>
        Sync<string, SyncDirection.BothWays> m_selectedEmotionSubtype;

        #endregion

        public override string ComponentTypeDebugString
        {
            get { return "MyEmotionControllComponent"; }
        }

        public int TerminalControlCreationPriority
        {
            get { return 15; }
        }

        public bool HasSelectedEmotion => !string.IsNullOrEmpty(m_selectedEmotionSubtype.Value);

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            // The as-cast leaves the field null for any other definition type. RefreshDetailedInfo
            // changes nothing unless Entity is a MyTerminalBlock.
            m_componentDefinition = definition as MyEmotionControllerComponentDefinition;
            RefreshDetailedInfo();
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            var ent = Entity as MyEntity;
            if (ent != null)
            {
                ent.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
                ent.OnUpdateOnceBeforeNextFrame += Ent_OnUpdateOnceBeforeNextFrame;
            }
        }

        /// <summary>
        /// Runs before the next frame, after Deserialize. It stops repeating only once a text panel
        /// component is found, so an owner whose panel is not ready yet tries again next frame. The
        /// sync handlers are hooked up and the starting values set only on the first run.
        /// </summary>
        private void Ent_OnUpdateOnceBeforeNextFrame(MyEntity obj)
        {
            var ent = Entity as MyEntity;
            if (ent != null)
            {
                var textPanel = Entity as IMyTextPanelComponentOwner;
                if(textPanel != null && textPanel.PanelComponent != null)
                {
                    // Picking a texture on this block's own panel becomes the emotion: the hooked
                    // handler copies the first selected texture's subtype into the sync.
                    textPanel.PanelComponent.UniqueTexturesOnly = true;
                    textPanel.PanelComponent.OnSelectedTextureChanged += PanelComponent_OnSelectedTextureChanged;
                    ent.OnUpdateOnceBeforeNextFrame -= Ent_OnUpdateOnceBeforeNextFrame;
                }
            }

            if (m_syncsInitialized)
                return;
            m_syncsInitialized = true;

            // Attached before the server assigns the starting values, so those assignments can
            // reach the handlers and push the emotion to the screens.
            m_selectedEmotionSubtype.ValueChanged += SelectedEmotionSubtype_ValueChanged;
            m_selectedLCDsIds.ValueChanged += SelectedLCDsIds_ValueChanged;

            // Only the server sets starting values; other machines get them through the syncs.
            if (Sync.IsServer)
            {
                if(m_deserializeBuilder != null)
                {
                    m_selectedLCDsIds.Value = m_deserializeBuilder.SelectedLCDsIds;
                    // Seeding the previous list with the saved one means the first change compares
                    // against the saved screens, not against an empty list.
                    m_previouslySelectedLCDs = m_deserializeBuilder.SelectedLCDsIds;
                    m_selectedEmotionSubtype.Value = m_deserializeBuilder.SelectedEmotionSubtype;
                }
                else
                {
                    // A new block starts by driving only its own screen, with no emotion, so that
                    // screen shows its default texture.
                    m_selectedLCDsIds.Value = new List<long>{Entity.EntityId};
                    m_selectedEmotionSubtype.Value = "";
                }

            }
        }

        private void PanelComponent_OnSelectedTextureChanged(MyTextPanelComponent obj)
        {
            var textPanel = Entity as IMyTextPanelComponentOwner;
            if (textPanel != null && textPanel.PanelComponent != null)
            {
                // Only the first texture drawn counts; an empty selection clears the emotion.
                if (textPanel.PanelComponent.SelectedTexturesToDraw != null && textPanel.PanelComponent.SelectedTexturesToDraw.Count > 0)
                    m_selectedEmotionSubtype.Value = textPanel.PanelComponent.SelectedTexturesToDraw[0].Id.SubtypeId.String;
                else
                    m_selectedEmotionSubtype.Value = string.Empty;
            }
        }

        /// <summary>
        /// Runs when the synced screen list changes. Screens that were in the old list but are not
        /// in the new one, and that show an image or text and image, are set back to their default
        /// texture. The emotion is then applied again to every listed screen.
        /// </summary>
        public void SelectedLCDsIds_ValueChanged(SyncBase obj)
        {
            // Replaces a null value with an empty list through a local set, which is not sent out,
            // so the Contains calls below and later loops over the list do not fail.
            if(m_selectedLCDsIds.Value == null)
                m_selectedLCDsIds.SetLocalValue(new List<long>());

            var terminalBlock = Entity as MyTerminalBlock;
            if(terminalBlock != null)
                terminalBlock.UpdateVisual();

            foreach (var val in m_previouslySelectedLCDs)
            {
                if (!m_selectedLCDsIds.Value.Contains(val))
                {
                    var ent = MyEntities.GetEntityById(val);
                    if (ent != null)
                    {
                        var textPanel = ent as IMyTextPanelComponentOwner;
                        if (textPanel != null && textPanel.PanelComponent != null)
                        {
                            var screen = ent as MyFunctionalBlock;
                            if (screen != null)
                            {
                                if (textPanel.PanelComponent.ContentType == VRage.Game.GUI.TextPanel.ContentType.TEXT_AND_IMAGE || textPanel.PanelComponent.ContentType == VRage.Game.GUI.TextPanel.ContentType.IMAGE)
                                {
                                    screen.UpdateIsWorking();
                                    // SetDefaultTexture is called first only to learn the default
                                    // texture name for the working or non-working state, so its
                                    // index can be found. The panel is then cleared, released and
                                    // set to the default again. If the default is at index 3,
                                    // OnSelectImageSuccess(0, [3]) records it on the block; at -1
                                    // only the default texture stays set.
                                    var textureName = textPanel.PanelComponent.SetDefaultTexture(screen.IsWorking);
                                    var def = MyDefinitionManager.Static.GetDefinition<MyLCDTextureDefinition>(textureName);
                                    var index = textPanel.PanelComponent.Definitions.IndexOf(def);

                                    textPanel.PanelComponent.ClearSelectedItems();
                                    textPanel.PanelComponent.ReleaseTexture(true);
                                    textPanel.PanelComponent.SetDefaultTexture(screen.IsWorking);

                                    if (index != -1)
                                        screen.OnSelectImageSuccess(0, new[] {index});
                                }
                            }
                        }
                    }
                }
            }

            // The subtype did not change, so its handler is called directly to draw the emotion on
            // screens that were just added.
            SelectedEmotionSubtype_ValueChanged(null);

            // Must come after the loop, because the loop needs the old list.
            m_previouslySelectedLCDs = m_selectedLCDsIds.Value;
        }

        /// <summary>
        /// Refreshes the detailed info, then updates every listed screen that still exists. On
        /// blocks with a MultiTextPanel only panel 0 is changed, through OnSelectImageSuccess.
        /// Other blocks use their single panel component and select the item directly. In both
        /// cases the panel is switched to IMAGE content, and an empty texture path means the
        /// default texture.
        /// </summary>
        private void SelectedEmotionSubtype_ValueChanged(SyncBase obj)
        {
            RefreshDetailedInfo();
            var def = MyDefinitionManager.Static.GetDefinition<MyLCDTextureDefinition>(m_selectedEmotionSubtype.Value);
            var newPath = MyTextPanelComponent.GetPathForID(m_selectedEmotionSubtype.Value);

            if (m_selectedLCDsIds.Value != null)
            {
                foreach (var val in m_selectedLCDsIds.Value)
                {
                    var ent = MyEntities.GetEntityById(val);
                    if(ent != null)
                    {
                        var screen = ent as MyFunctionalBlock;
                        if(screen != null)
                        {
                            screen.UpdateIsWorking();
                            // The 0 passed to OnSelectImageSuccess below matches Panels[0], the
                            // only panel this code changes.
                            if (screen.MultiTextPanel != null && screen.MultiTextPanel.Panels != null && screen.MultiTextPanel.Panels.Count > 0)
                            {
                                screen.MultiTextPanel.Panels[0].ContentType = VRage.Game.GUI.TextPanel.ContentType.IMAGE;
                                int index = -1;
                                // An empty path means no emotion: the default texture's own index
                                // is selected so the block records it.
                                if (string.IsNullOrEmpty(newPath))
                                {
                                    var textureName = screen.MultiTextPanel.Panels[0].SetDefaultTexture(screen.IsWorking);
                                    var newDef = MyDefinitionManager.Static.GetDefinition<MyLCDTextureDefinition>(textureName);
                                    index = screen.MultiTextPanel.Panels[0].Definitions.IndexOf(newDef);
                                }
                                else
                                {
                                    index = screen.MultiTextPanel.Panels[0].Definitions.IndexOf(def);

                                    // Clears the old selection so the emotion replaces the current
                                    // image instead of being added to it.
                                    screen.MultiTextPanel.Panels[0].ClearSelectedItems();
                                }
                                if (index != -1)
                                    screen.OnSelectImageSuccess(0, new[] {index});
                            }
                            else
                            {
                                var textPanel = ent as IMyTextPanelComponentOwner;
                                if(textPanel != null && textPanel.PanelComponent != null)
                                {
                                    textPanel.PanelComponent.ContentType = VRage.Game.GUI.TextPanel.ContentType.IMAGE;
                                    int index = -1;
                                    if (string.IsNullOrEmpty(newPath))
                                    {
                                        var textureName = textPanel.PanelComponent.SetDefaultTexture(screen.IsWorking);
                                        var newDef = MyDefinitionManager.Static.GetDefinition<MyLCDTextureDefinition>(textureName);
                                        index = textPanel.PanelComponent.Definitions.IndexOf(newDef);
                                    }
                                    else
                                    {
                                        index = textPanel.PanelComponent.Definitions.IndexOf(def);

                                        textPanel.PanelComponent.ClearSelectedItems();
                                    }
                                    // A found index replaces the selection. Otherwise the panel is
                                    // set back to its default texture, so an emotion whose
                                    // definition is not in this panel's list falls back to the
                                    // default.
                                    if(index != -1)
                                    {
                                        textPanel.PanelComponent.ClearSelectedItems();
                                        textPanel.PanelComponent.SelectItems(new [] {index});
                                    }
                                    else
                                    {
                                        textPanel.PanelComponent.SetDefaultTexture(screen.IsWorking);
                                    }
                                    
                                }
                               

                            }

                        }
                    }
                }   
            }

        }

        /// <summary>
        /// Copies the ids into a new list so the builder does not share the synced list object.
        /// </summary>
        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var builder = base.Serialize(copy) as MyObjectBuilder_EmotionControllerComponent;
            builder.SelectedLCDsIds = new List<long>();

            foreach (long lcd in m_selectedLCDsIds.Value)
            {
                builder.SelectedLCDsIds.Add(lcd);
            }
            builder.SelectedEmotionSubtype = m_selectedEmotionSubtype.Value;
            return builder;
        }

        /// <summary>
        /// Only stores the builder; its values go into the syncs on the first before-next-frame
        /// run, once the sync handlers are attached.
        /// </summary>
        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);

            m_deserializeBuilder = builder as MyObjectBuilder_EmotionControllerComponent;
        }

        /// <summary>
        /// Always saved, even with no screens or emotion, so a loaded block keeps an empty
        /// selection and does not go back to its own screen.
        /// </summary>
        public override bool IsSerialized()
        {
            return true;
        }

        /// <summary>
        /// Registers the controls for block type T and rebuilds the detailed info text.
        /// </summary>
        public void CreateTerminalControls<T>() where T : MyTerminalBlock
        {
            CreateStaticTerminalControls<T>();

            RefreshDetailedInfo();
        }

        /// <summary>
        /// Returns null when the block has no such component; the control lambdas call members on
        /// the result straight away.
        /// </summary>
        private static MyEmotionControllerComponent GetComponent<T>(T b) where T : MyTerminalBlock
        {
            MyEmotionControllerComponent comp;
            if (b.Components.TryGet<MyEmotionControllerComponent>(out comp))
            {
                return comp;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a localized label followed by the localized text looked up with the subtype as
        /// its string id, plus a newline. It then marks the block's detailed info dirty and raises
        /// its properties-changed event so the terminal redraws.
        /// </summary>
        public void RefreshDetailedInfo()
        {
            var terminalBlock = Entity as MyTerminalBlock;
            if (terminalBlock != null)
            {
                DetailedInfo = new StringBuilder();
                DetailedInfo.AppendStringBuilder(new StringBuilder(MyTexts.Get(MySpaceTexts.EmotionBlock_Currently_Selected_Emotion).ToString() + MyTexts.Get(MyStringId.GetOrCompute(m_selectedEmotionSubtype.Value)).ToString()));
                DetailedInfo.Append("\n");

                terminalBlock.SetDetailedInfoDirty();
                terminalBlock.RaisePropertiesChanged();
            }
        }

        /// <summary>
        /// Adds to the shared control factory, in this order: the usable-screens listbox, Add,
        /// Remove, the selected-screens listbox, and one button per emotion texture. Controls are
        /// shared by every block of type T, so each lambda looks up the component of the block it
        /// was used on.
        /// </summary>
        private static void CreateStaticTerminalControls<T>()  where T : MyTerminalBlock
        {
            var basketListbox = new MyTerminalControlListbox<T>(USABLE_LCDS, MySpaceTexts.EmotionControll_UsableLCDs,
                MySpaceTexts.Blank, true, 8)
            {
                ListContent = (x, list1, list2, focusedItem) =>
                {
                    GetComponent<T>(x).FillAvailableLCDsList(x, list1, list2, focusedItem);
                },

                ItemSelectionChanged = (x, v) => { GetComponent<T>(x).AvailableLCDsChanged<T>(v); }
            };
            MyTerminalControlFactory.AddControl(basketListbox);

            var selectControl = new MyTerminalControlButton<T>(ADD_LCD, MySpaceTexts.Add, MySpaceTexts.Add, (x) =>
            {
                GetComponent<T>(x).AddSelected();
            });

            selectControl.Enabled = (x) =>
            {
                // Add is enabled only while at least one usable screen is highlighted.
                return GetComponent<T>(x).m_availableLCDsSelectedIds != null && GetComponent<T>(x).m_availableLCDsSelectedIds.Count > 0;
            };

            MyTerminalControlFactory.AddControl(selectControl);

            var removeControl = new MyTerminalControlButton<T>(REMOVE_LCD, MySpaceTexts.Remove, MySpaceTexts.Remove, (x) =>
            {
                GetComponent<T>(x).RemoveSelected();
            });

            removeControl.Enabled = (x) =>
            {
                // Remove is enabled only while at least one selected screen is highlighted.
                return GetComponent<T>(x).m_selectedLCDsSelectedIds != null && GetComponent<T>(x).m_selectedLCDsSelectedIds.Count > 0;
            };

            MyTerminalControlFactory.AddControl(removeControl);
            var goalsListbox = new MyTerminalControlListbox<T>(SELECTED_LCDS, MySpaceTexts.EmotionControll_SelectedLCDs,
                MySpaceTexts.Blank, true, 8)
            {
                ListContent = (x, list1, list2, focusedItem) =>
                {
                    GetComponent<T>(x).FillSelectedLCDsList(x, list1, list2, focusedItem);
                },

                ItemSelectionChanged = (x, v) => { GetComponent<T>(x).SelectedLCDsChanged<T>(v); }
            };
            MyTerminalControlFactory.AddControl(goalsListbox);


            // Each LCD texture whose lowercased path contains the emotes folder gets a button
            // keyed by its texture path and titled with its localization id. EnableAction is
            // called on each button so it also gets an action.
            foreach (var definition in MyDefinitionManager.Static.GetLCDTexturesDefinitions())
            {
                // A local copy, so each button's lambda holds its own definition.
                var textureDefinition = definition;
                if (textureDefinition.TexturePath != null && textureDefinition.TexturePath.ToLower().Contains(EMOTE_FOLDER))
                {
                    var locId = MyStringId.GetOrCompute(textureDefinition.LocalizationId);
                    var control = new MyTerminalControlButton<T>(textureDefinition.TexturePath, locId, locId, (x) =>
                    {
                        GetComponent<T>(x).ChangeToTexture(textureDefinition.Id);
                    });
                    control.Title = locId;

                    control.EnableAction();
                    MyTerminalControlFactory.AddControl(control);
                }
            }
        }

        /// <summary>
        /// Appends every id already in the synced list to the highlighted list unless it is there
        /// already, then assigns that combined list. For example, synced [A] and highlighted [B]
        /// give [B, A].
        /// </summary>
        public void AddSelected()
        {
            foreach(var selecteLCD in m_selectedLCDsIds.Value)
            {
                if (!m_availableLCDsSelectedIds.Contains(selecteLCD))
                    m_availableLCDsSelectedIds.Add(selecteLCD);
            }
            m_selectedLCDsIds.Value = m_availableLCDsSelectedIds;
        }

        public void RemoveSelected()
        {
            // Works on a copy and assigns it, so the sync gets a new list value. Each highlighted
            // id removes one matching entry: [A, B, C] minus [B] gives [A, C].
            var currentLCDsWithoutSelected = new List<long>(m_selectedLCDsIds.Value);
            foreach(var selectedId in m_selectedLCDsSelectedIds)
            {
                currentLCDsWithoutSelected.Remove(selectedId);
            }
            m_selectedLCDsIds.Value = currentLCDsWithoutSelected;
        }

        /// <summary>
        /// Stores only the subtype name; the texture is found by the subtype change handler.
        /// </summary>
        public void ChangeToTexture(MyDefinitionId id)
        {
            m_selectedEmotionSubtype.Value = id.SubtypeName;
        }

        /// <summary>
        /// Keeps only highlighted items whose UserData is a long and whose entity still exists,
        /// then redraws the Add button so its Enabled check runs again. First throws if no ADD_LCD
        /// control was registered for T.
        /// </summary>
        public void AvailableLCDsChanged<T>(List<MyGuiControlListbox.Item> selected)
        {
            var contentBlockList = new List<long>();
            foreach(var item in selected)
            {
                object data = item.UserData;
                if(data is long)
                {
                    var asLong = (long)data;
                    if (MyEntities.GetEntityById(asLong) != null)
                        contentBlockList.Add(asLong);
                }
                   
            }
            this.m_availableLCDsSelectedIds = contentBlockList;

            var addControl = MyTerminalControlFactory.GetControls(typeof(T)).First(x => x.Id == ADD_LCD);
            addControl.UpdateVisual();
        }

        /// <summary>
        /// Same filter as above, for the selected listbox, then redraws the Remove button.
        /// </summary>
        public void SelectedLCDsChanged<T>(List<MyGuiControlListbox.Item> selected)
        {
            var contentBlockList = new List<long>();
            foreach (var item in selected)
            {
                object data = item.UserData;
                if (data is long)
                {
                    var asLong = (long)data;
                    if (MyEntities.GetEntityById(asLong) != null)
                        contentBlockList.Add(asLong);
                }

            }
            this.m_selectedLCDsSelectedIds = contentBlockList;

            var removeControl = MyTerminalControlFactory.GetControls(typeof(T)).First(x => x.Id == REMOVE_LCD);
            removeControl.UpdateVisual();
        }

        /// <summary>
        /// Lists the functional blocks on this block's grid that have a text panel component and
        /// are not yet selected. A block with its own emotion controller is listed only if it is
        /// this block. Each item carries the entity id as UserData and shows the display name.
        /// Items are sorted by name, ignoring case. The highlight collections are left unchanged.
        /// </summary>
        private void FillAvailableLCDsList(IMyTerminalBlock block, ICollection<MyGuiControlListbox.Item> listBoxContent, ICollection<MyGuiControlListbox.Item> listBoxSelectedItems, ICollection<MyGuiControlListbox.Item> focusedSelectedItems)
        {
            var fatBlocks = block.CubeGrid.GetFatBlocks<MyFunctionalBlock>();
            var opt = new List<MyGuiControlListbox.Item>();
            foreach(var fatBlock in fatBlocks)
            {

                MyEmotionControllerComponent comp;
                bool isController = fatBlock.Components.TryGet<MyEmotionControllerComponent>(out comp);
                if (fatBlock != null)
                {
                    var textPanel = fatBlock as IMyTextPanelComponentOwner;
                    if(textPanel != null && textPanel.PanelComponent != null)
                    {
                        if(!m_selectedLCDsIds.Value.Contains(fatBlock.EntityId))
                            if (!isController || (isController && fatBlock.EntityId == Entity.EntityId))
                                opt.Add(new MyGuiControlListbox.Item(new StringBuilder().Append(MyStringId.GetOrCompute((fatBlock.DisplayNameText.ToString())).ToString()), null, null, fatBlock.EntityId));
                    }
                }
            }
            
            opt.SortNoAlloc((x, y) => String.Compare(x.Text.ToString(), y.Text.ToString(), StringComparison.InvariantCultureIgnoreCase));
            foreach(var thing in opt)
            {
                listBoxContent.Add(thing);
            }
        }



        /// <summary>
        /// Walks the synced ids and lists the ones that still exist and have a panel component,
        /// using the same rule for controller blocks as the usable list. Ids whose entity is not
        /// found stay in the sync but are not shown.
        /// </summary>
        private void FillSelectedLCDsList(IMyTerminalBlock block, ICollection<MyGuiControlListbox.Item> listBoxContent, ICollection<MyGuiControlListbox.Item> listBoxSelectedItems, ICollection<MyGuiControlListbox.Item> focusedSelectedItems)
        {
            var fatBlocks = block.CubeGrid.GetFatBlocks<MyFunctionalBlock>();
            var opt = new List<MyGuiControlListbox.Item>();

            for (int i = 1; i <= 3; i++)
            {
                Console.WriteLine(" Inner: " + i);
            }

            for(int i = 0; i < m_selectedLCDsIds.Value.Count; i++)
            {
                var val = m_selectedLCDsIds.Value[i];
                var currentEnt = MyEntities.GetEntityById(val) as MyFunctionalBlock;
                if (currentEnt != null)
                {
                    // A screen whose grid is no longer in the same logical group as this block is
                    // dropped from the synced list here, while the list is being filled.
                    if (!currentEnt.CubeGrid.IsInSameLogicalGroupAs(block.CubeGrid))
                    {
                        // Assigns a copy without this id, so the change is sent as a new value;
                        // the index steps back because the next id has shifted into this slot.
                        var withoutEnt = new List<long>(m_selectedLCDsIds.Value);
                        withoutEnt.Remove(val);
                        m_selectedLCDsIds.Value = withoutEnt;
                        i--;
                        continue;
                    }
                    MyEmotionControllerComponent comp;
                    bool isController = currentEnt.Components.TryGet<MyEmotionControllerComponent>(out comp);
                    if (currentEnt != null)
                    {
                        var textPanel = currentEnt as IMyTextPanelComponentOwner;
                        if (textPanel != null && textPanel.PanelComponent != null)
                        {
                            if (!isController || (isController && currentEnt.EntityId == Entity.EntityId))
                                opt.Add(new MyGuiControlListbox.Item(new StringBuilder().Append(MyStringId.GetOrCompute((currentEnt.DisplayNameText.ToString())).ToString()), null, null, currentEnt.EntityId));
                        }
                    }
                }
            }

            


            // Sorted by display name, ignoring case, like the usable list.
            opt.SortNoAlloc((x, y) => String.Compare(x.Text.ToString(), y.Text.ToString(), StringComparison.InvariantCultureIgnoreCase));
            foreach (var thing in opt)
            {
                listBoxContent.Add(thing);
            }
        }
    }
}
