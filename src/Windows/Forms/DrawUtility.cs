using System.Drawing;
using System.Windows.Forms;

namespace EVRILIX.Windows.Forms
{
    public class DrawUtility
    {
        /// <summary>
        /// Left, Center and Right give Near, Center and Far.
        /// </summary>
        public static StringAlignment GetHorizontalAlignment(HorizontalAlignment alignment)
        {
            switch (alignment)
            {
                case HorizontalAlignment.Left:
                    return StringAlignment.Near;
                case HorizontalAlignment.Right:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Center;
            }
        }

        /// <summary>
        /// For a StringFormat with DirectionRightToLeft, where Near is the right edge: Left gives
        /// Far and Right gives Near, so the text keeps its side of the cell.
        /// </summary>
        public static StringAlignment GetRTLHorizontalAlignment(HorizontalAlignment alignment)
        {
            switch (alignment)
            {
                case HorizontalAlignment.Left:
                    return StringAlignment.Far;
                case HorizontalAlignment.Right:
                    return StringAlignment.Near;
                default:
                    return StringAlignment.Center;
            }
        }
    }
}
