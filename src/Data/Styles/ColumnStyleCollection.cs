using System.Collections;

namespace EVRILIX.Data.Styles
{
    /// <summary>
    /// Ordered list of column styles. Each style's Order is its position in the list: adding sets
    /// it, and removing renumbers the styles after the removed one.
    /// </summary>
    public class ColumnStyleCollection
    {
        private ArrayList collection = new ArrayList();

        public ColumnStyleCollection()
        {
        }

        /// <summary>
        /// Out-of-range reads return null instead of throwing.
        /// </summary>
        public ColumnStyle this[int index]
        {
            get
            {
                if (index < 0 || index >= collection.Count)
                    return null;
                return (ColumnStyle)collection[index];
            }
        }

        public int Count
        {
            get
            {
                return collection.Count;
            }
        }

        public int Add(ColumnStyle columnStyle)
        {
            int i = collection.Add(columnStyle);
            columnStyle.Add(this, i);
            return i;
        }

        /// <summary>
        /// Finds the style itself, not an equal one: ColumnStyle.Equals compares mapping names
        /// only. A style that is not listed is left as it is.
        /// </summary>
        public void Remove(ColumnStyle columnStyle)
        {
            int i;
            for (i = 0; i < collection.Count; i++)
            {
                if (object.ReferenceEquals(collection[i], columnStyle))
                {
                    collection.RemoveAt(i);
                    columnStyle.Remove();
                    for (; i < collection.Count; i++)
                    {
                        ((ColumnStyle)collection[i]).SetOrder(i);
                    }
                    return;
                }
            }
        }
    }
}
