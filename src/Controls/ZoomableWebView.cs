/*
 * WebView subclass that adds no members; its constructor is empty.
 */
using Xamarin.Forms;

namespace BraraVo.Controls
{
	public class ZoomableWebView : WebView
	{
		public ZoomableWebView()
		{
		}
	}
}
