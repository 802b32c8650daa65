/*
 * Holds the display settings of a grid: caption, row header, column header and a read-only flag.
 * Each setter stores a value only when it differs from the current one. It then raises
 * GridStyleChanged with a GridStyleChangeItem naming the area that changed, so a listener can
 * update just that part. Assigning the same value again raises nothing. The component-model
 * attributes group and describe the properties for a designer's property grid.
 */
namespace EVRILIX.Data.Styles {
    using System.Drawing;

    public class Style {
        // Caption Style
        Font captionFont;
        string captionText = "";
        bool captionVisible = true;
        bool captionMultiLine = false;
        ContentAlignment captionAlignment = ContentAlignment.MiddleRight;

        // RowHeader Style
        bool rowHeaderVisible = true;
        /// <summary>
        /// No setter checks range: RowHeaderWidth, PreferedRowHeight and PreferedColumnWidth accept
        /// any int, zero or negative included, and report it in the change event.
        /// </summary>
        int rowHeaderWidth = 35;
        int preferedRowHeight = 16;

        // ColumnHeader Style
        bool columnHeaderVisible = true;
        int preferedColumnWidth = 100;
        bool readOnly = false;

        #region Style
        public Style() { }

        public Style(DefinedStyle style) {
            // You must modifed the following codes if one defined a new style
            switch(style) {
                case DefinedStyle.Default:
                break;
            }
        }

        /// <summary>
        /// Builds a new instance on every read, so a caller that changes the returned style never
        /// affects other callers or later reads.
        /// </summary>
        public static Style DefaultStyle => new Style(DefinedStyle.Default);

        public delegate void GridStyleEventHandler(object sender, GridStyleChangeItem e);
        public event GridStyleEventHandler GridStyleChanged;

        /// <summary>
        /// Internal, so only code in this assembly can raise the event. The null check skips the
        /// call when nothing has subscribed. Handlers run synchronously inside the setter that
        /// caused the change.
        /// </summary>
        internal void OnGridStyleChanged(GridStyleChangeItem e) {
            if(GridStyleChanged != null) {
                GridStyleChanged(this, e);
            }
        }

        [System.ComponentModel.Description("Grid Caption Font")]
        [System.ComponentModel.Category("Caption")]
        public Font GridCaptionFont {
            get => captionFont;
            set {
                // Compares by reference, so a different Font object with identical settings still
                // counts as a change and raises the event.
                if(!object.ReferenceEquals(captionFont, value)) {
                    captionFont = value;
                    OnGridStyleChanged(GridStyleChangeItem.Caption);
                }
            }
        }

        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Grid Caption Text")]
        [System.ComponentModel.Category("Caption")]
        public string GridCaptionText {
            get => captionText;
            set {
                // Strings compare by value, so setting the same text again does nothing. Null is
                // accepted and counts as different from the initial empty string.
                if(captionText != value) {
                    captionText = value;
                    OnGridStyleChanged(GridStyleChangeItem.Caption);
                }
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Grid Caption Visiblity")]
        [System.ComponentModel.Category("Caption")]
        public bool GridCaptionVisible {
            get => captionVisible;
            set {
                if(captionVisible != value) {
                    captionVisible = value;
                    OnGridStyleChanged(GridStyleChangeItem.Caption);
                }
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Grid Caption MultiLine")]
        [System.ComponentModel.Category("Caption")]
        public bool GridCaptionMultiLine {
            get => captionMultiLine;
            set {
                if(captionMultiLine != value) {
                    captionMultiLine = value;
                    OnGridStyleChanged(GridStyleChangeItem.Caption);
                }
            }
        }

        [System.ComponentModel.DefaultValue(ContentAlignment.MiddleRight)]
        [System.ComponentModel.Description("Grid Caption Text Alignment")]
        [System.ComponentModel.Category("Caption")]
        public ContentAlignment GridCaptionAlignment {
            get => captionAlignment;
            set {
                if(captionAlignment != value) {
                    captionAlignment = value;
                    OnGridStyleChanged(GridStyleChangeItem.Caption);
                }
            }
        }

        #region Row Header Style
        public bool RowHeaderVisible {
            get => rowHeaderVisible;
            set {
                if(rowHeaderVisible != value) {
                    rowHeaderVisible = value;
                    OnGridStyleChanged(GridStyleChangeItem.RowHeader);
                }
            }
        }

        /// <summary>
        /// Width shares the RowHeader change item with RowHeaderVisible, so a listener cannot tell
        /// which of the two was set. Row height reports its own item.
        /// </summary>
        public int RowHeaderWidth {
            get => rowHeaderWidth;
            set {
                if(rowHeaderWidth != value) {
                    rowHeaderWidth = value;
                    OnGridStyleChanged(GridStyleChangeItem.RowHeader);
                }
            }
        }

        public int PreferedRowHeight {
            get => preferedRowHeight;
            set {
                if(preferedRowHeight != value) {
                    preferedRowHeight = value;
                    OnGridStyleChanged(GridStyleChangeItem.PreferedRowHeight);
                }
            }
        }
        #endregion

        #region Column Header Style
        public bool ColumnHeaderVisible {
            get => columnHeaderVisible;
            set {
                if(columnHeaderVisible != value) {
                    columnHeaderVisible = value;
                    // Column visibility and width raise separate items, unlike the row header,
                    // where two properties share one item.
                    OnGridStyleChanged(GridStyleChangeItem.ColumnHeaderVisible);
                }
            }
        }

        public int PreferedColumnWidth {
            get => preferedColumnWidth;
            set {
                if(preferedColumnWidth != value) {
                    preferedColumnWidth = value;
                    OnGridStyleChanged(GridStyleChangeItem.PreferedColumnWidth);
                }
            }
        }
        #endregion
        #endregion
        public bool GridReadOnly {
            get => readOnly;
            // Unlike every other property here, this setter stores the value without a change
            // check and raises no GridStyleChanged event, so listeners are not told.
            set => readOnly = value;
        }
    }
}
