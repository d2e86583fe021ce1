/*
 * Definition built from its object builder; it carries the UniqueSelectionId that the block
 * added/removed event component copies in its own Init.
 */
using VRage.Game.Definitions;
using VRage.Game;
using Sandbox.Common.ObjectBuilders.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
  [MyDefinitionType(typeof (MyObjectBuilder_EventBlockAddedRemovedDefinition), (System.Type) null)]
  public class MyEventBlockAddedRemovedDefinition : MyComponentDefinitionBase
  {
    public long UniqueSelectionId;

    protected override void Init(MyObjectBuilder_DefinitionBase builder)
    {
      base.Init(builder);
      // This is a direct cast, so a builder of any other type throws InvalidCastException instead
      // of leaving the id unset.
      MyObjectBuilder_EventBlockAddedRemovedDefinition addedRemovedDefinition = (MyObjectBuilder_EventBlockAddedRemovedDefinition) builder;
      this.UniqueSelectionId = addedRemovedDefinition.UniqueSelectionId;
    }
  }
}
