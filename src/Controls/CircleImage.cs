/*
 * An Image with three bindable properties: BorderThickness (default 0), BorderColor (default
 * white) and FillColor (default transparent). Each is wrapped by a CLR property that calls
 * SetValue and GetValue, so it can be set from XAML or through a binding and reports changes like
 * any BindableProperty.
 */
using Xamarin.Forms;

namespace BraraVo.Controls
{
	public class CircleImage : Image
	{
		public static readonly BindableProperty BorderThicknessProperty =
			BindableProperty.Create(nameof(BorderThickness), typeof(int), typeof(CircleImage), 0);

		public static readonly BindableProperty BorderColorProperty =
			BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(CircleImage), 
			                        Color.White);

		public static readonly BindableProperty FillColorProperty =
			BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(CircleImage), 
			                        Color.Transparent);

		public int BorderThickness
		{
			set
			{
				SetValue(BorderThicknessProperty, value);
			}
			get
			{
				return (int)GetValue(BorderThicknessProperty);
			}
		}

		public Color BorderColor
		{
			set
			{
				SetValue(BorderColorProperty, value);
			}
			get
			{
				return (Color)GetValue(BorderColorProperty);
			}
		}

		public Color FillColor
		{
			set
			{
				SetValue(FillColorProperty, value);
			}
			get
			{
				return (Color)GetValue(FillColorProperty);
			}
		}
	}
}
