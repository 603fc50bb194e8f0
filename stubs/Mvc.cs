// Stand-ins for the outside framework's API controller base, routes and versions.
using Microsoft.AspNetCore.Mvc;
using Pek.Swagger;

namespace DH.Web.Framework
{
    public abstract class ApiControllerBaseX : ControllerBase
    {
    }
}

namespace Pek.Swagger
{
    public enum ApiVersions
    {
        V1
    }
}

namespace Pek.MVC
{
    /// <summary>
    /// Puts a controller under api/{version}/[controller], the version in lower case.
    /// </summary>
    public class CustomRouteAttribute : RouteAttribute
    {
        public CustomRouteAttribute(ApiVersions version)
            : base($"api/{version.ToString().ToLowerInvariant()}/[controller]")
        {
        }
    }
}
