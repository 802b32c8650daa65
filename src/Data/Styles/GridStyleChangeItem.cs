/*
 * Grid style aspects that can change, such as caption or row header.
 */
namespace EVRILIX.Data.Styles
{
    public enum GridStyleChangeItem
    {
        Caption = 0,
        RowHeader = 1,
        PreferedRowHeight = 2,
        PreferedColumnWidth = 3,
        ColumnHeaderVisible = 4
    }
}
