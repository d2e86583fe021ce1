// Engine stand-in: the platform layer; offline its HTTP client sends nothing and gets no answer.
using VRage.Http;

namespace VRage
{
    public static partial class MyVRage
    {
        public static MyVRagePlatform Platform { get; } = new MyVRagePlatform();
    }

    public partial class MyVRagePlatform
    {
        public MyVRageHttp Http { get; } = new MyVRageHttp();
    }

    public partial class MyVRageHttp
    {
        public bool SendRequest(string url, string[] headers, HttpMethod method, out string content, bool ignoreCertificate)
        {
            content = null;
            return false;
        }
    }
}
