// Engine stand-in: the players' bank accounts; a change that would take a balance below zero is refused.
using System.Collections.Generic;

namespace Sandbox.Game.GameSystems.BankingAndCurrency
{
    public partial class MyBankingSystem
    {
        public static MyBankingSystem Static { get; } = new MyBankingSystem();

        public Dictionary<long, MyAccountInfo> Accounts { get; } = new Dictionary<long, MyAccountInfo>();

        public bool TryGetAccountInfo(long ownerIdentifier, out MyAccountInfo account) => Accounts.TryGetValue(ownerIdentifier, out account);

        public static bool ChangeBalance(long identifierId, long amount)
        {
            if (!Static.TryGetAccountInfo(identifierId, out MyAccountInfo account) || account.Balance + amount < 0)
                return false;
            account.Balance += amount;
            Static.Accounts[identifierId] = account;
            return true;
        }
    }

    public partial struct MyAccountInfo
    {
        public long OwnerIdentifier;

        public long Balance;
    }
}
