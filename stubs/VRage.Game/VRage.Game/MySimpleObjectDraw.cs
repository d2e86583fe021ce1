// Engine stand-in: debug drawing of simple shapes; nothing is drawn offline.
using VRage.Utils;
using VRageMath;

namespace VRage.Game
{
    public enum MySimpleObjectRasterizer
    {
        Solid,
    }

    public static partial class MySimpleObjectDraw
    {
        public static void DrawAttachedTransparentBox(ref MatrixD worldMatrix, ref BoundingBoxD localbox, ref Color color, uint renderObjectID, ref MatrixD worldToLocal,
            MySimpleObjectRasterizer rasterization, int wireDivideRatio, float lineWidth = 1f, MyStringId? faceMaterial = null, MyStringId? lineMaterial = null, bool onlyFrontFaces = false) { }
    }
}
