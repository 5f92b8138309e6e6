/*
 * Lists the notifications kept in the local store, each as a bold blue title over its text. The
 * list is built once when the page is made, and Back puts a new start page in the detail and
 * closes the menu instead of leaving the app.
 */
using BraraVo.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoPage : ContentPage
    {
        public InfoPage()
        {
            InitializeComponent();
            // The stored notifications, each with its title and text.
            foreach (var powiadomienie in new LokalnaDb().PobierzPowiadomienia())
            {
                sl.Children.Add(new Label { Text = powiadomienie.Tytul, TextColor = Color.FromHex("#03A9F5"), FontAttributes = FontAttributes.Bold });
                // The bottom margin of 10 keeps one notification apart from the next.
                sl.Children.Add(new Label { Text = powiadomienie.Tresc, Margin = new Thickness(0, 0, 0, 10) });
            }
        }

        protected override bool OnBackButtonPressed()
        {
            App.MDPage.Detail = new StronaGlownaPage();
            App.MDPage.IsPresented = false;
            return true;
        }
    }
}
