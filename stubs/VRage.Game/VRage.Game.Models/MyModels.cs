// Engine stand-in: the loaded models, by file; offline no model file is loaded.
namespace VRage.Game.Models
{
    public static partial class MyModels
    {
        public static MyModel GetModelOnlyData(string modelAsset) => null;
    }
}
