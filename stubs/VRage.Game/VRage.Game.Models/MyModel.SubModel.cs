// Engine stand-in: a model's bounds, and its size changed by a factor.
using VRageMath;

namespace VRage.Game.Models
{
    public partial class MyModel
    {
        public BoundingBox BoundingBox { get; private set; }

        public void Rescale(float scaleFactor) => BoundingBox = new BoundingBox(BoundingBox.Min * scaleFactor, BoundingBox.Max * scaleFactor);
    }
}
