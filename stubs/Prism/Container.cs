// Stand-in for Prism's container interfaces (Prism.Ioc) and its DryIoc container: the work is
// handed to Microsoft.Extensions.DependencyInjection.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        void Register<T>();
        void RegisterSingleton<T>();
    }

    public interface IContainerProvider
    {
        T Resolve<T>();
        object Resolve(Type type);
    }

    /// <summary>
    /// Registered types come from the service provider; any other class is built by constructor
    /// injection. IContainerProvider resolves to the container itself.
    /// </summary>
    internal class ServiceContainer : IContainerRegistry, IContainerProvider
    {
        private readonly ServiceCollection _services = new ServiceCollection();
        private IServiceProvider _provider;

        public ServiceContainer()
        {
            _services.AddSingleton<IContainerProvider>(this);
        }

        public void Register<T>() => _services.AddTransient(typeof(T));

        public void RegisterSingleton<T>() => _services.AddSingleton(typeof(T));

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            _provider ??= _services.BuildServiceProvider();
            return _provider.GetService(type) ?? ActivatorUtilities.CreateInstance(_provider, type);
        }
    }
}
