/*
 * Editor subclass that adds no members; its constructor is empty.
 */
using Xamarin.Forms;

namespace BraraVo.Controls
{
	public class NoBorderEditor : Editor
	{
		public NoBorderEditor()
		{
		}
	}
}
