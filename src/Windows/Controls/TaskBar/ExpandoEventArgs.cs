using System;

namespace EVRILIX.Windows.Controls.TaskBar
{
    /// <summary>
    /// Carries the Expando that raised the event, since ExpandoEventHandler passes no sender.
    /// </summary>
    public class ExpandoEventArgs : EventArgs
    {
        private Expando expando;

        public ExpandoEventArgs(Expando expando)
        {
            this.expando = expando;
        }

        public Expando Expando
        {
            get { return expando; }
        }
    }
}
