// Engine stand-in: the contract system (in every world): the active contracts and their owners.
using System.Collections.Generic;
using Sandbox.Game.Contracts;
using Sandbox.Game.World;
using VRage.Game.Components;
using VRage.Game.ObjectBuilders.Components.Contracts;

namespace Sandbox.Game.SessionComponents
{
    [MySessionComponentDescriptor(MyUpdateOrder.NoUpdate)]
    public partial class MySessionComponentContractSystem : MySessionComponentBase
    {
        public int ContractLimitPerPlayer = 20;

        public List<IMyContract> ActiveContracts { get; } = new List<IMyContract>();

        public int GetContractLimitPerPlayer() => ContractLimitPerPlayer;

        public bool AddAndActivateTriggeredContract(MyContract contract, long identityId)
        {
            MyIdentity identity = MySession.Static.Players.TryGetIdentity(identityId);
            if (identity == null)
                return false;
            contract.State = MyContractStateEnum.Active;
            contract.Owners.Add(identityId);
            identity.ActiveContracts.Add(contract.Id);
            ActiveContracts.Add(contract);
            return true;
        }
    }
}
