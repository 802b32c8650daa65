using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace EVRILIX.Tests
{
    /// <summary>
    /// A word the CUPS PDF printer put on a page, where pdftotext found it.
    /// </summary>
    class PrintedWord
    {
        public int Page;
        public string Text;
        public double Left, Top, Right, Bottom;
        public double CentreX => (Left + Right) / 2;
    }

    /// <summary>
    /// Reads back what the PDF queue printed: each job lands as a PDF file in ~/PDF.
    /// </summary>
    static class Printed
    {
        static readonly string Folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");

        public static string[] Files()
        {
            return Directory.Exists(Folder) ? Directory.GetFiles(Folder) : new string[0];
        }

        /// <summary>
        /// Waits for earlier jobs to leave the queue, then empties the folder.
        /// </summary>
        public static void Clear()
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (Run("lpstat", "-o PDF") != "" && DateTime.Now < end)
                Thread.Sleep(200);
            foreach (string file in Files())
                File.Delete(file);
        }

        static string Run(string program, string arguments)
        {
            var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode == 0 ? output : null;
            }
        }

        /// <summary>
        /// Waits for the job's PDF; the queue holds the job until cups-pdf has written the whole
        /// file.
        /// </summary>
        static string Pdf()
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < end)
            {
                Thread.Sleep(500);
                string pdf = Files().FirstOrDefault(f => f.EndsWith(".pdf"));
                if (pdf != null && Run("lpstat", "-o PDF") == "" && Run("pdfinfo", "\"" + pdf + "\"") != null)
                    return "\"" + pdf + "\"";
            }
            throw new TimeoutException("No PDF was printed in " + Folder);
        }

        public static int PageCount()
        {
            return int.Parse(Regex.Match(Run("pdfinfo", Pdf()), @"Pages:\s+(\d+)").Groups[1].Value);
        }

        /// <summary>
        /// The words of the job's PDF, page by page.
        /// </summary>
        public static List<PrintedWord> Words()
        {
            string html = Run("pdftotext", "-bbox " + Pdf() + " -");
            var words = new List<PrintedWord>();
            int page = 0;
            foreach (string line in html.Split('\n'))
            {
                if (line.Contains("<page "))
                    page++;
                Match m = Regex.Match(line, "<word xMin=\"([0-9.]+)\" yMin=\"([0-9.]+)\" xMax=\"([0-9.]+)\" yMax=\"([0-9.]+)\">(.*)</word>");
                if (m.Success)
                    words.Add(new PrintedWord
                    {
                        Page = page,
                        Left = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture),
                        Top = double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture),
                        Right = double.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture),
                        Bottom = double.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture),
                        Text = System.Net.WebUtility.HtmlDecode(m.Groups[5].Value)
                    });
            }
            return words;
        }

        /// <summary>
        /// The left and right ends of the runs of ink across a band of a page image; runs closer
        /// than a few pixels join.
        /// </summary>
        public static List<int[]> InkRuns(Bitmap page, int top, int bottom)
        {
            var runs = new List<int[]>();
            for (int x = 0; x < page.Width; x++)
            {
                bool ink = false;
                for (int y = Math.Max(0, top); y < Math.Min(page.Height, bottom) && !ink; y++)
                {
                    Color c = page.GetPixel(x, y);
                    ink = c.R + c.G + c.B < 384;
                }
                if (!ink)
                    continue;
                if (runs.Count > 0 && x - runs[runs.Count - 1][1] <= 6)
                    runs[runs.Count - 1][1] = x;
                else
                    runs.Add(new[] { x, x });
            }
            return runs;
        }

        /// <summary>
        /// The width of the ink of a text drawn alone, to tell which text a run on a page is.
        /// </summary>
        public static int InkWidth(string text, Font font)
        {
            using (var bitmap = new Bitmap(600, 60))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.DrawString(text, font, Brushes.Black, 10, 10);
                }
                List<int[]> runs = InkRuns(bitmap, 0, 60);
                return runs[runs.Count - 1][1] - runs[0][0];
            }
        }
    }
}
