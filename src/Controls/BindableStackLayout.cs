using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace BraraVo.Controls
{
	public class BindableStackLayout : StackLayout
	{
		/// <summary>
		/// Children follow Items through CollectionChanged. The handler is attached in
		/// propertyChanged whenever a new collection is assigned.
		/// </summary>
		public static readonly BindableProperty ItemsProperty =
			BindableProperty.Create(nameof(Items), typeof(ObservableCollection<View>), typeof(BindableStackLayout),
									null,
									defaultBindingMode: BindingMode.OneWay,
									propertyChanged: (b, o, n) =>
									{
										var collection = n as ObservableCollection<View>;

										// The handler captures b, so every change lands on the
										// layout that owns this property.
										collection.CollectionChanged += (coll, arg) =>
										{
											switch (arg.Action)
											{
												case NotifyCollectionChangedAction.Add:
													// New views are appended to the end of Children, in
													// the order the event lists them.
													foreach (View e in arg.NewItems)
													{
														(b as BindableStackLayout).Children.Add(e);
													}
													break;
												case NotifyCollectionChangedAction.Remove:
													foreach (View e in arg.OldItems)
													{
														(b as BindableStackLayout).Children.Remove(e);
													}
													break;
												case NotifyCollectionChangedAction.Replace:
												case NotifyCollectionChangedAction.Move:
													break;
												// Clear() on an ObservableCollection raises Reset,
												// which empties Children entirely.
												case NotifyCollectionChangedAction.Reset:
													(b as BindableStackLayout).Children.Clear();
													break;
												default:
													break;
											}
										};
									});

		public ObservableCollection<View> Items
		{
			set
			{
				SetValue(ItemsProperty, value);
			}
			get
			{
				return (ObservableCollection<View>)GetValue(ItemsProperty);
			}
		}
	}
}
