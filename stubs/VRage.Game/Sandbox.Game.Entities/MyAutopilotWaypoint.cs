// Engine stand-in: an autopilot waypoint: where (a world matrix, or an offset from a related entity), its name, its
// toolbar actions and how it is approached; it saves to and loads from its builder.
using System.Linq;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Screens.Helpers;
using Sandbox.ModAPI.Ingame;
using VRage;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyAutopilotWaypoint : IMyAutopilotWaypoint
    {
        public MatrixD Matrix { get; set; } = MatrixD.Identity;
        /// <summary>Where the waypoint is: by an offset from its related entity while that exists, else by its matrix.</summary>
        public Vector3D Coords => RelatedEntityId != 0 && MyEntities.TryGetEntityById(RelatedEntityId, out VRage.Game.Entity.MyEntity related)
            ? related.PositionComp.GetPosition() + RelatedEntityWorldOffset : Matrix.Translation;
        public string Name { get; set; }
        public MyToolbarItem[] Actions { get; set; }
        public bool ForceRotation { get; set; }
        public long RelatedEntityId { get; set; }
        public MatrixD RelativeMatrix { get; set; } = MatrixD.Identity;
        public Vector3D RelatedEntityWorldOffset { get; set; }
        public Vector3D RelatedEntityWorldOffsetOriginal { get; set; }
        public float StoppingTimeMultiplier { get; set; } = 1f;
        public float DistancePrecisionMultiplier { get; set; } = 1f;
        public bool SerializeForCopy { get; set; }
        public bool IsCorrectRotationNeeded { get; set; }
        public bool AdaptiveRotationSpeed { get; set; }
        public MatrixD RelatedMatrixCurrent => MatrixD.CreateTranslation(Coords);
        public Vector3D RelatedCoordsOriginal => RelatedEntityWorldOffsetOriginal;

        public MyAutopilotWaypoint(Vector3D coords, string name, object actions = null, object indexes = null, bool draw = false)
            : this(MatrixD.CreateTranslation(coords), name) { }

        public MyAutopilotWaypoint(MatrixD matrix, string name, object actions = null, object indexes = null, bool draw = false)
        {
            Matrix = matrix;
            Name = name;
        }

        public MyAutopilotWaypoint(Vector3D coords, MyPositionAndOrientation relativeMatrix, long relatedEntityId, MyPositionAndOrientation relatedEntityMatrix, Vector3D relatedEntityWorldOffset)
            : this(coords, "")
        {
            RelativeMatrix = relativeMatrix.GetMatrix();
            RelatedEntityId = relatedEntityId;
            RelatedEntityWorldOffset = RelatedEntityWorldOffsetOriginal = relatedEntityWorldOffset;
        }

        public MyAutopilotWaypoint(MyObjectBuilder_AutopilotWaypoint builder)
            : this(builder.Matrix.GetMatrix(), builder.Name)
        {
            MatrixD matrix = Matrix;
            matrix.Translation = builder.Coords;
            Matrix = matrix;
            ForceRotation = builder.ForceRotation;
            RelatedEntityId = builder.RelatedEntityId;
            RelatedEntityWorldOffset = RelatedEntityWorldOffsetOriginal = builder.RelatedEntityWorldOffset;
            StoppingTimeMultiplier = builder.StoppingTimeMultiplier;
            DistancePrecisionMultiplier = builder.DistancePrecisionMultiplier;
            SerializeForCopy = builder.SerializeForCopy;
            IsCorrectRotationNeeded = builder.IsCorrectRotationNeeded;
        }

        public static bool AreEqualByResultCoordinates(MyAutopilotWaypoint a, MyAutopilotWaypoint b) => a?.Coords == b?.Coords;

        public void InitToolbar() => Actions ??= new MyToolbarItem[9];

        public MyObjectBuilder_AutopilotWaypoint GetObjectBuilder() => new MyObjectBuilder_AutopilotWaypoint
        {
            Coords = Coords, Name = Name, Matrix = new MyPositionAndOrientation(Matrix), ForceRotation = ForceRotation,
            RelatedEntityId = RelatedEntityId, RelatedEntityWorldOffset = RelatedEntityWorldOffset, StoppingTimeMultiplier = StoppingTimeMultiplier,
            DistancePrecisionMultiplier = DistancePrecisionMultiplier, SerializeForCopy = SerializeForCopy, IsCorrectRotationNeeded = IsCorrectRotationNeeded,
        };
    }
}
