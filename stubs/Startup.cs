// Stand-ins for the outside framework's startup interfaces and virtual file system.
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Pek.VirtualFileSystem;

namespace Pek.Infrastructure
{
    public interface IPekStartup
    {
        void ConfigureServices(IServiceCollection services, IConfiguration configuration, IWebHostEnvironment webHostEnvironment);

        void Configure(IApplicationBuilder application);
    }

    public interface IDHStartup
    {
        void ConfigureVirtualFileSystem(DHVirtualFileSystemOptions options);
    }
}

namespace Pek.VirtualFileSystem
{
    public class DHVirtualFileSystemOptions
    {
        public FileSetList FileSets { get; } = new FileSetList();
    }

    public class FileSetList : List<IFileProvider>
    {
        public void AddEmbedded<T>(string baseNamespace) => Add(new EmbeddedFileProvider(typeof(T).Assembly, baseNamespace));
    }
}
