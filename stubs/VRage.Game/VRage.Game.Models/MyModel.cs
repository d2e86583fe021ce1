// Engine stand-in: a model: its dummies (points and frames the model marks by name), which a world or a test sets, and its bounds, which a factor rescales.
using System.Collections.Generic;
using VRageMath;

namespace VRage.Game.Models
{
    public class MyModel
    {
        public Dictionary<string, MyModelDummy> Dummies { get; } = new Dictionary<string, MyModelDummy>();

        public BoundingBox BoundingBox { get; private set; }

        public void Rescale(float scaleFactor) => BoundingBox = new BoundingBox(BoundingBox.Min * scaleFactor, BoundingBox.Max * scaleFactor);
    }
}
