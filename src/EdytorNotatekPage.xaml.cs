using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EdytorNotatekPage : ContentPage
    {
        public EdytorNotatekPage(int id, string tytul, string tresc)
        {
            InitializeComponent();
        }
    }
}
