/*
 * Theme parts that can change: caption, header, selection, cells, backgrounds.
 */
namespace EVRILIX.Data.Styles
{
    public enum ThemeChangeItem
    {
        Caption = 0,
        Header = 1,
        SelectionColor = 2,
        CellsColor = 3,
        AlternateBackColor = 4,
        Background = 5
    }
}
