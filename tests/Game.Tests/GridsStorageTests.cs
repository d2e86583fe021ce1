using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents.Interfaces;
using Sandbox.Game.World;
using SpaceEngineers.Game.EntityComponents.Blocks;
using SpaceEngineers.Game.SessionComponents;
using Xunit;

namespace Game.Tests
{
    public class GridsStorageTests
    {
        private const string World = @"<MyObjectBuilder_World xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>
  <SessionComponents><Component xsi:type='MyObjectBuilder_GridsStorageSessionComponent' /></SessionComponents>
  <SectorObjects>
    <Entity xsi:type='MyObjectBuilder_CubeGrid'>
      <EntityId>1001</EntityId><DisplayName>Station</DisplayName><IsStatic>true</IsStatic>
      <CubeBlocks>
        <MyObjectBuilder_CubeBlock xsi:type='MyObjectBuilder_FunctionalBlock'>
          <SubtypeName>StorageTerminal</SubtypeName><EntityId>1002</EntityId><Min><X>0</X><Y>0</Y><Z>0</Z></Min>
          <ComponentContainer><Components><ComponentData>
            <TypeId>MyGridsStorageEntityComponent</TypeId><Component xsi:type='MyObjectBuilder_GridsStorageEntityComponent' />
          </ComponentData></Components></ComponentContainer>
        </MyObjectBuilder_CubeBlock>
      </CubeBlocks>
    </Entity>
    <Entity xsi:type='MyObjectBuilder_CubeGrid'>
      <EntityId>2001</EntityId><DisplayName>Miner</DisplayName><GridSizeEnum>Small</GridSizeEnum>
      <PositionAndOrientation><Position><X>100</X><Y>0</Y><Z>0</Z></Position><Forward><X>0</X><Y>0</Y><Z>-1</Z></Forward><Up><X>0</X><Y>1</Y><Z>0</Z></Up></PositionAndOrientation>
      <CubeBlocks>
        <MyObjectBuilder_CubeBlock xsi:type='MyObjectBuilder_TerminalBlock'><EntityId>2002</EntityId><Min><X>0</X><Y>0</Y><Z>0</Z></Min></MyObjectBuilder_CubeBlock>
        <MyObjectBuilder_CubeBlock xsi:type='MyObjectBuilder_TerminalBlock'><EntityId>2003</EntityId><Min><X>1</X><Y>0</Y><Z>0</Z></Min></MyObjectBuilder_CubeBlock>
      </CubeBlocks>
    </Entity>
  </SectorObjects>
</MyObjectBuilder_World>";

        /// <summary>The world with a storage block, a ship, and the local player (identity 7) using the block.</summary>
        private static MyGridsStorageEntityComponent Load()
        {
            MyGameHost.Reset();
            MyGameHost.RegisterAssembly(typeof(MyGridsStorageSessionComponent).Assembly);
            MyGameHost.LoadWorldXml(World);
            MySession.Static.Players.CreateNewPlayer(MySession.Static.Players.CreateNewIdentity("Engineer", 7), new MyPlayer.PlayerId(Sandbox.Game.Multiplayer.Sync.MyId));
            return MyEntities.GetEntityById(1002).Components.Get<MyGridsStorageEntityComponent>();
        }

        private static List<MyGridStorageItemInfo> List(MyGridsStorageEntityComponent block)
        {
            List<MyGridStorageItemInfo> listed = null;
            block.GetStoredGrids(result => listed = result);
            return listed;
        }

        /// <summary>A ship stored through the storage block (once it works again, after a request while switched off) leaves the world, is listed
        /// by the block with its owner and details, and is saved with the world.</summary>
        [Fact]
        public void StoredGridIsListedAndSaved()
        {
            MyGridsStorageEntityComponent block = Load();
            var terminal = (MyFunctionalBlock)MyEntities.GetEntityById(1002);
            terminal.Enabled = false;
            block.TryStoreGridClient(2001);
            terminal.Enabled = true;
            block.TryStoreGridClient(2001);
            MyGameHost.RunFrames(2);

            Assert.False(MyEntities.EntityExists(2001));
            MyGridStorageItemInfo stored = List(block).Single();
            Assert.Equal(("Miner", 7L, 2), (stored.DisplayName, stored.OwnerId, stored.BlockCount));
            Assert.Contains(stored.Id.ToString(), MyGameHost.SaveWorldXml());
        }

        /// <summary>A stored ship asked back (once the block works again, after a request while switched off) comes back where it was.</summary>
        [Fact]
        public void RetrievedGridComesBackWhereItWasAndLeavesTheList()
        {
            MyGridsStorageEntityComponent block = Load();
            block.TryStoreGridClient(2001);
            MyGameHost.RunFrames(2);
            var terminal = (MyFunctionalBlock)MyEntities.GetEntityById(1002);
            terminal.Enabled = false;
            block.TryRetrieveGrid(List(block).Single().Id, false);
            terminal.Enabled = true;
            block.TryRetrieveGrid(List(block).Single().Id, false);
            MyGameHost.RunFrames(1);

            Assert.Equal(100, MyEntities.GetEntityById(2001).PositionComp.GetPosition().X, 3);
            Assert.Empty(List(block));
        }

        /// <summary>A ship that identity 7 built of the shipped definitions' blocks: two terminals of 5 PCU and a cargo container of 10.</summary>
        private static string Ship(long id, int x) =>
            $"<Entity xsi:type='MyObjectBuilder_CubeGrid'><EntityId>{id}</EntityId><DisplayName>Ship {id}</DisplayName><PositionAndOrientation><Position><X>{x}</X><Y>0</Y><Z>0</Z></Position>"
            + "<Forward><X>0</X><Y>0</Y><Z>-1</Z></Forward><Up><X>0</X><Y>1</Y><Z>0</Z></Up></PositionAndOrientation><CubeBlocks>"
            + string.Concat(new[] { "TerminalBlock'><SubtypeName>LargeBlockTerminal", "CargoContainer'><SubtypeName>LargeBlockSmallContainer", "TerminalBlock'><SubtypeName>LargeBlockTerminal" }.Select((block, i) =>
                $"<MyObjectBuilder_CubeBlock xsi:type='MyObjectBuilder_{block}</SubtypeName><EntityId>{id + 1 + i}</EntityId><Min><X>{i}</X><Y>0</Y><Z>0</Z></Min><BuiltBy>7</BuiltBy></MyObjectBuilder_CubeBlock>"))
            + "</CubeBlocks></Entity>";

        /// <summary>A stored ship of 20 PCU shows them in its details; with the shipped definitions and a world of 25 PCU, its retrieval fails while its
        /// owner has built another such ship (5 PCU left), and the ship stays stored, and it spawns once that other ship is gone.</summary>
        [Fact]
        public void RetrievalNeedsTheShipsPcuLeft()
        {
            BlockComponentTests.LoadGame();
            MyGameHost.LoadWorldXml(World.Replace("<SessionComponents>", "<Settings><TotalPCU>25</TotalPCU></Settings><SessionComponents>")
                .Replace("</SectorObjects>", Ship(3001, 200) + Ship(5001, 300) + "</SectorObjects>"));
            MySession.Static.Players.CreateNewPlayer(MySession.Static.Players.CreateNewIdentity("Engineer", 7), new MyPlayer.PlayerId(Sandbox.Game.Multiplayer.Sync.MyId));
            var block = MyEntities.GetEntityById(1002).Components.Get<MyGridsStorageEntityComponent>();
            MyGridStorageRequestResult? result = null;
            block.RetrievalRequestCallback = r => result = r;
            block.TryStoreGridClient(3001);
            MyGameHost.RunFrames(2);
            MyGridStorageItemInfo stored = List(block).Single();
            Assert.Equal(20, stored.PcuCount);

            block.TryRetrieveGrid(stored.Id, false);
            MyGameHost.RunFrames(1);
            Assert.Equal(MyGridStorageRequestResult.GRID_STORAGE_OPERATION_FAILED, result);
            Assert.False(MyEntities.EntityExists(3001));
            Assert.Equal(stored.Id, List(block).Single().Id);

            MyEntities.GetEntityById(5001).Close();
            block.TryRetrieveGrid(stored.Id, false);
            MyGameHost.RunFrames(1);
            Assert.True(MyEntities.EntityExists(3001));
            Assert.Empty(List(block));
        }

        [Fact]
        public void RetrievingAnUnknownIdIsRefusedAtOnce()
        {
            MyGridsStorageEntityComponent block = Load();
            MyGridStorageRequestResult? result = null;
            block.RetrievalRequestCallback = r => result = r;
            MySession.Static.GetComponent<MyGridsStorageSessionComponent>().RetrieveGrid(Guid.NewGuid(), block, 7, null, Sandbox.Game.Multiplayer.Sync.MyId);
            Assert.Equal(MyGridStorageRequestResult.ID_NOT_FOUND, result);
        }
    }
}
