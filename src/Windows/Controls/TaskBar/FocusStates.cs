/*
 * Focus states: none, by mouse, or by keyboard.
 */
namespace EVRILIX.Windows.Controls.TaskBar
{
    public enum FocusStates
    {
        None = 0,
        Mouse = 1,
        Keyboard = 2
    }
}
