// Engine stand-in: an id read back from its text (the builder type, "/", the subtype).
namespace VRage.Game
{
    public partial struct MyDefinitionId
    {
        public static MyDefinitionId Parse(string id)
        {
            int slash = id.IndexOf('/');
            return new MyDefinitionId(ParseType(id.Substring(0, slash)), id.Substring(slash + 1));
        }
    }
}
