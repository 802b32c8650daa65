using System;

namespace EVRILIX.Windows.Controls.TaskBar
{
    /// <summary>
    /// Carries the pane that raised the event and the Expando it concerns.
    /// </summary>
    public class TaskPaneEventArgs : EventArgs
    {
        private TaskPane taskpane;
        private Expando expando;

        public TaskPaneEventArgs(TaskPane taskpane, Expando expando)
        {
            this.taskpane = taskpane;
            this.expando = expando;
        }

        public TaskPane TaskPane
        {
            get { return taskpane; }
        }

        public Expando Expando
        {
            get { return expando; }
        }
    }
}
