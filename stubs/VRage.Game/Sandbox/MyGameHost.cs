// Engine stand-in: the host that runs the game's code: registers the game's classes by their attributes, loads definitions and a world, runs frames and saves the world.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox
{
    public static class MyGameHost
    {
        private static readonly Dictionary<Type, Type> m_sessionComponentByBuilder = new Dictionary<Type, Type>();

        /// <summary>Session components whose descriptor names no builder: they have nothing to load, and the engine makes them in every world.</summary>
        private static readonly List<Type> m_sessionComponentsWithoutBuilder = new List<Type>();

        /// <summary>Use object classes by the name of their MyUseObject attribute.</summary>
        public static Dictionary<string, Type> UseObjectTypes { get; } = new Dictionary<string, Type>();

        /// <summary>Stat logic classes by the name of their MyStatLogicDescriptor attribute.</summary>
        public static Dictionary<string, Type> StatLogicTypes { get; } = new Dictionary<string, Type>();

        /// <summary>Bot behaviour classes by the name of their MyBehaviorDescriptor attribute.</summary>
        public static Dictionary<string, Type> BehaviorTypes { get; } = new Dictionary<string, Type>();

        public static List<string> Log => MyLog.Default.Lines;

        static MyGameHost()
        {
            RegisterAssembly(typeof(MyObjectBuilder_Base).Assembly);
            RegisterAssembly(typeof(Sandbox.Common.ObjectBuilders.MyObjectBuilder_GridsStorageSessionComponent).Assembly);
            RegisterAssembly(typeof(MyGameHost).Assembly);
            EmptyKeys.UserInterface.Mvvm.ServiceManager.Instance.AddService<Sandbox.Game.Gui.IMyGuiScreenFactoryService>(new Sandbox.Game.Gui.MyGuiScreenFactoryService());
        }

        /// <summary>Finds the builders, session components, blocks, entity components, definitions and the other classes an assembly marks by attributes.</summary>
        public static void RegisterAssembly(Assembly assembly)
        {
            MyObjectBuilderSerializer.RegisterFromAssembly(assembly);
            MyComponentFactory.RegisterFromAssembly(assembly);
            MyCubeBlockFactory.RegisterFromAssembly(assembly);
            MyDefinitionManager.RegisterFromAssembly(assembly);
            foreach (Type type in assembly.GetTypes())
            {
                if (type.IsAbstract)
                    continue;
                if (typeof(Sandbox.Graphics.GUI.MyGuiScreenBase).IsAssignableFrom(type))
                    Sandbox.Game.Gui.MyGuiScreenFactoryService.ScreenTypes[type.Name] = type;
                var entityType = type.GetCustomAttribute<VRage.Game.Entity.MyEntityTypeAttribute>(false);
                if (entityType != null)
                    MyEntities.EntityTypes[entityType.ObjectBuilderType] = type;
                var descriptor = type.GetCustomAttribute<MySessionComponentDescriptor>(false);
                if (descriptor?.ObjectBuilderType != null && typeof(MySessionComponentBase).IsAssignableFrom(type))
                    m_sessionComponentByBuilder[descriptor.ObjectBuilderType] = type;
                else if (descriptor != null && typeof(MySessionComponentBase).IsAssignableFrom(type) && !m_sessionComponentsWithoutBuilder.Contains(type))
                    m_sessionComponentsWithoutBuilder.Add(type);
                foreach (Attribute attribute in type.GetCustomAttributes(false))
                {
                    string name = attribute.GetType().GetField("Name")?.GetValue(attribute) as string;
                    switch (attribute.GetType().Name)
                    {
                        case "MyUseObjectAttribute": UseObjectTypes[name ?? type.Name] = type; break;
                        case "MyStatLogicDescriptor": StatLogicTypes[name ?? type.Name] = type; break;
                        case "MyBehaviorDescriptorAttribute": BehaviorTypes[name ?? type.Name] = type; break;
                    }
                }
            }
        }

        public static void LoadDefinitions(string path) => LoadDefinitionsXml(File.ReadAllText(path));

        /// <summary>Makes each definition of the file by its MyDefinitionType class and puts it into MyDefinitionManager.Static.</summary>
        public static void LoadDefinitionsXml(string xml)
        {
            var definitions = Deserialize<MyObjectBuilder_Definitions>(xml);
            foreach (MyObjectBuilder_DefinitionBase builder in definitions.Definitions)
            {
                if (MyDefinitionManager.Static.Load(builder) == null)
                    MyLog.Default.Log(MyLogSeverity.Warning, "No definition class for " + builder.GetType().Name);
            }
        }

        public static void LoadWorld(string path)
        {
            MySession.Static.CurrentPath = Path.GetDirectoryName(Path.GetFullPath(path));
            LoadWorldXml(File.ReadAllText(path));
        }

        /// <summary>Creates the world's session components and entities, loads and inits them, then lets the components start.</summary>
        public static void LoadWorldXml(string xml)
        {
            var world = Deserialize<MyObjectBuilder_World>(xml);
            MySession session = MySession.Static;
            session.Settings = world.Settings ?? new MyObjectBuilder_SessionSettings();
            session.Gpss.LoadGpss(world.Gps);
            var components = new List<(MySessionComponentBase, MyObjectBuilder_SessionComponent)>();
            foreach (MyObjectBuilder_SessionComponent builder in world.SessionComponents)
            {
                if (!m_sessionComponentByBuilder.TryGetValue(builder.GetType(), out Type type))
                {
                    MyLog.Default.Log(MyLogSeverity.Warning, "No session component for " + builder.GetType().Name);
                    continue;
                }
                var component = (MySessionComponentBase)Activator.CreateInstance(type);
                session.RegisterComponent(component);
                components.Add((component, builder));
            }
            foreach (Type type in m_sessionComponentsWithoutBuilder)
            {
                var component = (MySessionComponentBase)Activator.CreateInstance(type);
                session.RegisterComponent(component);
                components.Add((component, null));
            }
            foreach (var (component, _) in components)
                component.LoadDataInternal();
            foreach (var (component, builder) in components)
            {
                // A save that names no definition gets the one of the component's kind (its builder type), as the engine gives each its default.
                var definition = builder?.Definition != null
                    ? MyDefinitionManager.Static.GetDefinition<VRage.Game.Components.Session.MySessionComponentDefinition>(new MyDefinitionId(builder.Definition.Value))
                    : MyDefinitionManager.Static.GetDefinitionsOfType<VRage.Game.Components.Session.MySessionComponentDefinition>().FirstOrDefault(d => component.ObjectBuilderType != null && (Type)d.Id.TypeId == component.ObjectBuilderType);
                if (definition != null)
                    component.InitFromDefinition(definition);
                component.Init(builder);
            }
            foreach (MyObjectBuilder_EntityBase builder in world.SectorObjects)
                CreateEntity(builder);
            foreach (var (component, _) in components)
                component.BeforeStart();
            session.Ready = true;
        }

        /// <summary>Makes an entity from its builder (a grid for a grid's builder), inits it and adds it to the scene.</summary>
        public static MyEntity CreateEntity(MyObjectBuilder_EntityBase builder)
        {
            return MyEntities.CreateFromObjectBuilderAndAdd(builder, false);
        }

        /// <summary>Runs frames: each session component, entity and entity component gets the update calls it asks for.</summary>
        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                MySession session = MySession.Static;
                MyEntities.BeginFrame();
                int frame = session.GameplayFrameCounter + 1;
                List<MyEntity> entities = MyEntities.GetEntities().Where(e => !e.Closed).ToList();
                foreach (MyEntity entity in entities)
                    UpdateEntity(entity, frame, before: true);
                // The parallel updates an entity asks for run after the frame's updates before simulation, one after another here.
                foreach (IMyParallelUpdateable entity in entities.OfType<IMyParallelUpdateable>().Where(e => !((MyEntity)e).Closed && (e.UpdateFlags & MyParallelUpdateFlags.EachFrameParallel) != 0))
                    entity.UpdateBeforeSimulationParallel();
                foreach (MySessionComponentBase component in session.Components.Where(c => (c.UpdateOrder & MyUpdateOrder.BeforeSimulation) != 0).ToList())
                    component.UpdateBeforeSimulation();
                foreach (MySessionComponentBase component in session.Components.Where(c => (c.UpdateOrder & MyUpdateOrder.Simulation) != 0).ToList())
                    component.Simulate();
                foreach (MyEntity entity in entities)
                    UpdateEntity(entity, frame, before: false);
                foreach (MySessionComponentBase component in session.Components.Where(c => (c.UpdateOrder & MyUpdateOrder.AfterSimulation) != 0).ToList())
                    component.UpdateAfterSimulation();
                Sandbox.Game.EntityComponents.MyTriggerAggregate.UpdateTriggers(entities);
                session.GameplayFrameCounter = frame;
                session.ElapsedGameTime += TimeSpan.FromSeconds(1.0 / 60.0);
                MyEntities.EndFrame();
            }
        }

        private static void UpdateEntity(MyEntity entity, int frame, bool before)
        {
            if (entity.Closed)
                return;
            MyEntityUpdateEnum flags = entity.NeedsUpdate;
            if (before && (flags & MyEntityUpdateEnum.BEFORE_NEXT_FRAME) != 0)
            {
                entity.NeedsUpdate &= ~MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
                entity.UpdateOnceBeforeFrame();
            }
            // Components that ask for each frame's update wait on this event, run again each frame, until their work is done.
            else if (before && (flags & MyEntityUpdateEnum.EACH_FRAME) != 0)
                entity.RaiseUpdateOnceBeforeNextFrame();
            if (before)
                Update(flags, frame, entity.UpdateBeforeSimulation, entity.UpdateBeforeSimulation10, entity.UpdateBeforeSimulation100);
            else
                Update(flags, frame, entity.UpdateAfterSimulation, entity.UpdateAfterSimulation10, entity.UpdateAfterSimulation100);
            foreach (MyGameLogicComponent logic in entity.Components.GetComponents().OfType<MyGameLogicComponent>())
            {
                if (logic.Entity == null)
                    continue;
                flags = logic.NeedsUpdate;
                if (before && (flags & MyEntityUpdateEnum.BEFORE_NEXT_FRAME) != 0)
                {
                    logic.NeedsUpdate &= ~MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
                    logic.UpdateOnceBeforeFrame();
                }
                if (before)
                    Update(flags, frame, logic.UpdateBeforeSimulation, logic.UpdateBeforeSimulation10, logic.UpdateBeforeSimulation100);
                else
                    Update(flags, frame, logic.UpdateAfterSimulation, logic.UpdateAfterSimulation10, logic.UpdateAfterSimulation100);
            }
        }

        private static void Update(MyEntityUpdateEnum flags, int frame, Action each, Action each10, Action each100)
        {
            if ((flags & MyEntityUpdateEnum.EACH_FRAME) != 0)
                each();
            if ((flags & MyEntityUpdateEnum.EACH_10TH_FRAME) != 0 && frame % 10 == 0)
                each10();
            if ((flags & MyEntityUpdateEnum.EACH_100TH_FRAME) != 0 && frame % 100 == 0)
                each100();
        }

        /// <summary>The world as it is now: the settings, each session component's builder, each top-level entity with its blocks and components, and the GPS points.</summary>
        public static MyObjectBuilder_World GetWorld()
        {
            var world = new MyObjectBuilder_World { Settings = MySession.Static.Settings, Gps = MySession.Static.Gpss.GetObjectBuilder() };
            foreach (MySessionComponentBase component in MySession.Static.Components)
            {
                MyObjectBuilder_SessionComponent builder = component.GetObjectBuilder();
                if (builder != null)
                    world.SessionComponents.Add(builder);
            }
            foreach (MyEntity entity in MyEntities.GetEntities().Where(e => e.Parent == null && !e.Closed))
                world.SectorObjects.Add(entity.GetObjectBuilder());
            return world;
        }

        public static string SaveWorldXml()
        {
            using var stream = new MemoryStream();
            MyObjectBuilderSerializer.SerializeXML(stream, GetWorld());
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static void SaveWorld(string path) => File.WriteAllText(path, SaveWorldXml());

        /// <summary>Unloads the session and forgets its components, entities, physics bodies, definitions and log.</summary>
        public static void Reset()
        {
            MySession.Static.IsUnloading = true;
            // The entities close first, while the components that follow them are still loaded.
            foreach (MyEntity entity in MyEntities.GetEntities())
                entity.Close();
            foreach (MySessionComponentBase component in MySession.Static.Components)
                component.UnloadDataInternal();
            MyEntities.Clear();
            MySession.Static = new MySession();
            MyDefinitionManager.Static.Clear();
            Sandbox.Game.AI.Pathfinding.MyAutopilotPathfinding.Graph.Clear();
            Sandbox.Engine.Physics.MyPhysics.Bodies.Clear();
            Sandbox.Graphics.GUI.MyScreenManager.Screens.Clear();
            EmptyKeys.UserInterface.Mvvm.ServiceManager.Instance.AddService<Sandbox.Game.Gui.IMyGuiScreenFactoryService>(new Sandbox.Game.Gui.MyGuiScreenFactoryService());
            MyLog.Default.Lines.Clear();
            Sandbox.Game.Gui.MyHud.Chat.Messages.Clear();
            VRage.Game.MyParticlesManager.Effects.Clear();
        }

        private static T Deserialize<T>(string xml) where T : MyObjectBuilder_Base
        {
            using var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml));
            if (!MyObjectBuilderSerializer.DeserializeXML(stream, out T builder))
                throw new InvalidDataException("Not a " + typeof(T).Name);
            return builder;
        }
    }
}
