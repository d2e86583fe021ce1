// Engine stand-in: an error line made from a format and its arguments.
namespace VRage.Utils
{
    public partial class MyLog
    {
        public void Error(string format, params object[] args) => Error(string.Format(format, args));
    }
}
