/*
 * Drives one Expando's collapse or expand animation as a series of timer ticks. StartAnimation
 * resets the step count, tells the Expando to begin, and starts a Windows Forms timer. Each tick
 * advances one step, passes the step and total to the Expando, and asks the TaskPane to lay out
 * again. On the tick after the last step it stops the timer, tells the Expando to finish, and
 * reports to the TaskPane, which drops the helper.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace EVRILIX.Windows.Controls.TaskBar
{
	public class AnimationHelper
	{
		protected TaskPane taskpane;
		protected Expando expando;
        private int animationStepNum;
		protected int numAnimationSteps = 20;
		protected int animationFrameInterval = 10;

		protected bool animating;
		protected Timer animationTimer;

		public AnimationHelper(TaskPane taskpane, Expando expando)
		{
			this.taskpane = taskpane;
			this.expando = expando;
			this.animating = false;
			this.animationTimer = new Timer();
			this.animationTimer.Tick += new EventHandler(animationTimer_Tick);
			this.animationTimer.Interval = animationFrameInterval;
		}

		public void StartAnimation()
		{
			// A second start while running is ignored, so the step count isn't reset midway.
			if (this.Animating)
			{
				return;
			}
			this.animationStepNum = 0;
			this.animating = true;
			this.expando.StartAnimation();
			this.animationTimer.Start();
		}

		protected void PerformAnimation()
		{
			// With 20 steps, ticks one to twenty send steps 1 to 20, and the twenty-first tick
			// ends the animation. With 0 steps, the first tick ends it.
			if (this.animationStepNum < numAnimationSteps)
			{
				this.animationStepNum++;
				this.expando.UpdateAnimation(this.animationStepNum, this.numAnimationSteps);
				this.taskpane.DoLayout();
			}
			else
			{
				this.animationTimer.Stop();
				this.animating = false;
				this.expando.StopAnimation();
				this.taskpane.AnimationStopped(this);
			}
		}

		public TaskPane TaskPane
		{
			get { return taskpane; }
		}
		public Expando Expando
		{
			get { return expando; }
		}
		public int NumAnimationSteps
		{
			get { return this.numAnimationSteps; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value", "NumAnimationSteps must be at least 0");
				}
				// Changes made while animating are ignored, so the running step range stays fixed.
				if (!this.animating)
				{
					this.numAnimationSteps = value;
				}
			}
		}
		public int AnimationFrameInterval
		{
			get { return this.animationFrameInterval; }
			set { this.animationFrameInterval = value; }
		}
		public bool Animating
		{
			get { return this.animating; }
		}

		private void animationTimer_Tick(object sender, EventArgs e)
		{
			PerformAnimation();
		}
	}
}
