// Engine stand-in: a model the generated views bind to; plain properties.
namespace Sandbox.Game.Screens.Models
{
    public partial class MyContractModelCustom : MyContractModel
    {
    }
}
