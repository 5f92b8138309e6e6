/*
 * Plain data holder for one menu entry, pairing a display name and an icon with a page name; all
 * three are set by the constructor.
 */
namespace BraraVo.Models
{
    class MenuItemModel
    {
        public string Nazwa { get; set; }
        public string Ikona { get; set; }
        public string PageName { get; set; }


        public MenuItemModel(string Nazwa, string Ikona, string PageName)
        {
            this.Nazwa = Nazwa;
            this.Ikona = Ikona;
            this.PageName = PageName;
        }
    }
}
