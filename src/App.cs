using BraraVo.Domain;
using BraraVo.ViewModels;
using Xamarin.Forms;

namespace BraraVo
{
    /// <summary>
    /// The application that the platform loads. MDPage is the side menu over the current detail page.
    /// </summary>
    public class App : Application
    {
        public static MasterDetailPage MDPage;
        public static string nazwaSesji;
        /// <summary>
        /// The REST server as host:port, without a scheme (Synchronizer prepends it).
        /// </summary>
        public static string AdresSerweraSynchronizacji = "127.0.0.1:8080";

        public App()
        {
            DependencyService.Register<MenuViewModel>();
            DependencyService.Register<StronaGlownaViewModel>();
            DependencyService.Register<ProgramNaukowyViewModel>();
            DependencyService.Register<WystawcyViewModel>();
            DependencyService.Register<UstawieniaViewModel>();
            DependencyService.Register<NotatnikViewModel>();
            DependencyService.Register<EdytorNotatekViewModel>();

            MDPage = new MenuPage();
            MainPage = MDPage;
        }

        /// <summary>
        /// Brings the data on start, as the settings page's Synchronizuj does.
        /// </summary>
        protected override void OnStart()
        {
            Synchronizer synchronizer = new Synchronizer(AdresSerweraSynchronizacji);
            synchronizer.Synchronizuj();
        }

        public static NavigationPage TempNavPage(Page page)
        {
            return new NavigationPage(page);
        }
    }
}
