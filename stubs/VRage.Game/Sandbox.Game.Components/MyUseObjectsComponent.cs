// Engine stand-in: the use objects of an entity's model detectors, by detector (a world or a test adds them).
using System.Collections.Generic;
using VRage.Game.Entity.UseObject;
using VRageMath;

namespace Sandbox.Game.Components
{
    public partial class MyUseObjectsComponent
    {
        public Dictionary<uint, DetectorData> DetectorInteractiveObjects { get; } = new Dictionary<uint, DetectorData>();

        public partial struct DetectorData
        {
            public MyUseObjectBase UseObject;

            public Matrix Matrix;

            public string DetectorName;

            public DetectorData(MyUseObjectBase useObject, Matrix matrix, string detectorName)
            {
                UseObject = useObject;
                Matrix = matrix;
                DetectorName = detectorName;
            }
        }
    }
}
