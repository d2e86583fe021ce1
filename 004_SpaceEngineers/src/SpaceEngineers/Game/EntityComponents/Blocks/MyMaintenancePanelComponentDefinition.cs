/*
 * Holds the tuning values for a maintenance panel component, read from its object builder when the
 * definition loads and written back by GetObjectBuilder. Init copies each builder field over the
 * defaults declared here, and GetObjectBuilder copies the same fields onto the builder made by the
 * base class, so a field added to one method needs adding to the other to survive a round trip.
 * The one derived value is the use-object open direction, which takes the main open direction when
 * the builder holds -1.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRageMath;
using VRageRender;
namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyDefinitionType(typeof(MyObjectBuilder_MaintenancePanelComponentDefinition))]
	public class MyMaintenancePanelComponentDefinition : MyComponentDefinitionBase
	{
		/// <summary>
		/// These defaults last only when Init gets a builder of another type, since a matching
		/// builder overwrites every field below.
		/// </summary>
		public int OpenDirection = 2;
		public int UseobjectOpenDirection = 2;
		public bool IsRotation = false;
		public float SpinUpSpeed = 0.5f;
		public float MinPosition = 0f;
		public float MaxPosition = 1f;
		public Vector3 HingePosition = Vector3.Zero;
		public Vector3 UseobjectHingePosition = Vector3.Zero;
		public string SubpartName = string.Empty;
		public string DetectorName = string.Empty;
		public bool DefaultOpeningDirectionRevert = false;
		public bool RemoveExistingComponentOnNewInsert = true;
		public float OpenSpeed = 1f;
		public float CloseSpeed = 1f;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);

			// The as-cast yields null for any other builder type, so the base data still loads but
			// these fields keep their defaults.
			MyObjectBuilder_MaintenancePanelComponentDefinition myObjectBuilder_MaintenancePanelComponentDefinition = builder as MyObjectBuilder_MaintenancePanelComponentDefinition;
			if (myObjectBuilder_MaintenancePanelComponentDefinition != null)
			{
				IsRotation = myObjectBuilder_MaintenancePanelComponentDefinition.IsRotation;
				OpenDirection = myObjectBuilder_MaintenancePanelComponentDefinition.OpenDirection;
				SpinUpSpeed = myObjectBuilder_MaintenancePanelComponentDefinition.SpinUpSpeed;
				MinPosition = myObjectBuilder_MaintenancePanelComponentDefinition.MinPosition;
				MaxPosition = myObjectBuilder_MaintenancePanelComponentDefinition.MaxPosition;
				HingePosition = myObjectBuilder_MaintenancePanelComponentDefinition.HingePosition;
				SubpartName = myObjectBuilder_MaintenancePanelComponentDefinition.SubpartName;
				DetectorName = myObjectBuilder_MaintenancePanelComponentDefinition.DetectorName;
				DefaultOpeningDirectionRevert = myObjectBuilder_MaintenancePanelComponentDefinition.DefaultOpeningDirectionRevert;
				RemoveExistingComponentOnNewInsert = myObjectBuilder_MaintenancePanelComponentDefinition.RemoveExistingComponentOnNewInsert;
				OpenSpeed = myObjectBuilder_MaintenancePanelComponentDefinition.OpenSpeed;
				CloseSpeed = myObjectBuilder_MaintenancePanelComponentDefinition.CloseSpeed;
				UseobjectHingePosition = myObjectBuilder_MaintenancePanelComponentDefinition.UseobjectHingePosition;
				// -1 makes the use-object direction copy the main one: builder OpenDirection 3
				// with UseobjectOpenDirection -1 stores 3, while UseobjectOpenDirection 1 stores
				// 1.
				if (myObjectBuilder_MaintenancePanelComponentDefinition.UseobjectOpenDirection == -1)
				{
					UseobjectOpenDirection = myObjectBuilder_MaintenancePanelComponentDefinition.OpenDirection;
				}
				else
				{
					UseobjectOpenDirection = myObjectBuilder_MaintenancePanelComponentDefinition.UseobjectOpenDirection;
				}
			}
		}

		public override MyObjectBuilder_DefinitionBase GetObjectBuilder()
		{
			// The direct cast throws InvalidCastException if the base class returns a builder of
			// another type.
			MyObjectBuilder_MaintenancePanelComponentDefinition myObjectBuilder_MaintenancePanelComponentDefinition = (MyObjectBuilder_MaintenancePanelComponentDefinition)base.GetObjectBuilder();
			myObjectBuilder_MaintenancePanelComponentDefinition.IsRotation = IsRotation;
			myObjectBuilder_MaintenancePanelComponentDefinition.OpenDirection = OpenDirection;
			myObjectBuilder_MaintenancePanelComponentDefinition.SpinUpSpeed = SpinUpSpeed;
			myObjectBuilder_MaintenancePanelComponentDefinition.MinPosition = MinPosition;
			myObjectBuilder_MaintenancePanelComponentDefinition.MaxPosition = MaxPosition;
			myObjectBuilder_MaintenancePanelComponentDefinition.HingePosition = HingePosition;
			myObjectBuilder_MaintenancePanelComponentDefinition.SubpartName = SubpartName;
			myObjectBuilder_MaintenancePanelComponentDefinition.DetectorName = DetectorName;
			myObjectBuilder_MaintenancePanelComponentDefinition.DefaultOpeningDirectionRevert = DefaultOpeningDirectionRevert;
			myObjectBuilder_MaintenancePanelComponentDefinition.RemoveExistingComponentOnNewInsert = RemoveExistingComponentOnNewInsert;
			myObjectBuilder_MaintenancePanelComponentDefinition.OpenSpeed = OpenSpeed;
			myObjectBuilder_MaintenancePanelComponentDefinition.CloseSpeed = CloseSpeed;
			myObjectBuilder_MaintenancePanelComponentDefinition.UseobjectHingePosition = UseobjectHingePosition;
			// The resolved value is written, so a -1 read by Init comes back out as a copy of
			// OpenDirection rather than -1.
			myObjectBuilder_MaintenancePanelComponentDefinition.UseobjectOpenDirection = UseobjectOpenDirection;
			return myObjectBuilder_MaintenancePanelComponentDefinition;
		}
	}
}
