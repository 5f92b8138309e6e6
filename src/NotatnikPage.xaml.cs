using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotatnikPage : ContentPage
    {
        public NotatnikPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            App.MDPage.Detail = new StronaGlownaPage();
            App.MDPage.IsPresented = false;
            return true;
        }
    }
}
