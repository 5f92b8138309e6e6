/*
 * Builds a sponsor page from the local database. For each of four sponsor types, it loads that
 * type's institutions and, if there are any, appends a section to sl. Each section has a grey
 * title bar with an icon and caption, followed by a three-column grid of logos decoded from
 * base64. A SizeChanged handler on sl sets the height of every logo frame to one third of the
 * width left after subtracting 130. The back button returns to a new home page.
 */
using BraraVo.Domain;
using BraraVo.Domain.Entities;
using BraraVo.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WystawcyPage : ContentPage
    {
        public WystawcyPage()
        {
            InitializeComponent();
            BindingContext = DependencyService.Get<WystawcyViewModel>();
            // The handler reaches every section added below, because it walks sl's children each
            // time it runs rather than capturing them now.
            sl.SizeChanged += (sender, e) => { AdjustFrameHeight(); };
            // Sections are appended in call order, so these calls set the on-screen order from
            // strategic sponsors down to plain sponsors.
            WyswietlKategorie("sponsor_strategiczny", "Sponsorzy strategiczni", "iko_star_black");
            WyswietlKategorie("sponsor_zloty", "Złoty sponsor", "iko_star_gold");
            WyswietlKategorie("sponsor_srebrny", "Srebrny sponsor", "iko_star_silver");
            WyswietlKategorie("sponsor", "Sponsorzy", "iko_star_white");
        }

        protected override bool OnBackButtonPressed()
        {
            App.MDPage.Detail = new StronaGlownaPage();
            App.MDPage.IsPresented = false;
            return true;
        }

        private void WyswietlKategorie(string typ, string tytul, string ikona)
        {
            // A new LokalnaDb is created for each category, so the four calls each open their own
            // instance.
            LokalnaDb lokalnaDb = new LokalnaDb();
            List<Instytucja> instytucje = lokalnaDb.PobierzInstytucje(typ);
            // If the type has no institutions, no section is added, so no empty heading appears.
            if (instytucje.Count > 0)
            {
                List<string> images = new List<string>();
                foreach (Instytucja instytucja in instytucje)
                {                    
                    images.Add(instytucja.Logo);
                }                
                AddGrid(tytul, ikona, images.ToArray());                
            }
        }

        private void AdjustFrameHeight()
        {
            // The height comes from the current width. For example, a width of 430 gives (430 -
            // 130) / 3 = 100 for every frame.
            double frameHeight = (sl.Width - 130) / 3;
            foreach(var item in sl.Children)
            {
                // Type checks use exact equality, so only the sl → StackLayout → Grid → Frame
                // nesting that AddGrid builds is resized, and subclasses are skipped.
                if(item.GetType() == typeof(StackLayout))
                {
                    foreach (var stackchild in ((StackLayout)item).Children)
                    {                        
                        if (stackchild.GetType() == typeof(Grid))
                        {
                            foreach (var gridchild in ((Grid)stackchild).Children)
                            {
                                if (gridchild.GetType() == typeof(Frame))
                                {
                                    gridchild.HeightRequest = frameHeight;
                                }
                            }
                        }
                    }
                }               
            }
        }

        private void AddGrid(string title, string icon, string[] imagesBase64)
        {                    
            // The three equal star columns give each logo a third of the row.
            Grid grid = new Grid() { Padding = new Thickness(30, 20, 30, 20), ColumnSpacing = 20, RowSpacing = 20, VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Fill };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            int rowNum = 0;
            int colNum = 0;
            
            foreach (string imageBase64 in imagesBase64)
            {
                // The base64 string is decoded inside the stream factory, so each time the image
                // opens its source it gets a fresh MemoryStream.
                ImageSource source = ImageSource.FromStream(() => { return new System.IO.MemoryStream(Convert.FromBase64String(imageBase64)); });
                grid.Children.Add(new Frame
                {
                    VerticalOptions = LayoutOptions.Start,                   
                    Padding = 5,
                    Content = new Image { Source = source }
                }, colNum, rowNum);

                // Logos fill the grid row by row. After column 2, the position wraps to column 0
                // of the next row, so five logos land at (col,row) (0,0), (1,0), (2,0), (0,1) and
                // (1,1).
                colNum++;
                if (colNum > 2)
                {
                    colNum = 0;
                    rowNum++;
                }
            }

            StackLayout titleSl = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0,30,0,0), Padding = 5, BackgroundColor = Color.FromHex("#20aaaaaa") };

            StackLayout captionSl = new StackLayout { Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.StartAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand };
            captionSl.Children.Add(new Image { Source = icon, Scale = 0.75 } );
            captionSl.Children.Add(new Label { Text = title, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center });            
            

            // The section wrapper holds the title bar first and the grid second, which is the
            // nesting AdjustFrameHeight walks.
            StackLayout mainSl = new StackLayout();
            titleSl.Children.Add(captionSl);
            mainSl.Children.Add(titleSl);
            mainSl.Children.Add(grid);
            sl.Children.Add(mainSl);
        }

        

        private void OnTap(View arg1, object arg2)
        {
        }
    }
}
