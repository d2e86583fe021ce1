// Engine stand-in: a line that the engine also asserts on in debug builds; here it is only written.
namespace VRage.Utils
{
    public partial class MyLog
    {
        public void WriteToLogAndAssert(string message) => WriteLine(message);
    }
}
