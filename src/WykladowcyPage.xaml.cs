/*
 * Page whose back button swaps the app's master-detail Detail to a new home page and closes the
 * menu.
 */
using BraraVo;
using BraraVo.Domain;
using BraraVo.Domain.Entities;
using BraraVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WykladowcyPage : ContentPage
    {
        public WykladowcyPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true marks the back press as handled, so the platform skips its own back
        /// navigation.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            App.MDPage.Detail = new StronaGlownaPage();
            App.MDPage.IsPresented = false;
            return true;
        }

        private void OnTap(View arg1, object arg2)
        {
        }
    }
}
