// Stands in for the framework's host web application: it loads the module and does the host's part, no more.
using DH.Core.Infrastructure;
using Microsoft.Extensions.FileProviders;
using NewLife.Caching;
using Pek.VirtualFileSystem;
using QUASAVEL.Api.Framework;

// Hosts CubeStartup: the startup registers its services and fills the virtual file options, the
// host adds an in-memory cache, the module's controllers and a "jwt" policy requiring an
// authenticated user, then serves the option's file sets as static files.
var builder = WebApplication.CreateBuilder(args);
var startup = new CubeStartup();
startup.ConfigureServices(builder.Services, builder.Configuration, builder.Environment);
var fileSystem = new DHVirtualFileSystemOptions();
startup.ConfigureVirtualFileSystem(fileSystem);
builder.Services.AddSingleton<ICache>(new MemoryCache());
builder.Services.AddControllers().AddApplicationPart(typeof(CubeStartup).Assembly);
builder.Services.AddAuthorization(options => options.AddPolicy("jwt", policy => policy.RequireAuthenticatedUser()));

var app = builder.Build();
// EngineContext resolves services from this provider, so it is set right after Build and before
// startup.Configure, so that any Resolve call made there finds a provider.
EngineContext.Current.ServiceProvider = app.Services;
startup.Configure(app);
app.UseStaticFiles(new StaticFileOptions { FileProvider = new CompositeFileProvider(fileSystem.FileSets) });
app.UseAuthorization();
app.MapControllers();
app.Run();
