using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRILIX.Windows.Controls.TaskBar
{
    /// <summary>
    /// Collapsible group that a TaskPane stacks: a header band showing Text in the colours of
    /// SystemSettings, with the caller's controls below it. Collapsed shrinks it to the header;
    /// clicking the header toggles Collapsed.
    /// </summary>
    [ToolboxItem(true)]
    public class Expando : Panel
    {
        public event ExpandoEventHandler StateChanged;
        protected TaskBarInfo systemSettings;
        protected TaskPane taskpane;
        protected bool collapsed;
        /// <summary>
        /// The height to restore on expanding, taken when the Expando collapses.
        /// </summary>
        protected int expandedHeight;
        protected bool animating;
        private int animationStartHeight;

        public Expando()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Until a TaskPane hands it its theme, an Expando paints with the default one.
            this.systemSettings = Util.GetSystemTaskBarSettings();
            this.collapsed = false;
            this.animating = false;
            this.Size = new Size(systemSettings.Header.BackImageWidth, 100);
            this.expandedHeight = this.Height;
        }

        [Browsable(false)]
        public TaskBarInfo SystemSettings
        {
            get { return this.systemSettings; }
            set
            {
                this.systemSettings = value;
                if (this.collapsed && !this.animating)
                {
                    this.Height = this.HeaderHeight;
                }
                this.Invalidate();
            }
        }

        [Browsable(false)]
        public TaskPane TaskPane
        {
            get { return this.taskpane; }
            set { this.taskpane = value; }
        }

        private int HeaderHeight
        {
            get { return this.systemSettings.Header.Height; }
        }

        /// <summary>
        /// Raises StateChanged on a real change. The height changes at once, unless the TaskPane
        /// animates: then StartAnimation, UpdateAnimation and StopAnimation change it.
        /// </summary>
        [DefaultValue(false)]
        [Category("Appearance")]
        public bool Collapsed
        {
            get { return this.collapsed; }
            set
            {
                if (this.collapsed == value)
                {
                    return;
                }
                if (value && !this.animating)
                {
                    this.expandedHeight = this.Height;
                }
                this.collapsed = value;
                if (this.taskpane == null || !this.taskpane.Animate)
                {
                    this.Height = this.TargetHeight;
                }
                OnStateChanged(new ExpandoEventArgs(this));
            }
        }

        private int TargetHeight
        {
            get { return this.collapsed ? this.HeaderHeight : this.expandedHeight; }
        }

        internal void StartAnimation()
        {
            this.animating = true;
            this.animationStartHeight = this.Height;
        }

        /// <summary>
        /// Moves the height the step's share of the way from where the animation started to the
        /// final height.
        /// </summary>
        internal void UpdateAnimation(int step, int steps)
        {
            this.Height = this.animationStartHeight + (this.TargetHeight - this.animationStartHeight) * step / steps;
        }

        internal void StopAnimation()
        {
            this.animating = false;
            this.Height = this.TargetHeight;
        }

        protected virtual void OnStateChanged(ExpandoEventArgs e)
        {
            if (StateChanged != null)
            {
                StateChanged(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && e.Y < this.HeaderHeight)
            {
                this.Collapsed = !this.collapsed;
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        /// <summary>
        /// The body is the BackColor that the base class fills; only the header is painted here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle header = new Rectangle(0, 0, this.Width, this.HeaderHeight);
            using (SolidBrush back = new SolidBrush(systemSettings.Header.BackColor))
            using (SolidBrush text = new SolidBrush(systemSettings.Header.TextColor))
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
            {
                sf.LineAlignment = StringAlignment.Center;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                }
                e.Graphics.FillRectangle(back, header);
                e.Graphics.DrawString(this.Text, systemSettings.Header.Font, text, Rectangle.Inflate(header, -6, 0), sf);
            }
        }
    }
}
