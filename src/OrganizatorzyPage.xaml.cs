/*
 * Shows institutions from the local database grouped by category, each category as a titled header
 * above a three-column grid of logo frames decoded from base64. The constructor adds the sections
 * to the layout sl in a fixed order, and a size-change handler then gives every logo frame a
 * height derived from sl's width. Pressing back puts the main page into the master-detail page's
 * detail instead of leaving.
 */
using System;
using System.IO;
using System.Linq;
using BraraVo.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrganizatorzyPage : ContentPage
    {
        public OrganizatorzyPage()
        {
            InitializeComponent();

            // Frames are built before sl has a real width, so their heights are set here each time
            // sl is resized rather than when they are created.
            sl.SizeChanged += (sender, e) =>
            {
                AdjustFrameHeight();
            };

            // Sections appear in the order of these calls; a category with no rows adds nothing.
            WyswietlKategorie("organizator", "Organizator", "iko_user_gray");
            WyswietlKategorie("wspolorganizator", "Współorganizatorzy", "iko_group_gray");
            WyswietlKategorie("partner_toptrends", "Partner konkursu TopTrends", "iko_cup_gray");
            WyswietlKategorie("warsztaty", "Współorganizatorzy warsztatów\n\rBraraVo-StartUP!", "iko_tools_gray");
            WyswietlKategorie("patron_honorowy", "Patronat honorowy", "iko_university_gray");
            WyswietlKategorie("patron_medialny", "Patronat medialny", "iko_camera_gray");
            WyswietlKategorie("partner", "Partnerzy", "iko_group_gray");
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the default back navigation does not
            // run; the detail is swapped and the menu closed instead.
            App.MDPage.Detail = new StronaGlownaPage();
            App.MDPage.IsPresented = false;
            return true;
        }

        private void WyswietlKategorie(string typ, string tytul, string ikona)
        {
            var lokalnaDb = new LokalnaDb();
            var instytucje = lokalnaDb.PobierzInstytucje(typ);

            // An empty category produces no header and no grid.
            if (instytucje.Count > 0)
            {
                var images = new System.Collections.Generic.List<string>();
                foreach (var instytucja in instytucje)
                {
                    images.Add(instytucja.Logo);
                }
                AddGrid(tytul, ikona, images.ToArray());
            }
        }

        private void AdjustFrameHeight()
        {
            // The 130 covers the grid's 60 of horizontal padding and 40 of column spacing, plus 30
            // more; for example, a width of 430 gives frames 100 high.
            var frameSize = (sl.Width - 130) / 3;
            foreach (var child in sl.Children)
            {
                // Exact type checks walk only sl, then section StackLayouts, then Grids, then
                // Frames, which is the nesting AddGrid builds.
                if (child.GetType() == typeof(StackLayout))
                {
                    foreach (var stackchild in ((StackLayout)child).Children)
                    {
                        if (stackchild.GetType() == typeof(Grid))
                        {
                            foreach (var gridchild in ((Grid)stackchild).Children)
                            {
                                if (gridchild.GetType() == typeof(Frame))
                                {
                                    gridchild.HeightRequest = frameSize;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void AddGrid(string title, string icon, string[] imagesBase64)
        {
            var grid = new Grid
            {
                Padding = new Thickness(30, 20, 30, 20),
                ColumnSpacing = 20,
                RowSpacing = 20,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Fill,
                ColumnDefinitions =
                        {
                            new ColumnDefinition{ Width = GridLength.Star},
                            new ColumnDefinition{ Width = GridLength.Star},
                            new ColumnDefinition{ Width = GridLength.Star},
                        }
            };
            var row = 0;
            var col = 0;
            foreach (var imageBase64 in imagesBase64)
            {
                // Decoding sits inside the lambda, so it runs when the image opens the stream, not
                // while the grid is built.
                var imageSource = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(imageBase64)));
                grid.Children.Add
                (
                    new Frame
                    {
                        VerticalOptions = LayoutOptions.Start,
                        Padding = 5,
                        Content = new Image { Source = imageSource }
                    },
                    col,
                    row
                );
                // Logos fill left to right and wrap after the third column; seven logos land in
                // rows 0, 0, 0, 1, 1, 1 and 2.
                col++;
                if (col > 2)
                {
                    col = 0;
                    row++;
                }
            }

            // The colour is in ARGB form, so the leading 20 gives a mostly transparent gray band.
            var titleSl = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 30, 0, 0), Padding = new Thickness(5), BackgroundColor = Color.FromHex("#20aaaaaa") };
            var imglabel = new StackLayout { Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.StartAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand };
            imglabel.Children.Add(new Image { Source = icon, Scale = 0.75 });
            imglabel.Children.Add(new Label { Text = title, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center });
            titleSl.Children.Add(imglabel);
            var stack = new StackLayout();
            stack.Children.Add(titleSl);
            stack.Children.Add(grid);
            // Each section is a StackLayout holding the header and then the grid, which is the
            // shape AdjustFrameHeight looks for.
            sl.Children.Add(stack);
        }

        void OnTap(View arg1, object arg2)
        {

        }
    }
}
