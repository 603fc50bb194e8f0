/*
 * Hooks the assembly into the Pek/DH startup pipeline, but only the virtual-file-system hook does
 * anything: it registers the assembly's embedded resources, and every other hook has an empty
 * body.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Pek.Infrastructure;
using Pek.VirtualFileSystem;

namespace QUASAVEL.Api.Framework
{
    public class CubeStartup : IPekStartup, IDHStartup
    {
        public void Configure(IApplicationBuilder application)
        {
        }

        public void ConfigureServices(IServiceCollection services, IConfiguration configuration, IWebHostEnvironment webHostEnvironment)
        {
        }

        public void ConfigureVirtualFileSystem(DHVirtualFileSystemOptions options)
        {
            // Registers the files embedded in this assembly, rooted at the class's namespace, so
            // they can be read through the virtual file system.
            options.FileSets.AddEmbedded<CubeStartup>(typeof(CubeStartup).Namespace);
        }

        public void UseDHEndpoints(IEndpointRouteBuilder endpoints)
        {
        }

        public void ConfigureArea()
        {
        }

        public void ChangeMenu()
        {
        }

        public void Update()
        {
        }

        public void ConfigureMiddleware(IApplicationBuilder application)
        {
        }

        public void BeforeRouting(IApplicationBuilder application)
        {
        }

        public void AfterAuth(IApplicationBuilder application)
        {
        }

        public void ProcessData()
        {
        }

        /// <summary>
        /// Fixed ordering values exposed to the startup host, and no other member here depends on
        /// them.
        /// </summary>
        public int StartupOrder => 101;

        public int ConfigureOrder => 0;
    }
}
