/*
 * Builds TaskBarInfo themes, either the plain defaults or the defaults overlaid with settings read
 * one line at a time from a text file. Each recognized name replaces one property of the new
 * instance, and when a name appears twice the later line wins. A file that cannot be read throws
 * from File.ReadAllLines, and a value that does not parse throws from int.Parse, ColorTranslator
 * or Enum.Parse.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace EVRILIX.Windows.Controls.TaskBar
{
    public class Util
    {
        /// <summary>
        /// The default theme, built anew from the current system colours.
        /// </summary>
        public static TaskBarInfo GetSystemTaskBarSettings()
        {
            // Each call returns a new instance, so a caller can dispose its header font without
            // touching any other theme.
            return new TaskBarInfo();
        }

        /// <summary>
        /// A custom theme read from a settings file with one Name=Value line per setting, such as
        /// "TaskPane.GradientStartColor=#7BA2E7" or "TaskPane.Padding=12,12,12,12" (left, top,
        /// right, bottom). Colours are read by ColorTranslator.FromHtml. A setting the file does
        /// not name keeps its default; other lines are skipped.
        /// </summary>
        public static TaskBarInfo GetSystemTaskBarSettings(string stylePath)
        {
            TaskBarInfo info = new TaskBarInfo();
            int[] sides;
            foreach (string line in File.ReadAllLines(stylePath))
            {
                // Splits at the first '=' only, so the value may itself contain '='.
                int i = line.IndexOf('=');
                if (i < 0)
                {
                    continue;
                }
                string value = line.Substring(i + 1).Trim();
                // Names must match exactly, case included, after trimming. Header.Font and any
                // unknown name match no case, so they are ignored.
                switch (line.Substring(0, i).Trim())
                {
                    case "TaskPane.Padding":
                        sides = ReadSides(value);
                        info.TaskPane.Padding = new Padding(sides[0], sides[1], sides[2], sides[3]);
                        break;
                    case "TaskPane.Border":
                        sides = ReadSides(value);
                        info.TaskPane.Border = new Border(sides[0], sides[1], sides[2], sides[3]);
                        break;
                    case "TaskPane.BorderColor":
                        info.TaskPane.BorderColor = ColorTranslator.FromHtml(value);
                        break;
                    case "TaskPane.GradientStartColor":
                        info.TaskPane.GradientStartColor = ColorTranslator.FromHtml(value);
                        break;
                    case "TaskPane.GradientEndColor":
                        info.TaskPane.GradientEndColor = ColorTranslator.FromHtml(value);
                        break;
                    case "TaskPane.GradientDirection":
                        // Takes a member name such as "Horizontal", case-sensitive.
                        info.TaskPane.GradientDirection = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), value);
                        break;
                    case "Header.BackImageWidth":
                        info.Header.BackImageWidth = int.Parse(value);
                        break;
                    case "Header.Height":
                        info.Header.Height = int.Parse(value);
                        break;
                    case "Header.TextColor":
                        info.Header.TextColor = ColorTranslator.FromHtml(value);
                        break;
                    case "Header.BackColor":
                        info.Header.BackColor = ColorTranslator.FromHtml(value);
                        break;
                }
            }
            return info;
        }

        private static int[] ReadSides(string value)
        {
            // Needs at least four comma-separated parts, and any extra parts are ignored. For
            // example, "12, 0,12,0" gives {12, 0, 12, 0}, while "12,0" throws
            // IndexOutOfRangeException.
            string[] parts = value.Split(',');
            int[] sides = new int[4];
            for (int i = 0; i < 4; i++)
            {
                sides[i] = int.Parse(parts[i].Trim());
            }
            return sides;
        }
    }
}
