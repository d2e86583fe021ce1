// Engine stand-in: a model the generated views bind to; plain properties.
namespace Sandbox.Game.Screens.Models.ServicesTerminal
{
    public partial class MyServiceGridModel
    {
    }
}
