// Engine stand-in: the HTTP request methods.
namespace VRage.Http
{
    public enum HttpMethod
    {
        GET,
        POST
    }
}
