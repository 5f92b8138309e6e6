/*
 * Turns a menu selection into a page swap: the GoToPage command receives a page-name string, and
 * OnGoToPage maps it to a freshly created page, wraps it through App.TempNavPage and assigns it to
 * App.MDPage.Detail, then closes the flyout by setting IsPresented to false. Names that match no
 * case show StronaGlownaPage instead. Any exception raised while building or assigning a page is
 * caught and written to the console, so a failing page leaves the previous Detail in place.
 */
using System.Windows.Input;
using Xamarin.Forms;
using XamarinUniversity.Interfaces;
using XamarinUniversity.Services;
using XamarinUniversity.Infrastructure;
using System.Threading.Tasks;
using BraraVo.Enums;
using BraraVo.Domain;

namespace BraraVo.ViewModels
{
    class MenuViewModel : SimpleViewModel
    {
        private readonly IDependencyService _serviceLocator;

        public ICommand Komunikat { get; private set; }
        public ICommand GoToPage { get; private set; }

        public MenuViewModel(IDependencyService serviceLocator)
        {            
            _serviceLocator = serviceLocator;


            // The command parameter is cast to string here, outside the try block in OnGoToPage; a
            // null parameter survives the cast and ends in the default case.
            GoToPage = new Command(async pageName => await OnGoToPage((string)pageName));
        }

        public MenuViewModel()
            : this(new DependencyServiceWrapper())
        {
        }

        private async Task OnGoToPage(string pageName)
        {
            System.Console.WriteLine(pageName);
            INavigationService navigationService = _serviceLocator.Get<INavigationService>();

            try
            {
                switch (pageName)
                {
                    // Every case builds a new page instance, so each selection starts that page
                    // afresh, even when it is the one already shown.
                    case "OKonferencjiPage": { App.MDPage.Detail = App.TempNavPage(new OKonferencjiPage()); App.MDPage.IsPresented = false; } break;
                    case "ProgramNaukowyPage": { App.MDPage.Detail = App.TempNavPage(new ProgramNaukowyPage()); App.MDPage.IsPresented = false; } break;
                    case "WarsztatyUsgPage": { App.MDPage.Detail = App.TempNavPage(new WarsztatyUsgPage()); App.MDPage.IsPresented = false; } break;
                    case "WykladowcyPage": { App.MDPage.Detail = App.TempNavPage(new WykladowcyPage()); App.MDPage.IsPresented = false; } break;
                    case "WystawcyPage": { App.MDPage.Detail = App.TempNavPage(new WystawcyPage()); App.MDPage.IsPresented = false; } break;
                    case "OrganizatorzyPage": { App.MDPage.Detail = App.TempNavPage(new OrganizatorzyPage()); App.MDPage.IsPresented = false; } break;
                    case "MapyPage": { App.MDPage.Detail = App.TempNavPage(new MapyPage()); App.MDPage.IsPresented = false; } break;
                    case "InfoPage": { App.MDPage.Detail = App.TempNavPage(new InfoPage()); App.MDPage.IsPresented = false; } break;
                    case "UstawieniaPage": { App.MDPage.Detail = App.TempNavPage(new UstawieniaPage()); App.MDPage.IsPresented = false; } break;
                    // The key NotatkiPage opens NotatnikPage; key and class name differ, so a menu
                    // entry must send the key.
                    case "NotatkiPage": { App.MDPage.Detail = App.TempNavPage(new NotatnikPage()); App.MDPage.IsPresented = false; } break;
                    case "RejestracjaPage": { App.MDPage.Detail = App.TempNavPage(new RejestracjaPage()); App.MDPage.IsPresented = false; } break;
                    case "CertyfikatPage": { App.MDPage.Detail = App.TempNavPage(new CertyfikatPage()); App.MDPage.IsPresented = false; } break;
                    // Unlike the cases above, the main page is assigned as it is, without
                    // App.TempNavPage; null or any unlisted name lands here.
                    default: { App.MDPage.Detail = new StronaGlownaPage(); App.MDPage.IsPresented = false; }break;
                }
            }
            catch (System.Exception e)
            {
                // If a page constructor throws, neither Detail nor IsPresented changes, so the
                // flyout stays open over the old page.
                System.Console.WriteLine("Błąd podczas obsługi menu: " + e.Message);
            }

        }
    }
}
