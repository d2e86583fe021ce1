// Engine stand-in: a model the generated views bind to; plain properties.
using EmptyKeys.UserInterface.Media;
using EmptyKeys.UserInterface.Media.Imaging;
using System.Collections.ObjectModel;

namespace Sandbox.Game.Screens.Models
{
    public partial class MyContractModel
    {
        public ObservableCollection<MyContractConditionModel> Conditions { get; set; }
        public BitmapImage CurrencyIcon { get; set; }
        public BitmapImage FactionIcon { get; set; }
        public ColorW FactionIconBackgroundColor { get; set; }
        public ColorW FactionIconColor { get; set; }
        public BitmapImage Header { get; set; }
        public BitmapImage Icon { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsFactionIconVisible { get; set; }
        public int RewardReputation { get; set; }
        public bool ShowCollateral { get; set; }
    }
}
