// Engine stand-in: a view model the generated views bind to; plain properties.
using Sandbox.Game.Screens.Models.ServicesTerminal;
using Sandbox.Game.Screens.ViewModels;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Sandbox.Game.Screens.ViewModels.ServicesTerminal
{
    public partial class MyRepairServiceViewModel : MyViewModelBase
    {
        public ICommand AcceptOffer { get; set; }
        public string AcceptOfferTooltip { get; set; }
        public MyServiceQuoteModel ActiveQuote { get; set; }
        public int AvailablePCU { get; set; }
        public string BackHelpText { get; set; }
        public string GenerateButtonTooltip { get; set; }
        public string GenerateQuoteHelpText { get; set; }
        public ICommand GenerateRepairQuote { get; set; }
        public ObservableCollection<MyServiceGridModel> Grids { get; set; }
        public bool IsAcceptOfferEnabled { get; set; }
        public bool IsActiveQuoteVisible { get; set; }
        public bool IsGenerateEnabled { get; set; }
        public bool IsPCUInfoVisible { get; set; }
        public bool IsRejectOfferEnabled { get; set; }
        public bool IsServiceAvailable { get; set; }
        public bool IsUnlimitedPCUVisible { get; set; }
        public int MaxPCU { get; set; }
        public string QuoteHelpText { get; set; }
        public ICommand RejectOffer { get; set; }
        public string RejectOfferTooltip { get; set; }
        public MyServiceGridModel SelectedGrid { get; set; }
    }
}
