using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilder;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;
using Xunit;

namespace ObjectBuilders.Tests
{
    /// <summary>A builder of the test assembly that derives from a builder of part 002.</summary>
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_TestWaypoint : MyObjectBuilder_AutopilotWaypoint
    {
        public int Extra;
    }

    public class ObjectBuilderXmlTests
    {
        private static readonly Assembly Builders = typeof(MyObjectBuilder_Wheel).Assembly;

        static ObjectBuilderXmlTests()
        {
            MyObjectBuilderSerializer.RegisterFromAssembly(Builders);
            MyObjectBuilderSerializer.RegisterFromAssembly(typeof(ObjectBuilderXmlTests).Assembly);
        }

        private static T SaveAndLoad<T>(MyObjectBuilder_Base builder) where T : MyObjectBuilder_Base
        {
            string path = Path.GetTempFileName();
            try
            {
                MyObjectBuilderSerializer.SerializeXML(path, builder);
                Assert.True(MyObjectBuilderSerializer.DeserializeXML(path, out T loaded));
                return loaded;
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void WorldAndDefinitionBuildersLoadBackWithTheirValues()
        {
            var gravity = new MyObjectBuilder_EventNaturalGravityChanged { Gravity = 0.25f, SubtypeName = "Gravity" };
            var buff = new MyObjectBuilder_MovementSpeedBuff { Level = 3, CurrentProgression = 0.5f };
            var wheel = new MyObjectBuilder_Wheel { YieldLastComponent = false, SubtypeName = "SmallWheel" };
            var definition = new MyObjectBuilder_AnimationSpeedComponentDefinition
            {
                Dependencies = { new MyObjectBuilder_AnimationSpeedComponentDefinition.DependencyOb { SubpartSubtypeId = "Door", BoostSpeed = 2f } },
            };
            var repair = new MyObjectBuilder_RepairServiceComponentDefinition
            {
                NonRepairableBlocks = new MySerializableList<SerializableDefinitionId> { new SerializableDefinitionId { TypeIdString = "MyObjectBuilder_Reactor", SubtypeName = "Large" } },
            };

            var gravityBack = SaveAndLoad<MyObjectBuilder_ComponentBase>(gravity);
            var buffBack = SaveAndLoad<MyObjectBuilder_ComponentBase>(buff);
            var wheelBack = SaveAndLoad<MyObjectBuilder_CubeBlock>(wheel);
            var definitionBack = SaveAndLoad<MyObjectBuilder_DefinitionBase>(definition);
            var repairBack = SaveAndLoad<MyObjectBuilder_DefinitionBase>(repair);

            Assert.Equal(0.25f, Assert.IsType<MyObjectBuilder_EventNaturalGravityChanged>(gravityBack).Gravity);
            Assert.Equal(MyStringHash.GetOrCompute("Gravity"), gravityBack.SubtypeId);
            var buffLoaded = Assert.IsType<MyObjectBuilder_MovementSpeedBuff>(buffBack);
            Assert.Equal((3, 0.5f), (buffLoaded.Level, buffLoaded.CurrentProgression));
            var wheelLoaded = Assert.IsType<MyObjectBuilder_Wheel>(wheelBack);
            Assert.False(wheelLoaded.YieldLastComponent);
            Assert.Equal("SmallWheel", wheelLoaded.SubtypeName);
            var dependency = Assert.Single(Assert.IsType<MyObjectBuilder_AnimationSpeedComponentDefinition>(definitionBack).Dependencies);
            Assert.Equal(("Door", 2f), (dependency.SubpartSubtypeId, dependency.BoostSpeed));
            var id = Assert.Single(Assert.IsType<MyObjectBuilder_RepairServiceComponentDefinition>(repairBack).NonRepairableBlocks);
            Assert.Equal(("MyObjectBuilder_Reactor", "Large"), (id.TypeIdString, id.SubtypeName));
        }

        private static object SampleValue(Type type, int index)
        {
            if (type == typeof(int)) return 7 + index;
            if (type == typeof(long)) return 70L + index;
            if (type == typeof(float)) return 1.5f + index;
            if (type == typeof(double)) return 2.5 + index;
            if (type == typeof(bool)) return true;
            if (type == typeof(string)) return "text" + index;
            if (type.IsEnum && Enum.GetValues(type).Length > 1) return Enum.GetValues(type).GetValue(1);
            return null;
        }

        [Fact]
        public void EveryBuilderClassKeepsItsFields()
        {
            var types = Builders.GetTypes().Where(t => typeof(MyObjectBuilder_Base).IsAssignableFrom(t) && !t.IsAbstract).ToList();
            Assert.True(types.Count > 150);
            foreach (Type type in types)
            {
                MyObjectBuilder_Base builder = MyObjectBuilderSerializer.CreateNewObject(type);
                var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => SampleValue(f.FieldType, 0) != null).ToList();
                for (int i = 0; i < fields.Count; i++)
                    fields[i].SetValue(builder, SampleValue(fields[i].FieldType, i));

                MyObjectBuilder_Base loaded = builder.Clone();

                Assert.IsType(type, loaded);
                foreach (FieldInfo field in fields)
                    Assert.True(Equals(field.GetValue(builder), field.GetValue(loaded)), type.Name + "." + field.Name);
            }
        }

        [Fact]
        public void DynamicListItemsKeepTheirOwnType()
        {
            var autopilot = new MyObjectBuilder_AutopilotComponent
            {
                Waypoints = new List<MyObjectBuilder_AutopilotWaypoint>
                {
                    new MyObjectBuilder_AutopilotWaypoint { Name = "Home", Coords = new Vector3D(1, 2, 3) },
                    new MyObjectBuilder_TestWaypoint { Name = "Base", Extra = 5 },
                },
            };

            var loaded = Assert.IsType<MyObjectBuilder_AutopilotComponent>(SaveAndLoad<MyObjectBuilder_ComponentBase>(autopilot));

            Assert.Equal("Home", loaded.Waypoints[0].Name);
            Assert.Equal(3.0, loaded.Waypoints[0].Coords.Z);
            Assert.Equal(5, Assert.IsType<MyObjectBuilder_TestWaypoint>(loaded.Waypoints[1]).Extra);
        }

        [Fact]
        public void DictionariesAndInternedIdsLoadBack()
        {
            var id = Guid.NewGuid();
            var storage = new MyObjectBuilder_GridsStorageSessionComponent();
            storage.GridsData.Add(id, new MyStoredGridData { OwnerId = 42, RelativePosition = new Vector3(1, 2, 3) });
            storage.UserData.Add(7, new MyObjectBuilder_GridsStorageSessionComponent.MyUserData());
            var turret = new MyObjectBuilder_TurretControlBlock { TargetingGroup = MyStringHash.GetOrCompute("Weapons") };

            var storageBack = Assert.IsType<MyObjectBuilder_GridsStorageSessionComponent>(SaveAndLoad<MyObjectBuilder_SessionComponent>(storage));
            var turretBack = Assert.IsType<MyObjectBuilder_TurretControlBlock>(SaveAndLoad<MyObjectBuilder_CubeBlock>(turret));

            Assert.Equal(42, storageBack.GridsData[id].OwnerId);
            Assert.Equal(2f, storageBack.GridsData[id].RelativePosition.Y);
            Assert.True(storageBack.UserData.ContainsKey(7));
            Assert.Equal(MyStringHash.GetOrCompute("Weapons"), turretBack.TargetingGroup);
            Assert.Equal("Weapons", turretBack.TargetingGroup.String);
        }

        [Fact]
        public void DatapadCutsLongTextAndSplitsIntoACopy()
        {
            var pad = new MyObjectBuilder_Datapad { Name = new string('n', 300), Data = "notes" };

            var split = Assert.IsType<MyObjectBuilder_Datapad>(pad.GetInstanceOnStackSplit());

            Assert.Equal(MyObjectBuilder_Datapad.NAME_CHAR_LIMIT, split.Name.Length);
            Assert.NotSame(pad, split);
            Assert.True(pad.CanStack(split));
            split.Data = "other";
            Assert.False(pad.CanStack(split));
        }
    }
}
