// Engine stand-in: a model: its dummies (points and frames the model marks by name), which a world or a test sets.
using System.Collections.Generic;

namespace VRage.Game.Models
{
    public partial class MyModel
    {
        public Dictionary<string, MyModelDummy> Dummies { get; } = new Dictionary<string, MyModelDummy>();
    }
}
