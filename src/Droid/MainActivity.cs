/*
 * Android activity that hosts the Xamarin.Forms App. It is locked to portrait, sets the tab and
 * toolbar layouts, initialises Forms and loads a new App.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using BraraVo.Droid;
using Xamarin.Forms.Platform.Android;

namespace BraraVo.Droid
{
	[Activity(Label = "BraraVo App", Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = false, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
	public class MainActivity : FormsAppCompatActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			TabLayoutResource = Resource.Layout.Tabbar;
			ToolbarResource = Resource.Layout.Toolbar;

			base.OnCreate(bundle);

			// Forms must be initialised before the App instance is constructed and loaded.
			Xamarin.Forms.Forms.Init(this, bundle);

			LoadApplication(new App());
		}
	}
}
