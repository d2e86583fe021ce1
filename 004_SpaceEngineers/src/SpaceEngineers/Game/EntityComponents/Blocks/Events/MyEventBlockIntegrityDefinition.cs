/*
 * Definition built from its object builder; the block integrity event component copies its
 * UniqueSelectionId in Init.
 */
using VRage.Game.Definitions;
using VRage.Game;
using Sandbox.Common.ObjectBuilders.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
  [MyDefinitionType(typeof (MyObjectBuilder_EventBlockIntegrityDefinition), (System.Type) null)]
  public class MyEventBlockIntegrityDefinition : MyComponentDefinitionBase
  {
    public long UniqueSelectionId;

    protected override void Init(MyObjectBuilder_DefinitionBase builder)
    {
      base.Init(builder);
      // A direct cast: a builder of another type throws here and does not fall through with a
      // default id.
      MyObjectBuilder_EventBlockIntegrityDefinition integrityDefinition = (MyObjectBuilder_EventBlockIntegrityDefinition) builder;
      this.UniqueSelectionId = integrityDefinition.UniqueSelectionId;
    }
  }
}
