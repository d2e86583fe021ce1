// Engine stand-in: the model an entity is drawn with.
using VRage.Game.Models;

namespace VRage.Game.Components
{
    public partial class MyRenderComponentBase
    {
        public MyModel Model { get; set; } = new MyModel();

        public MyModel GetModel() => Model;
    }
}
