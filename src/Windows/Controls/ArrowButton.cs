/*
 * A Button that draws itself as a scroll-bar arrow button pointing in a chosen direction. Mouse
 * enter, leave, press and release and Enabled changes update two flags and call SetState. SetState
 * turns the direction plus those flags into a ScrollBarArrowButtonState, sets a Webdings glyph as
 * Text, and invalidates. OnPaint then draws that state with the visual-styles scroll-bar renderer,
 * or falls back to ordinary Button painting of the glyph text when visual styles are unavailable.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace EVRILIX.Windows.Controls
{
    /// <summary>
    /// Directions the arrow can point; Down, the first value, is the default.
    /// </summary>
    public enum ArrowDirection { Down, Left, Right, Up };

    public class ArrowButton : Button
    {
        ArrowDirection buttonArrowDirection;
        bool isOver;
        bool isPressed;
        /// <summary>
        /// SetState keeps this in step with buttonArrowDirection, isOver, isPressed and Enabled. It
        /// starts as DownNormal to match the default Down direction.
        /// </summary>
        ScrollBarArrowButtonState state = ScrollBarArrowButtonState.DownNormal;

        public ArrowButton()
            : base()
        {
            // The text is seen only in the fallback painting path, where this font renders it as a
            // glyph.
            this.Font = new Font("Webdings", 10f);
            this.Text = "6";
        }

        /// <summary>
        /// Matches the field's default, since Down is the enum's first value.
        /// </summary>
        [System.ComponentModel.DefaultValue(ArrowDirection.Down)]
        public ArrowDirection ArrowDirection
        {
            get { return buttonArrowDirection; }
            set
            {
                buttonArrowDirection = value;
                // SetState updates both the Text glyph and the renderer state for the new
                // direction.
                SetState();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Without visual-style rendering, the base Button paints the Text glyph in the
            // Webdings font instead.
            if (!ComboBoxRenderer.IsSupported)
            {
                base.OnPaint(e);
                return;
            }
            Graphics g = e.Graphics;
            // Draws over the whole client area, using the state SetState last computed.
            ScrollBarRenderer.DrawArrowButton(g, new Rectangle(0, 0, this.Width, this.Height), state);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Enabled decides whether the disabled state is used, so the state is recomputed
            // first.
            SetState();
            base.OnEnabledChanged(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            isOver = true;
            SetState();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            isOver = false;
            SetState();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Set by any mouse button. In SetState, pressed takes priority over hot.
            isPressed = true;
            SetState();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Once cleared, the state returns to hot if the pointer is still over the button, and
            // to normal otherwise.
            isPressed = false;
            SetState();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// For each direction, picks the state in this order: disabled when Enabled is false, else
        /// pressed, else hot while the pointer is over, else normal. For example, Left with the
        /// mouse held down gives LeftPressed. After MouseUp with the pointer still inside, it
        /// becomes LeftHot.
        /// </summary>
        void SetState()
        {
            switch (buttonArrowDirection)
            {
                case ArrowDirection.Down:
                    this.Text = "6";
                    if (this.Enabled)
                    {
                        if (isPressed)
                            state = ScrollBarArrowButtonState.DownPressed;
                        else if (isOver)
                            state = ScrollBarArrowButtonState.DownHot;
                        else
                            state = ScrollBarArrowButtonState.DownNormal;
                    }
                    else
                        state = ScrollBarArrowButtonState.DownDisabled;
                    break;
                case ArrowDirection.Left:
                    this.Text = "3";
                    if (this.Enabled)
                    {
                        if (isPressed)
                            state = ScrollBarArrowButtonState.LeftPressed;
                        else if (isOver)
                            state = ScrollBarArrowButtonState.LeftHot;
                        else
                            state = ScrollBarArrowButtonState.LeftNormal;
                    }
                    else
                        state = ScrollBarArrowButtonState.LeftDisabled;
                    break;
                case ArrowDirection.Right:
                    this.Text = "4";
                    if (this.Enabled)
                    {
                        if (isPressed)
                            state = ScrollBarArrowButtonState.RightPressed;
                        else if (isOver)
                            state = ScrollBarArrowButtonState.RightHot;
                        else
                            state = ScrollBarArrowButtonState.RightNormal;
                    }
                    else
                        state = ScrollBarArrowButtonState.RightDisabled;
                    break;
                case ArrowDirection.Up:
                    this.Text = "5";
                    if (this.Enabled)
                    {
                        if (isPressed)
                            state = ScrollBarArrowButtonState.UpPressed;
                        else if (isOver)
                            state = ScrollBarArrowButtonState.UpHot;
                        else
                            state = ScrollBarArrowButtonState.UpNormal;
                    }
                    else
                        state = ScrollBarArrowButtonState.UpDisabled;
                    break;
            }
            // Repaints so the new state or glyph shows at once.
            this.Invalidate();
        }
    }
}
