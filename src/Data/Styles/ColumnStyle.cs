/*
 * Holds the display settings for one grid column, keyed by its mapping name. Each public setter
 * stores the new value and raises ColumnStyleChanged only when it actually differs, so listeners
 * react only to real changes. A ColumnStyleCollection links a style in through Add, which records
 * the owner and the style's position, and Remove resets both. Order stays -1 while the style
 * belongs to no collection. Two styles count as equal when their mapping names match, whatever
 * their other settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EVRILIX.Data.Styles
{
    public class ColumnStyle
    {
        protected string headerText = "";
        /// <summary>
        /// Second header text may be used for MultiLevelHeaders if they are muplieclined
        /// for example, if this field is set, then production date at third level can
        /// grouped with "توليد" at second header
        /// </summary>
        protected string secondHeaderText;
        protected ContentAlignment alignment = ContentAlignment.MiddleLeft;
        protected string nullText = "(تهي)";
        /// <summary>
        /// Stays -1 until Width is assigned.
        /// </summary>
        protected int width = -1;
        protected string mappingName = "";
        protected bool readOnly;
        protected string format = "";
        protected IFormatProvider formatProvider;
        protected ColumnStyleCollection columnStyleCollection;
        /// <summary>
        /// Position in the owning collection, or -1 when the style is in none.
        /// </summary>
        protected int order = -1;

        public ColumnStyle()
            : base()
        { }

        public ColumnStyle(string mappingName, string headerText)
        {
            this.mappingName = mappingName;
            this.headerText = headerText;
        }

        /// <summary>
        /// Shared by every property setter to raise ColumnStyleChanged, and does nothing when
        /// nobody has subscribed.
        /// </summary>
        protected void OnColumnStyleChanged()
        {
            if (this.ColumnStyleChanged != null)
            {
                this.ColumnStyleChanged(this, EventArgs.Empty);
            }
        }

        public string HeaderText
        {
            get { return headerText; }
            set
            {
                // String != compares contents, so assigning an equal string raises no event.
                if (headerText != value)
                {
                    headerText = value;
                    OnColumnStyleChanged();
                }
            }
        }

        public string SecondHeaderText
        {
            get { return secondHeaderText; }
            set
            {
                if (secondHeaderText != value)
                {
                    secondHeaderText = value;
                    OnColumnStyleChanged();
                }
            }
        }

        public ContentAlignment Alignment
        {
            get { return alignment; }
            set
            {
                if (alignment != value)
                {
                    alignment = value;
                    OnColumnStyleChanged();
                }
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                if (width != value)
                {
                    width = value;
                    OnColumnStyleChanged();
                }
            }
        }

        public string NullText
        {
            get { return nullText; }
            set
            {
                if (nullText != value)
                {
                    nullText = value;
                    OnColumnStyleChanged();
                }
            }
        }

        public string MappingName
        {
            get { return mappingName; }
            set
            {
                if (mappingName != value)
                {
                    mappingName = value;
                    OnColumnStyleChanged();
                }
            }
        }

        public bool GridColumnReadOnly
        {
            get { return readOnly; }
            set
            {
                if (readOnly != value)
                {
                    readOnly = value;
                    OnColumnStyleChanged();
                }
            }
        }

        public string Format
        {
            get { return format; }
            set
            {
                if (format != value)
                {
                    format = value;
                    OnColumnStyleChanged();
                }
            }
        }

        public IFormatProvider FormatProvider
        {
            get { return formatProvider; }
            set
            {
                // An interface-typed != compares references, so a different but equivalent
                // provider still raises the event.
                if (formatProvider != value)
                {
                    formatProvider = value;
                    OnColumnStyleChanged();
                }
            }
        }

        /// <summary>
        /// Setting the owner here raises no change event and leaves Order untouched. Add and Remove
        /// keep the two in step.
        /// </summary>
        public ColumnStyleCollection ColumnStyleCollection
        {
            get { return columnStyleCollection; }
            set { columnStyleCollection = value; }
        }

        /// <summary>
        /// Read-only to callers; only the collection sets it, through SetOrder or Add.
        /// </summary>
        public int Order
        {
            get { return order; }
        }

        /// <summary>
        /// Updates the position alone and keeps the current owner.
        /// </summary>
        internal void SetOrder(int order)
        {
            this.order = order;
        }

        /// <summary>
        /// Links the style to a collection at the given index and raises no change event.
        /// </summary>
        internal void Add(ColumnStyleCollection gcsc, int order)
        {
            this.columnStyleCollection = gcsc;
            this.order = order;
        }

        /// <summary>
        /// Detaches the style: the owner becomes null and Order goes back to -1.
        /// </summary>
        internal void Remove()
        {
            this.columnStyleCollection = null;
            this.order = -1;
        }

        /// <summary>
        /// Compares only MappingName, so two styles with the same mapping name but different
        /// headers are equal. A null or non-ColumnStyle argument returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ColumnStyle))
                return false;
            return this.mappingName == ((ColumnStyle)obj).mappingName;
        }

        public override int GetHashCode()
        {
            // Equal styles share a mapping name, so they get the same hash.
            return mappingName == null ? 0 : mappingName.GetHashCode();
        }

        public event EventHandler ColumnStyleChanged;
    }
}
