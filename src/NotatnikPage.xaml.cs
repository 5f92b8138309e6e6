using BraraVo.Domain.Entities;
using BraraVo.ViewModels;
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
            BindingContext = DependencyService.Get<NotatnikViewModel>();
            // The list is read again each time the page appears, so a note saved or deleted in the
            // editor shows when the editor pops back.
            Appearing += (s, e) => ((NotatnikViewModel)BindingContext).PobierzNotatki();
        }

        void OnWybranoNotatke(object sender, ItemTappedEventArgs e)
        {
            ((NotatnikViewModel)BindingContext).Edytuj.Execute(((Notatka)e.Item).ID);
        }

        protected override bool OnBackButtonPressed()
        {
            App.MDPage.Detail = new StronaGlownaPage();
            App.MDPage.IsPresented = false;
            return true;
        }
    }
}
