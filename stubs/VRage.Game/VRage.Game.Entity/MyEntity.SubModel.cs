// Engine stand-in: an entity made from a model file under a parent, and whether it is saved with the world.
using System.Text;
using VRage.Game.Models;

namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public bool Save { get; set; } = true;

        public MyModel Model => Render?.GetModel();

        public void Init(StringBuilder displayName, string model, MyEntity parentObject, float? scale)
        {
            InitComponents();
            DisplayName = displayName?.ToString();
            Parent = parentObject;
            PositionComp.Scale = scale;
        }
    }
}
