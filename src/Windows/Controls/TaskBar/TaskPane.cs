/*
 * A panel that accepts only Expando children, stacks them top to bottom with theme padding, and
 * paints a gradient background. Colours, padding and border come from a TaskBarInfo object shared
 * with every Expando. That object is replaced when the theme changes or, under the default theme,
 * when system colours change. Each Expando's StateChanged goes through OnExpandoStateChanged,
 * which either lays out at once or, with Animate on outside design mode, creates an
 * AnimationHelper. The helper calls DoLayout on each frame and is removed via AnimationStopped
 * when done. BeginInit and EndInit change how added Expandos are ordered and lay out again at the
 * end.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace EVRILIX.Windows.Controls.TaskBar
{
    [ToolboxItem(true)]
    [Designer(typeof(TaskPaneDesigner))]
    public class TaskPane: Panel, ISupportInitialize
    {
        #region Variables
        public event TaskPaneEventHandler ExpandoAdded;
        public event TaskPaneEventHandler ExpandoRemoved;
        public event TaskPaneEventHandler ExpandoStateChanged;
        /// <summary>
        /// Shared with each Expando through its SystemSettings property. UseCustomTheme,
        /// UseDefaultTheme and a system colour change dispose and replace it, while UseClassicTheme
        /// alters it in place.
        /// </summary>
        protected TaskBarInfo systemSettings;
        protected bool animate;
        /// <summary>
        /// Holds one AnimationHelper per running animation; IsAnimating is true while this list is
        /// non-empty.
        /// </summary>
        protected ArrayList animationHelpers;
        /// <summary>
        /// The Expandos in layout order, which can differ from the order of the Controls
        /// collection.
        /// </summary>
        protected ExpandoCollection expandoList;
        /// <summary>
        /// True between BeginInit and EndInit; while set, OnExpandoAdded inserts new Expandos at
        /// the front.
        /// </summary>
        protected bool initialising;
        /// <summary>
        /// Either flag stops OnSystemColorsChanged from reloading the default settings.
        /// </summary>
        protected bool classicTheme;
        protected bool customTheme;
        private Container components;
        #endregion

        public TaskPane()
        {
            this.components = new Container();
            // Double buffering, with all painting in WM_PAINT and user paint, redraws the gradient
            // in one pass. ResizeRedraw repaints the whole gradient on every resize.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            this.systemSettings = Util.GetSystemTaskBarSettings();
            this.classicTheme = false;
            this.customTheme = false;
            // The pane starts square, each side being the left plus right pane padding plus the
            // header image width, e.g. 12 + 12 + 186 = 210.
            int w = systemSettings.TaskPane.Padding.Left + systemSettings.TaskPane.Padding.Right + systemSettings.Header.BackImageWidth;
            int h = w;
            this.Size = new Size(w, h);
            this.BackColor = systemSettings.TaskPane.GradientStartColor;
            this.AutoScroll = false;
            // The scroll margin uses the theme's right and bottom padding.
            this.AutoScrollMargin = new Size(systemSettings.TaskPane.Padding.Right, systemSettings.TaskPane.Padding.Bottom);
            this.animate = false;
            this.animationHelpers = new ArrayList();
            this.expandoList = new ExpandoCollection();
        }

        /// <summary>
        /// Each state change gets its own helper, so several Expandos can animate at once.
        /// </summary>
        internal void StartAnimation(Expando expando)
        {
            AnimationHelper animationHelper = new AnimationHelper(this, expando);
            animationHelpers.Add(animationHelper);
            animationHelper.StartAnimation();
        }

        internal void AnimationStopped(AnimationHelper animationHelper)
        {
            // The helper leaves the list here, so IsAnimating drops to false after the last one.
            // The pane is then repainted.
            animationHelpers.Remove(animationHelper);
            animationHelper = null;
            this.Invalidate();
        }

        public void UseClassicTheme()
        {
            this.classicTheme = true;
            this.customTheme = false;
            // The existing settings object is switched in place and then reassigned to each
            // Expando.
            systemSettings.UseClassicTheme();
            foreach (Expando expando in expandoList)
            {
                expando.SystemSettings = systemSettings;
            }
            DoLayout();
            // Invalidate(true) repaints the Expandos as well as the pane.
            this.Invalidate(true);
        }

        public void UseCustomTheme(string stylePath)
        {
            this.customTheme = true;
            this.classicTheme = false;
            // The old settings are disposed before the style at stylePath is loaded. Every Expando
            // is then given the new object, because the old one is disposed.
            this.systemSettings.Dispose();
            this.systemSettings = null;
            this.systemSettings = Util.GetSystemTaskBarSettings(stylePath);
            foreach (Expando expando in expandoList)
            {
                expando.SystemSettings = systemSettings;
            }
            DoLayout();
            this.Invalidate(true);
        }

        public void UseDefaultTheme()
        {
            this.customTheme = false;
            this.classicTheme = false;
            this.systemSettings.Dispose();
            this.systemSettings = null;
            this.systemSettings = Util.GetSystemTaskBarSettings();
            foreach (Expando expando in expandoList)
            {
                expando.SystemSettings = systemSettings;
            }
            DoLayout();
            this.Invalidate(true);
        }

        /// <summary>
        /// Frees the component container and the settings object only on an explicit dispose, not
        /// from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (systemSettings != null)
                {
                    systemSettings.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public void CollapseAll()
        {
            foreach (Expando expando in expandoList)
            {
                expando.Collapsed = true;
            }
        }

        public void ExpandAll()
        {
            foreach (Expando expando in expandoList)
            {
                expando.Collapsed = false;
            }
        }

        /// <summary>
        /// The passed Expando is expanded only if it is in the list. A null or foreign argument
        /// collapses every Expando.
        /// </summary>
        public void CollapseAllButOne(Expando expando)
        {
            foreach (Expando expando2 in expandoList)
            {
                if (expando2 != expando)
                {
                    expando2.Collapsed = true;
                }
                else
                {
                    expando.Collapsed = false;
                }
            }
        }

        public void BeginInit()
        {
            this.initialising = true;
        }

        /// <summary>
        /// Clears the flag, then lays out using the final list order.
        /// </summary>
        public void EndInit()
        {
            this.initialising = false;
            DoLayout();
        }

        /// <summary>
        /// Places each Expando at the left padding, with width equal to the client width minus left
        /// and right padding, then moves down by its height plus the bottom padding. Example:
        /// padding 12 on all sides, client width 200, heights 100 and 40, DisplayRectangle.Y of 0.
        /// The first Expando sits at y 12 with width 176, the second at y 124.
        /// </summary>
        public void DoLayout()
        {
            // Layout is suspended while positions change, and ResumeLayout(true) applies any
            // pending layout once at the end.
            this.SuspendLayout();
            Expando expando;
            Point point;
            int top = this.DisplayRectangle.Y + this.Padding.Top;
            int width = this.ClientSize.Width - this.Padding.Left - this.Padding.Right;
            for (int i = 0; i < expandoList.Count; i++)
            {
                expando = expandoList[i];
                point = new Point(this.Padding.Left, top);
                expando.Location = point;
                expando.Width = width;
                top += (expando.Height + this.Padding.Bottom);
            }
            this.ResumeLayout(true);
        }

        #region Animation properties

        [DefaultValue(false)]
        [Bindable(true)]
        [Description("Specifies whether the TaskPane should animate Expando's when they collapse or expand.")]
        [Category("Appearance")]
        public bool Animate
        {
            get { return this.animate; }
            set { this.animate = value; }
        }

        [Browsable(false)]
        public bool IsAnimating
        {
            get { return this.animationHelpers.Count > 0; }
        }

        protected Border Border
        {
            get { return systemSettings.TaskPane.Border; }
        }

        protected Color BorderColor
        {
            get { return systemSettings.TaskPane.BorderColor; }
        }

        [Browsable(false)]
        public Color GradientStartColor
        {
            get { return systemSettings.TaskPane.GradientStartColor; }
        }

        [Browsable(false)]
        public Color GradientEndColor
        {
            get { return systemSettings.TaskPane.GradientEndColor; }
        }

        [Browsable(false)]
        public LinearGradientMode GradientDirection
        {
            get { return systemSettings.TaskPane.GradientDirection; }
        }

        /// <summary>
        /// Hides Control.Padding, so inside this class Padding means the theme's pane padding,
        /// which DoLayout uses, not the control's own Padding.
        /// </summary>
        protected new Padding Padding
        {
            get { return systemSettings.TaskPane.Padding; }
        }

        #endregion

        #region Event handlers & Eventy stuff

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // A non-Expando is taken back out before the exception, so the pane never keeps it.
            if (!(e.Control is Expando))
            {
                this.Controls.Remove(e.Control);
                throw new InvalidCastException("Only Expando's can be added to the TaskPane");
            }
            // Registration of the Expando happens in OnExpandoAdded.
            OnExpandoAdded(new TaskPaneEventArgs(this, (Expando)e.Control));
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is Expando)
            {
                // Only Expandos were ever registered, so only they need unregistering.
                OnExpandoRemoved(new TaskPaneEventArgs(this, (Expando)e.Control));
            }
        }

        void expando_StateChanged(ExpandoEventArgs e)
        {
            OnExpandoStateChanged(new TaskPaneEventArgs(this, e.Expando));
        }

        protected virtual void OnExpandoStateChanged(TaskPaneEventArgs e)
        {
            // Animation is skipped in the designer, where the layout is updated immediately
            // instead.
            if (this.animate && !this.DesignMode)
            {
                StartAnimation(e.Expando);
            }
            else
            {
                DoLayout();
                this.Invalidate(false);
            }
            // Listeners are told after the layout or animation has started.
            if (ExpandoStateChanged != null)
            {
                ExpandoStateChanged(e);
            }
        }

        protected virtual void OnExpandoAdded(TaskPaneEventArgs e)
        {
            // A repeat add leaves the list and anchor unchanged but still reassigns owner and
            // settings.
            if (!expandoList.Contains(e.Expando))
            {
                if (this.initialising)
                {
                    // During initialisation each new Expando goes to the front, so the list ends
                    // in reverse order of addition: adding A, B, C gives C, B, A.
                    expandoList.Insert(0, e.Expando);
                }
                else
                {
                    expandoList.Add(e.Expando);
                }
                // Anchored left, top and right so it stretches with the pane's width.
                e.Expando.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            }
            e.Expando.TaskPane = this;
            // The Expando draws with the pane's shared settings object.
            e.Expando.SystemSettings = systemSettings;
            e.Expando.StateChanged += new ExpandoEventHandler(expando_StateChanged);
            DoLayout();
            if (ExpandoAdded != null)
            {
                ExpandoAdded(e);
            }
        }

        protected virtual void OnExpandoRemoved(TaskPaneEventArgs e)
        {
            expandoList.Remove(e.Expando);
            // A new delegate to the same method and target compares equal, so this removes the
            // handler added in OnExpandoAdded.
            e.Expando.StateChanged -= new ExpandoEventHandler(expando_StateChanged);
            DoLayout();
            if (ExpandoRemoved != null)
            {
                ExpandoRemoved(e);
            }
        }

        /// <summary>
        /// Fills only the display area with the theme gradient; BackColor is not used here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (LinearGradientBrush brush =
                new LinearGradientBrush(this.DisplayRectangle,
                GradientStartColor, GradientEndColor,
                GradientDirection))
            {
                e.Graphics.FillRectangle(brush, this.DisplayRectangle);
            }
        }

        protected override void OnSystemColorsChanged(EventArgs e)
        {
            base.OnSystemColorsChanged(e);
            // Classic and custom themes are left alone; only the default theme follows the system
            // colours.
            if (classicTheme || customTheme)
            {
                return;
            }
            this.SuspendLayout();
            this.systemSettings.Dispose();
            this.systemSettings = null;
            this.systemSettings = Util.GetSystemTaskBarSettings();
            // Walks the Controls collection, not expandoList, giving every Expando child the new
            // settings.
            foreach (Control control in this.Controls)
            {
                Expando expando;
                if (control is Expando)
                {
                    expando = (Expando)control;
                    expando.SystemSettings = systemSettings;
                }
            }
            this.ResumeLayout(false);
            DoLayout();
        }
        #endregion

    }
}
