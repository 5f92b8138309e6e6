using Android.App;
using Android.OS;

namespace BraraVo.Droid
{
	/// <summary>
	/// The launcher entry: starts MainActivity and finishes.
	/// </summary>
	[Activity(Label = "BraraVo App", Icon = "@drawable/icon", MainLauncher = true)]
	public class StartowaActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			StartActivity(typeof(MainActivity));
			Finish();
		}
	}
}
