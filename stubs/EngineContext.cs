// Stand-in for the outside framework's engine: it resolves services from the provider the host hands in.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace DH.Core.Infrastructure
{
    public class EngineContext
    {
        public static EngineContext Current { get; } = new EngineContext();

        public IServiceProvider ServiceProvider { get; set; }

        public T Resolve<T>() => ServiceProvider.GetRequiredService<T>();
    }
}
