/*
 * Handler signature for Expando events, taking only the event arguments.
 */
namespace EVRILIX.Windows.Controls.TaskBar
{
    public delegate void ExpandoEventHandler(ExpandoEventArgs e);
}
