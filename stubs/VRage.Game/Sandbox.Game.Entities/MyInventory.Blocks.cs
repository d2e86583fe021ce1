// Engine stand-in: fills an inventory with the items of a container type.
using Sandbox.Definitions;
using VRage;
using VRage.Game;
using VRage.ObjectBuilders.Private;

namespace Sandbox.Game
{
    public partial class MyInventory
    {
        public void GenerateContent(MyContainerTypeDefinition containerDefinition)
        {
            foreach (MyObjectBuilder_ContainerTypeDefinition.ContainerTypeItem item in containerDefinition.Items)
                AddItems((MyFixedPoint)item.Amount, MyObjectBuilderSerializerKeen.CreateNewObject((MyDefinitionId)item.Id));
        }
    }
}
