namespace BraraVo.Enums
{
    /// <summary>
    /// Page keys handed to INavigationService.NavigateAsync.
    /// </summary>
    public enum AppPages
    {
        SzczegolySesjiPage
    }
}
