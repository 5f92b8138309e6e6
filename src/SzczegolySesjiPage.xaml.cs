using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SzczegolySesjiPage : ContentPage
    {
        public SzczegolySesjiPage(string nazwaSesji)
        {
            InitializeComponent();
        }
    }
}
