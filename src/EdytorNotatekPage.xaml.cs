using BraraVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EdytorNotatekPage : ContentPage
    {
        /// <summary>
        /// Pushed on the notes' NavigationPage; id -1 is a new note. Back pops to the list.
        /// </summary>
        public EdytorNotatekPage(int id, string tytul, string tresc)
        {
            InitializeComponent();
            var vm = DependencyService.Get<EdytorNotatekViewModel>();
            vm.ID = id;
            vm.Tytul = tytul;
            vm.Tresc = tresc;
            vm.DokonanoZmian = false;
            vm.OdswiezWidok();
            BindingContext = vm;
            // Attached after binding, so only the user's typing counts as a change.
            edTresc.TextChanged += (s, e) => vm.ZmienionoTresc();
        }
    }
}
