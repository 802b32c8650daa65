/*
 * Holds a grid colour scheme and a header font, and raises ThemeChanged with a ThemeChangeItem
 * naming the group of settings that changed whenever a setter stores a different value. Fields
 * start from system colours. The DefinedThemes constructor overwrites them only for DarkBlue, so
 * Default and any other value keep the system colours. DefaultTheme and DarkBlueTheme build a new
 * instance on every read, so a handler attached to one instance never hears about changes made to
 * another.
 */
using System;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Drawing;

namespace EVRILIX.Data.Styles
{
    public class Theme
    {
        #region Variables
        /// <summary>
        /// Free text that is stored and returned without raising ThemeChanged.
        /// </summary>
        private string themeName = "";
        
        Color backgroundColor = SystemColors.AppWorkspace;
        Color alternatingBackColor = SystemColors.Window;
        Color backColor = SystemColors.Window;
        Color foreColor = SystemColors.WindowText;
        Color selectionBackColor = SystemColors.ActiveCaption;
        Color selectionForeColor = SystemColors.ActiveCaptionText;


        Color captionBackColor = SystemColors.ActiveCaption;
        Color captionForeColor = SystemColors.ActiveCaptionText;


        Color headerBackColor = SystemColors.Control;
        Color headerForeColor = SystemColors.ControlText;
        /// <summary>
        /// Stays null until HeaderFont is set; no default font is created.
        /// </summary>
        Font headerFont;

        #endregion

        #region Constructor

        public Theme()
        {
        }

        /// <summary>
        /// Only DarkBlue has a case; backgroundColor and headerFont keep their initial values even
        /// for DarkBlue.
        /// </summary>
        public Theme(DefinedThemes theme)
        {
            switch (theme)
            {
                case DefinedThemes.DarkBlue:
                    {
                        alternatingBackColor = Color.LightGray;
                        backColor = Color.Gainsboro;
                        foreColor = Color.Silver;
                        selectionBackColor = Color.CadetBlue;
                        selectionForeColor = Color.White;
                        captionBackColor = Color.LightSteelBlue;
                        captionForeColor = Color.MidnightBlue;
                        headerBackColor = Color.MidnightBlue;
                        headerForeColor = Color.White;

                        break;
                    }
            }
        
        }
        #endregion

        #region Console defined themes

        public static Theme DefaultTheme
        {
            get
            {
                // A fresh object on each access, so changes to it never affect later reads.
                return new Theme(DefinedThemes.Default);
            }
        }


        public static Theme DarkBlueTheme
        {
            get
            {
                return new Theme(DefinedThemes.DarkBlue);
            }
        }
        #endregion

        #region Caption Properties
	    /// <summary>
	    /// The designer attributes list a default that matches the field's initial system colour.
	    /// </summary>
	    [Description("Grid Caption BackColor")]
        [Category("Caption")]
        [DefaultValue(typeof(Color), "ActiveCaption")]
	    public   Color GridCaptionBackColor
	    {
		    get{ return captionBackColor;}
		    set
		    {
                // Color equality compares the value and also the name information, so a named
                // colour and an unnamed colour with the same ARGB count as different and still
                // raise the event.
                if (captionBackColor != value)
                {
                    captionBackColor = value;
                    OnThemeChanged(ThemeChangeItem.Caption);
                }
		    }
	    }

        [Category("Caption")]
        [DefaultValue(typeof(Color), "ActiveCaptionText")]
        [Description("Grid Caption ForeColor")]
	    public  Color GridCaptionForeColor
	    {
		    get{ return captionForeColor;}
		    set
		    {
			    if (captionForeColor != value)
			    {
				    captionForeColor = value;
				    // Both caption colours report Caption, so a handler cannot tell which of the
				    // two changed.
				    OnThemeChanged(ThemeChangeItem.Caption);
			    }
		    }
	    }
        #endregion

        #region Header properties

        public Color HeaderBackColor
        {
            get
            {
                return headerBackColor;
            }
            set
            {
                if (headerBackColor != value)
                {
                    headerBackColor = value;
                    // Header colours and the header font all report the Header item.
                    OnThemeChanged(ThemeChangeItem.Header);
                }
            }
        }

        public Color HeaderForeColor
        {
            get
            {
                return headerForeColor;
            }
            set
            {
                if (headerForeColor != value)
                {
                    headerForeColor = value;

                    OnThemeChanged(ThemeChangeItem.Header);
                }
            }
        }

        public Font HeaderFont
        {
            get
            {
                return headerFont;
            }
            set
            {
                // Font does not overload !=, so this compares references: assigning a distinct but
                // equal Font still raises the event.
                if (headerFont != value)
                {
                    headerFont = value;

                    OnThemeChanged(ThemeChangeItem.Header);
                }
            }
        }

        #endregion

        #region Grid Properties

        public Color AlternatingBackColor
        {
            get
            {
                return alternatingBackColor;
            }
            set
            {
                if (alternatingBackColor != value)
                {
                    alternatingBackColor = value;
                    // Reported on its own item, apart from the main cell colours.
                    OnThemeChanged(ThemeChangeItem.AlternateBackColor);
                }
            }
        }

        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                if (backColor != value)
                {
                    backColor = value;
                    // BackColor and ForeColor both report CellsColor.
                    OnThemeChanged(ThemeChangeItem.CellsColor);
                }
            }
        }

        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                if (foreColor != value)
                {
                    foreColor = value;
                    OnThemeChanged(ThemeChangeItem.CellsColor);
                }
            }
        }

        public Color GridSelectionBackColor
        {
            get
            {
                return selectionBackColor;
            }
            set
            {
                if (selectionBackColor != value)
                {
                    selectionBackColor = value;
                    // Both selection colours report SelectionColor.
                    OnThemeChanged(ThemeChangeItem.SelectionColor);
                }
            }
        }

        public Color GridSelectionForeColor
        {
            get
            {
                return selectionForeColor;
            }
            set
            {
                if (selectionForeColor != value)
                {
                    selectionForeColor = value;
                    OnThemeChanged(ThemeChangeItem.SelectionColor);
                }
            }
        }

        public string ThemeName
        {
            get { return themeName; }
            set { themeName = value; }
        }

        public Color GridBackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                if (backgroundColor != value)
                {
                    backgroundColor = value;
                    // The area behind the cells reports Background.
                    OnThemeChanged(ThemeChangeItem.Background);

                }
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// Handlers receive the changed group directly instead of an EventArgs object.
        /// </summary>
        public delegate void ThemeEventHandler(object sender, ThemeChangeItem e);

        public event ThemeEventHandler ThemeChanged;

        /// <summary>
        /// Internal, so only code in this assembly can raise the event; handlers run synchronously
        /// on the thread that called the setter.
        /// </summary>
        internal void OnThemeChanged(ThemeChangeItem e)
        {
            if (ThemeChanged != null)
            {
                ThemeChanged(this, e);
            }

        }
        #endregion
    }

}
