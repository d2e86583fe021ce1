// Engine stand-in: the builder bases of definitions.
using System.Collections.Generic;
using VRage.Network;
using VRage.ObjectBuilders;
using VRageMath;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_DefinitionBase : MyObjectBuilder_Base
    {
        public SerializableDefinitionId Id;

        public string DisplayName;

        public string Description;

        public bool Enabled = true;

        public bool Public = true;

        public class __n08e52cf34c81045017439db6 : IMemberAccessor<MyObjectBuilder_DefinitionBase, string> { }
        public class __n286d19a6f021031dd544f46c : IMemberAccessor<MyObjectBuilder_DefinitionBase, bool> { }
        public class __n343928fb4e86d32d233b0a9c : IMemberAccessor<MyObjectBuilder_DefinitionBase, string[]> { }
        public class __n75640c492c5d3c9b0b2a40c5 : IMemberAccessor<MyObjectBuilder_DefinitionBase, SerializableDefinitionId> { }
        public class __na624296d519c295f2b1d4090 : IMemberAccessor<MyObjectBuilder_DefinitionBase, bool> { }
        public class __nd42a9dbe7b3db29c918497a5 : IMemberAccessor<MyObjectBuilder_DefinitionBase, bool> { }
        public class __nd811046a9b41dd5f805dd5e3 : IMemberAccessor<MyObjectBuilder_DefinitionBase, string> { }
        public class __ndb746199c98f22d457cae32b : IMemberAccessor<MyObjectBuilder_DefinitionBase, string> { }
        public class __nee9516eefbb18f88195046de : IMemberAccessor<MyObjectBuilder_DefinitionBase, string[]> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Id_ObjectBuilder_DefinitionId_Query_Event_Query : IMemberAccessor<MyObjectBuilder_DefinitionBase, SerializableDefinitionId> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Icons_SerializableStringList_Query_ElementName_Query : IMemberAccessor<MyObjectBuilder_DefinitionBase, string> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Description_String_Query_Name_Query : IMemberAccessor<MyObjectBuilder_DefinitionBase, string> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_EquipmentItemCategories_SerializableStringList_Query_ElementName_Query : IMemberAccessor<MyObjectBuilder_DefinitionBase, string[]> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Public_Boolean_Query_Event_Query : IMemberAccessor<MyObjectBuilder_DefinitionBase, bool> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Enabled_Boolean_Query_Event_Query : IMemberAccessor<MyObjectBuilder_DefinitionBase, bool> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_AvailableInSurvival_Boolean_Query_Event_Query : IMemberAccessor<MyObjectBuilder_DefinitionBase, bool> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Id_String_Query_SubtypeName_Query : IMemberAccessor<MyObjectBuilder_DefinitionBase, string> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_DLCs_SerializableStringList_Query_ElementName_Query : IMemberAccessor<MyObjectBuilder_DefinitionBase, string[]> { }
        public class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EId_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_DefinitionBase, SerializableDefinitionId> { }
        public class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EDisplayName_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_DefinitionBase, string> { }
        public class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EDescription_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_DefinitionBase, string> { }
        public class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EIcons_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_DefinitionBase, string[]> { }
        public class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EAvailableInSurvival_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_DefinitionBase, bool> { }
        public class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003ERotateWhileSelling_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_DefinitionBase, bool> { }
        public class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EEnabled_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_DefinitionBase, bool> { }
        public class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003ERepairPackageName_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_DefinitionBase, string> { }
        public class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EComponents_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_DefinitionBase, string[]> { }
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_ComponentDefinitionBase : MyObjectBuilder_DefinitionBase
    {
        public class __n370fb432b46683ccfa60d93f : IMemberAccessor<MyObjectBuilder_ComponentDefinitionBase, string> { }
        public class VRage_ObjectBuilders_MyObjectBuilder_ComponentDefinitionBase_ModelPath_File_Query_Out_File_Query : IMemberAccessor<MyObjectBuilder_ComponentDefinitionBase, string> { }
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_PhysicalItemDefinition : MyObjectBuilder_DefinitionBase
    {
        public class __n08c45e3392517c4807e30fe3 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class __n10d48f28faad7360a59491c8 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class __n13c9c2e453710cfc5822e040 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, bool> { }
        public class __n1cda329ec959f015dab98ba9 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string[]> { }
        public class __n224d58433ce7d941306091a9 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, float> { }
        public class __n28f52825a4c126853cfc6a7c : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class __n28fe274de194b644a5194d23 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class __n321b3c89406d3be05af38c1e : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class __n38b8f9cc420a22ac7d4ddada : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, System.Nullable<VRage.ObjectBuilders.SerializableDefinitionId>> { }
        public class __n4491d0cdccdd09da9dff688a : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class __n45bda81e34eef26129f5649c : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, System.Nullable<float>> { }
        public class __n4c88a2261b0a325e1c234317 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class __n50f4eb16e5ed346e8519bae2 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, bool> { }
        public class __n547f95f346ac84cc48d4b442 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, System.Nullable<float>> { }
        public class __n54ccf3bb0545a06b0f8182e3 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, Vector3> { }
        public class __n566ab808905213b420e04423 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, bool> { }
        public class __n58a337adb87e5749ef8ea0a1 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class __n6b9daa3c962d899085a98c4d : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class __n8f567b12c3872168c3f2539e : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class __na73f35bff07e4a798f5dfc77 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, MyFixedPoint> { }
        public class __nab5348b5e4d5a5b76df0941c : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, bool> { }
        public class __nc232f90502890d7b13dbc655 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class __nc314092df1f7f80a3c883955 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, bool> { }
        public class __nc60b8e6a18f84091fcd47942 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class __nd0e428f7b9fefce1182dec1b : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class __nd56ffd4affdc06e9a5a0c058 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class __nd8640de1da54ff10d6c7d81f : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class __ne4f776e016ae54b068f28d26 : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EStagesToAdd_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, Vector3> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EStageTime_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, float> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EModelNonGrown_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EModels_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string[]> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownOutput_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERotateByDegreesMin_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, float?> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERotateByDegreesMax_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, float?> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownAction_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ESoil_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EFlammable_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, bool> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ECanBeDeleted_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, bool> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ECanBeUsedInSurvival_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, bool> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERequiresRoofSupport_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, bool> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrowthStages_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownProduct_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, SerializableDefinitionId?> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EReplantCost_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERaiseTimeGrowthRatio_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EHarvestYield_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, MyFixedPoint> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinProximity_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinSunProximity_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EHumanFertilizerConsumption_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMaximumTemperature_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinimumTemperature_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERequireOxygen_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, bool> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EDryOutNow_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ETicksToDryOut_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, int> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EExtraTooltip_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
        public class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EIconSymbolText_003C_003EAccessor : IMemberAccessor<MyObjectBuilder_PhysicalItemDefinition, string> { }
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_HandItemDefinition : MyObjectBuilder_PhysicalItemDefinition
    {
        public class __n011f8e7f7eb0a64e074b2c38 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector3> { }
        public class __n0213918638f9a41348466af2 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector3> { }
        public class __n0233ca88534a63bf2fb5b961 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Quaternion> { }
        public class __n04c5b919f8501714e52b57cc : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n05458117be92dd64ab873577 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, MyItemPositioningEnum> { }
        public class __n086ef9a7f876f5c834fb9b31 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, bool?> { }
        public class __n09ba2f96b9caac4e3773a3b4 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n0b4700712f8e7627cd687bbd : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n0f3481bfa84a86700c327693 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, SerializableDefinitionId> { }
        public class __n18d28f42bc34842f16bc502a : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector3> { }
        public class __n1cef736330dc84deba1ed7ae : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n21b3e3351edfc8e4ba1d4a6f : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n226ca2f1533ec0de956ad793 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Quaternion> { }
        public class __n2500955cc20fbdaecec1a237 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Quaternion> { }
        public class __n25563acacb37452b7e869f2f : IMemberAccessor<MyObjectBuilder_HandItemDefinition, string> { }
        public class __n286e32753c38b11cd3d88153 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n2b8fc5d141ccb43c8fe4f3cd : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector3> { }
        public class __n3226db476bb08e8bf164375e : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n34d5c9768def6007931d8788 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Quaternion> { }
        public class __n35bf733eebb9e97dc497b48a : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n3ba930bc6996f73a0a30f282 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n3f587b63102199f7ad2fb732 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n41b5abafaef090ef7d9fd590 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Quaternion> { }
        public class __n422e9bb19bff736983088faf : IMemberAccessor<MyObjectBuilder_HandItemDefinition, MyItemPositioningEnum> { }
        public class __n4a52a90a69a8782bfa3eb482 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector3> { }
        public class __n4baa5e93023d171654caaadc : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n4cc16c1162b124b49a36e9b8 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, MyItemPositioningEnum> { }
        public class __n5262300ab6b02bf4d7cc16e6 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n55d52c737c9292077d60d425 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Quaternion> { }
        public class __n5baadefe52fb58c2882843da : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n5c1aeca35b2b8fdbc1438cc8 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n5c4dcea36fd6b2436be9686f : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Quaternion> { }
        public class __n5d3e40741ff26a137c5f17be : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Quaternion> { }
        public class __n5e4c6687cf62285d719f0391 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n6b88a02071c2a813f2347113 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n6bddf786e9ccf2844c20cb65 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n6c036c04f79b9fd288d06be5 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Quaternion> { }
        public class __n751d8cfa274cc072b75f08c8 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n75f95d6ffd669b5b5b9bfb9b : IMemberAccessor<MyObjectBuilder_HandItemDefinition, MyItemPositioningEnum> { }
        public class __n7782cdc19c00df1bc383fc94 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector3> { }
        public class __n786b9f3871f1dd9a4e6534f0 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector4> { }
        public class __n78b8d208b0d02ae2462114e2 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, MyItemPositioningEnum> { }
        public class __n8586dbb2106ee9e0f4783b40 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, MyItemPositioningEnum> { }
        public class __n8a2017aa6ffdd8e45029417d : IMemberAccessor<MyObjectBuilder_HandItemDefinition, MyItemWeaponType> { }
        public class __n958f530a67ed251ce831aa7b : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n97db063105c75bf320f99758 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __n9fe48369804f32a6dedb66e0 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, bool> { }
        public class __na2ffb4217a6da90e80fec3aa : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __na4576035d1cba41ff5b2da42 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __na5d7d5ef3f352229f5e254e9 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector3> { }
        public class __na8e79e91744245dad17cbd45 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __nab62bea62e15b2347e981f5a : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector3> { }
        public class __naca29090dbb3178e3e150f17 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __nb141c6ea3d2450480f50d648 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector3> { }
        public class __nb3ae9e2ea0cce07678856eed : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector3> { }
        public class __nb98c0655ce1692f18a2a8cc8 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, string> { }
        public class __nbc0c7bdbae120e305fcd272f : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __nbd7617e52938f18aea297139 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __nc12f71cf0d9d2e5b148832a5 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, bool> { }
        public class __nc4bc782eb65aa6e83ff645c4 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __nd13ac1c830baa5cfe9e0c39e : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __nd1e595c6b970950fc89f66a9 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, List<VRage.Game.ToolSound>> { }
        public class __nd93e0ca9ebb35007c307f476 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, MyItemPositioningEnum> { }
        public class __ne046fcd8f8d272187cdc8d46 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __ne387b0b3f4643b96f0d4b56b : IMemberAccessor<MyObjectBuilder_HandItemDefinition, bool?> { }
        public class __ne95b9fb8c2c7b9a132ac8677 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, Vector3> { }
        public class __nebb51600b4b3572bf75b2665 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, float> { }
        public class __nfb4eb6c07dd34848ac21d341 : IMemberAccessor<MyObjectBuilder_HandItemDefinition, MyItemPositioningEnum> { }
    }

    /// <summary>A cube block's definition: its integrity (below the critical ratio of it the block is not functional), the PCU it costs when built and whether it is airtight.</summary>
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_CubeBlockDefinition : MyObjectBuilder_DefinitionBase
    {
        public float MaxIntegrity;

        public float CriticalIntegrityRatio;

        public int PCU = 1;

        public bool IsAirTight;
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_FunctionalBlockDefinition : MyObjectBuilder_CubeBlockDefinition
    {
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_EngineerToolBaseDefinition : MyObjectBuilder_HandItemDefinition
    {
        public class __n2269662fb6f693bc9d536ad6 : IMemberAccessor<MyObjectBuilder_EngineerToolBaseDefinition, string> { }
        public class __n24b1d8d5399d9959c3cd4c2f : IMemberAccessor<MyObjectBuilder_EngineerToolBaseDefinition, float> { }
        public class __n59c800fb9f373895ce616e18 : IMemberAccessor<MyObjectBuilder_EngineerToolBaseDefinition, float> { }
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_MechanicalConnectionBlockBaseDefinition : MyObjectBuilder_FunctionalBlockDefinition
    {
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_AmmoDefinition : MyObjectBuilder_DefinitionBase
    {
        public float DesiredSpeed;

        public float MaxTrajectory;
    }
}

namespace VRage.Game.ObjectBuilders.Definitions
{
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_SessionComponentDefinition : MyObjectBuilder_DefinitionBase
    {
    }
}
