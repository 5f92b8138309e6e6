/*
 * Checks that BindableStackLayout's Children always mirror whichever collection is currently
 * assigned to Items.
 */
using System.Collections.ObjectModel;
using BraraVo.Controls;
using Xamarin.Forms;
using Xunit;

namespace BraraVo.Tests
{
    public class ProgramTests : TestAplikacji
    {
        [Fact]
        public void UkladProgramuPokazujeKolekcjeKtoraGoZastapilaAPoNullJestPusty()
        {
            var uklad = new BindableStackLayout();
            var pierwsza = new ObservableCollection<View> { new Label() };
            uklad.Items = pierwsza;
            Assert.Equal(pierwsza, uklad.Children);
            var druga = new ObservableCollection<View> { new Label(), new Label() };
            uklad.Items = druga;
            // This add to the replaced collection must not reach Children, so the layout stops
            // following the old collection once a new one is set.
            pierwsza.Add(new Label());
            Assert.Equal(druga, uklad.Children);
            // Null clears the children instead of keeping the last ones.
            uklad.Items = null;
            Assert.Empty(uklad.Children);
        }
    }
}
