/*
 * Configures the Prism application. It registers three view and view-model pairs so that each
 * resolution creates a new instance, plus one shared UsbCan. It then resolves MainWindow from the
 * DryIoc container as the shell window.
 */
using BMS_Monitor_MELVITRA.ViewModels;
using BMS_Monitor_MELVITRA.Views;
using BMS_Monitor_MELVITRA;
using Prism.DryIoc;
using Prism.Ioc;
using System.Windows;
namespace 生产上位机
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : PrismApplication
    {

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.Register<Detail>();
            containerRegistry.Register<DetailViewModel>();

            containerRegistry.Register<Param_Set>();
            containerRegistry.Register<Param_SetViewModel>();

            containerRegistry.Register<Update>();
            containerRegistry.Register<UpdateViewModel>();
          

            // Registered as a singleton, so every consumer that resolves UsbCan gets the same
            // instance and shares its state.
            containerRegistry.RegisterSingleton<UsbCan>();
        }

        protected override Window CreateShell()
        {
            return Container.Resolve<MainWindow>();
        }

    }
}
