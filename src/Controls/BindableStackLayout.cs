/*
 * Mirrors an ObservableCollection<View> assigned to Items into the layout's Children. Each
 * assignment detaches the handler stored in obslugaZmian from the previous collection and refills
 * Children. It then subscribes a newly built handler, so later Add, Remove, Replace, Move and
 * Reset events edit Children in place.
 */
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace BraraVo.Controls
{
	public class BindableStackLayout : StackLayout
	{
		/// <summary>
		/// Children follow Items through CollectionChanged. Whenever a collection is assigned, the
		/// handler leaves the old one, Children are refilled from the new one and the handler is
		/// attached to it.
		/// </summary>
		public static readonly BindableProperty ItemsProperty =
			BindableProperty.Create(nameof(Items), typeof(ObservableCollection<View>), typeof(BindableStackLayout),
									null,
									defaultBindingMode: BindingMode.OneWay,
									propertyChanged: (b, o, n) =>
									{
										var collection = n as ObservableCollection<View>;
										// The field still holds the delegate added on the previous
										// assignment, so this removes exactly that one and the old
										// collection stops editing Children.
										if (o is ObservableCollection<View> poprzednia)
										{
											poprzednia.CollectionChanged -= (b as BindableStackLayout).obslugaZmian;
										}
										(b as BindableStackLayout).Children.Clear();
										// A null Items leaves Children empty, with no handler
										// attached to any collection.
										if (collection == null)
										{
											return;
										}
										foreach (View e in collection)
										{
											(b as BindableStackLayout).Children.Add(e);
										}

										(b as BindableStackLayout).obslugaZmian = (coll, arg) =>
										{
											switch (arg.Action)
											{
												case NotifyCollectionChangedAction.Add:
													// New views go into Children at their index in Items.
													foreach (View e in arg.NewItems)
													{
														(b as BindableStackLayout).Children.Insert(arg.NewStartingIndex + arg.NewItems.IndexOf(e), e);
													}
													break;
												case NotifyCollectionChangedAction.Remove:
													foreach (View e in arg.OldItems)
													{
														(b as BindableStackLayout).Children.Remove(e);
													}
													break;
												case NotifyCollectionChangedAction.Replace:
												// Both actions remove the old views and then insert
												// the new ones at NewStartingIndex; moving A from 0
												// to 2 in [A,B,C] removes A to give [B,C], then
												// inserts it at 2 to give [B,C,A].
												case NotifyCollectionChangedAction.Move:
													foreach (View e in arg.OldItems)
													{
														(b as BindableStackLayout).Children.Remove(e);
													}
													foreach (View e in arg.NewItems)
													{
														(b as BindableStackLayout).Children.Insert(arg.NewStartingIndex + arg.NewItems.IndexOf(e), e);
													}
													break;
												// Reset carries no item lists, so Children are
												// simply emptied to match.
												case NotifyCollectionChangedAction.Reset:
													(b as BindableStackLayout).Children.Clear();
													break;
												default:
													break;
											}
										};
										collection.CollectionChanged += (b as BindableStackLayout).obslugaZmian;
									});

		NotifyCollectionChangedEventHandler obslugaZmian;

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
