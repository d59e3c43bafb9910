// Stand-in for Prism's PrismApplication (Prism.DryIoc) and the XAML namespace
// http://prismlibrary.com/.
using System.Windows;
using System.Windows.Markup;
using Prism.Ioc;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.DryIoc")]
[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Mvvm")]

namespace Prism.DryIoc
{
    public abstract class PrismApplication : Application
    {
        public IContainerProvider Container { get; private set; }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract Window CreateShell();

        /// <summary>
        /// Builds the container, lets the application register its types, then shows the shell as
        /// the main window.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            ServiceContainer container = new ServiceContainer();
            RegisterTypes(container);
            Container = container;
            MainWindow = CreateShell();
            MainWindow.Show();
        }
    }
}
