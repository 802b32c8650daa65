/*
 * Holds four side widths that are fixed at construction, because there are no setters; Util builds
 * a new Border to change TaskPane.Border.
 */
namespace EVRILIX.Windows.Controls.TaskBar
{
    /// <summary>
    /// Border widths of the four sides.
    /// </summary>
    public class Border
    {
        private int left;
        private int top;
        private int right;
        private int bottom;

        /// <summary>
        /// The arguments come in the same order as Padding's: left, top, right, bottom.
        /// </summary>
        public Border(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public int Left
        {
            get { return left; }
        }

        public int Top
        {
            get { return top; }
        }

        public int Right
        {
            get { return right; }
        }

        public int Bottom
        {
            get { return bottom; }
        }
    }
}
