/*
 * Shows the settings bound to the UstawieniaViewModel from DependencyService, whose Get gives one
 * shared instance by default; Back returns to a new start page and keeps the app open.
 */
using BraraVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UstawieniaPage : ContentPage
    {
        public UstawieniaPage()
        {
            InitializeComponent();
            BindingContext = DependencyService.Get<UstawieniaViewModel>();
        }

        protected override bool OnBackButtonPressed()
        {
            App.MDPage.Detail = new StronaGlownaPage();
            App.MDPage.IsPresented = false;
            return true;
        }
    }
}
