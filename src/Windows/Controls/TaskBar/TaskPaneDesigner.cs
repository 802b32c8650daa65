/*
 * Designer for TaskPane that hides BackColor and BackgroundImage from the design-time property
 * list. The pane's OnPaint draws a theme gradient and uses neither.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;
using System.ComponentModel.Design;

namespace EVRILIX.Windows.Controls.TaskBar
{
    public class TaskPaneDesigner : ScrollableControlDesigner
    {
        public TaskPaneDesigner()
        {
        }

        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            properties.Remove("BackColor");
            properties.Remove("BackgroundImage");
        }
    }
}
