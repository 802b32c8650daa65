/*
 * Handler signature for TaskPane events, taking only the event arguments.
 */
namespace EVRILIX.Windows.Controls.TaskBar
{
    public delegate void TaskPaneEventHandler(TaskPaneEventArgs e);
}
