/*
 * Code-behind for the main page: it loads the XAML, binds the page to a view model obtained from
 * DependencyService, and on registration swaps the master-detail detail pane to the registration
 * page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BraraVo.ViewModels;

namespace BraraVo
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class StronaGlownaPage : ContentPage
	{
        public StronaGlownaPage()
        {
            InitializeComponent();

            this.BindingContext = DependencyService.Get<StronaGlownaViewModel>();

            // Only on iOS does ShowMenuWrapper get a 20-unit top margin.
            if (Device.OS == TargetPlatform.iOS)
            {
                ShowMenuWrapper.Margin = new Thickness(0, 20, 0, 0);
            }
        }

        async void OnZalogujSie(object sender, EventArgs e)
        {

        }

        async void OnZarejestrujSie(object sender, EventArgs e)
        {
            App.MDPage.Detail = App.TempNavPage(new RejestracjaPage());
            // Closes the master pane so the newly set detail page is visible.
            App.MDPage.IsPresented = false;
        }

        void OnTap(View arg1, object arg2)
        {
        }

        async void Tutek()
        {
        }
	}
}
