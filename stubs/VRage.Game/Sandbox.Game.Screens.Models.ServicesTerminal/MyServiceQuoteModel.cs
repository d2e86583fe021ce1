// Engine stand-in: a model the generated views bind to; plain properties.
namespace Sandbox.Game.Screens.Models.ServicesTerminal
{
    public partial class MyServiceQuoteModel
    {
        public int DamagedBlocks { get; set; }
        public string GridName { get; set; }
        public string GridSize { get; set; }
        public string InventoryEmpty { get; set; }
        public string ReputationBonus { get; set; }
        public int TotalBlocks { get; set; }
        public string TotalCost { get; set; }
    }
}
