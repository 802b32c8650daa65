/*
 * Keeps an ArrayList of Expandos in stacking order. Add appends one at the bottom and Insert
 * places one at an index, pushing the later ones down. Nothing stops the same Expando from being
 * added twice.
 */
using System.Collections;

namespace EVRILIX.Windows.Controls.TaskBar
{
    /// <summary>
    /// The ordered list of Expandos a TaskPane stacks, first on top.
    /// </summary>
    public class ExpandoCollection : IEnumerable
    {
        private ArrayList collection = new ArrayList();

        public ExpandoCollection()
        {
        }

        /// <summary>
        /// Unlike ColumnStyleCollection, an index outside the list throws from ArrayList instead of
        /// returning null.
        /// </summary>
        public Expando this[int index]
        {
            get
            {
                return (Expando)collection[index];
            }
        }

        public int Count
        {
            get
            {
                return collection.Count;
            }
        }

        public int Add(Expando expando)
        {
            // Returns the new item's index, which is Count minus 1 after the add.
            return collection.Add(expando);
        }

        public void Insert(int index, Expando expando)
        {
            collection.Insert(index, expando);
        }

        /// <summary>
        /// Removes only the first match, and an Expando that is not listed is ignored.
        /// </summary>
        public void Remove(Expando expando)
        {
            collection.Remove(expando);
        }

        public bool Contains(Expando expando)
        {
            return collection.Contains(expando);
        }

        public IEnumerator GetEnumerator()
        {
            return collection.GetEnumerator();
        }
    }
}
