/*
 * Shows an image through inline HTML in a web view, and turns the back button into a switch of the
 * app's detail page to a new StronaGlownaPage.
 */
using Xamarin.Forms;
using System.Linq.Expressions;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using BraraVo.Controls;

namespace BraraVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MapyPage : ContentPage
	{
		public MapyPage ()
		{
			InitializeComponent ();
			// This must follow InitializeComponent, which creates wv from the XAML.
			wv.Source = new HtmlWebViewSource(){

				Html="<img src='plan.jpg' />"
			};

		}


		protected override bool OnBackButtonPressed ()
		{
			App.MDPage.Detail = new StronaGlownaPage ();
			App.MDPage.IsPresented = false;
			// Returning true marks the press as handled, so the default back navigation does not
			// run.
			return true;
		}



		protected override void OnDisappearing() 
		{
			base.OnDisappearing();

		}
	}
}
