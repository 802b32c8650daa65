using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EVRILIX.Windows.Controls.TaskBar
{
    /// <summary>
    /// The theme of a TaskPane and its Expandos. A new instance holds the default theme, read from
    /// the system colours at the time it is made.
    /// </summary>
    public class TaskBarInfo : IDisposable
    {
        private TaskPaneInfo taskPane = new TaskPaneInfo();
        private HeaderInfo header = new HeaderInfo();

        public TaskPaneInfo TaskPane
        {
            get { return taskPane; }
        }

        public HeaderInfo Header
        {
            get { return header; }
        }

        /// <summary>
        /// Changes these settings in place: a flat window-coloured pane with control-coloured
        /// headers.
        /// </summary>
        public void UseClassicTheme()
        {
            taskPane.GradientStartColor = SystemColors.Window;
            taskPane.GradientEndColor = SystemColors.Window;
            taskPane.BorderColor = SystemColors.ControlDark;
            header.BackColor = SystemColors.Control;
            header.TextColor = SystemColors.ControlText;
        }

        public void Dispose()
        {
            if (header.Font != null)
            {
                header.Font.Dispose();
                header.Font = null;
            }
        }
    }

    /// <summary>
    /// Settings of the pane itself: the padding it stacks Expandos by, its border and its
    /// background gradient.
    /// </summary>
    public class TaskPaneInfo
    {
        public Padding Padding { get; set; } = new Padding(12);
        public Border Border { get; set; } = new Border(0, 0, 0, 0);
        public Color BorderColor { get; set; } = SystemColors.ControlDark;
        public Color GradientStartColor { get; set; } = SystemColors.GradientInactiveCaption;
        public Color GradientEndColor { get; set; } = SystemColors.InactiveCaption;
        public LinearGradientMode GradientDirection { get; set; } = LinearGradientMode.Vertical;
    }

    /// <summary>
    /// Settings of an Expando's header: the band its Text is painted in, and the width a pane
    /// gives a header image.
    /// </summary>
    public class HeaderInfo
    {
        public int BackImageWidth { get; set; } = 200;
        public int Height { get; set; } = 25;
        public Font Font { get; set; } = new Font("Tahoma", 8.25f, FontStyle.Bold);
        public Color TextColor { get; set; } = SystemColors.ActiveCaptionText;
        public Color BackColor { get; set; } = SystemColors.ActiveCaption;
    }
}
