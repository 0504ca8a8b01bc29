// Stands in for the on-device text recognition engine behind Android.Gms.Vision.Texts.TextRecognizer
// (Google Mobile Vision): it hands the picture on to Debian's tesseract-ocr and gives back the
// recognised lines with their boxes, as the recognizer's TextBlock lines are.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Android.Gms.Vision.Texts
{
    public static class TesseractEngine
    {
        public class Line
        {
            public string Text { get; set; }
            public int Left { get; set; }
            public int Top { get; set; }
            public int Right { get; set; }
            public int Bottom { get; set; }
            public int Block { get; set; }
        }

        /// <summary>
        /// The tesseract program; TESSERACT_PATH overrides it.
        /// </summary>
        public static string ExecutablePath => Environment.GetEnvironmentVariable("TESSERACT_PATH") ?? "tesseract";

        /// <summary>
        /// True when tesseract runs on this machine.
        /// </summary>
        public static bool IsOperational
        {
            get
            {
                try
                {
                    using (var p = Process.Start(new ProcessStartInfo(ExecutablePath, "--version") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false }))
                    {
                        p.StandardOutput.ReadToEnd();
                        p.StandardError.ReadToEnd();
                        p.WaitForExit();
                        return p.ExitCode == 0;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Recognises an encoded picture (PNG, JPEG...) and returns its lines, top to bottom, each
        /// with the box enclosing its words.
        /// </summary>
        public static List<Line> Recognize(byte[] image, string languages = "eng")
        {
            var file = Path.Combine(Path.GetTempPath(), "ocr-" + Guid.NewGuid().ToString("N") + ".img");
            try
            {
                File.WriteAllBytes(file, image);
                var info = new ProcessStartInfo(ExecutablePath)
                {
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false
                };
                foreach (var arg in new[] { file, "stdout", "-l", languages, "tsv" })
                    info.ArgumentList.Add(arg);
                string tsv;
                using (var p = Process.Start(info))
                {
                    var errors = p.StandardError.ReadToEndAsync();
                    tsv = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode != 0)
                        throw new InvalidOperationException("tesseract failed: " + errors.Result);
                }
                return parseTsv(tsv);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// TSV columns: level page block par line word left top width height conf text. Words
        /// (level 5) are gathered by block, paragraph and line.
        /// </summary>
        private static List<Line> parseTsv(string tsv)
        {
            var words = tsv.Split('\n').Skip(1)
                .Select(l => l.TrimEnd('\r').Split('\t'))
                .Where(c => c.Length >= 12 && c[0] == "5" && !string.IsNullOrWhiteSpace(c[11]))
                .Select(c => new
                {
                    Key = c[2] + "." + c[3] + "." + c[4],
                    Block = int.Parse(c[2], CultureInfo.InvariantCulture),
                    Left = int.Parse(c[6], CultureInfo.InvariantCulture),
                    Top = int.Parse(c[7], CultureInfo.InvariantCulture),
                    Width = int.Parse(c[8], CultureInfo.InvariantCulture),
                    Height = int.Parse(c[9], CultureInfo.InvariantCulture),
                    Text = c[11].Trim()
                });
            return words.GroupBy(w => w.Key)
                .Select(g => new Line()
                {
                    Text = string.Join(" ", g.OrderBy(w => w.Left).Select(w => w.Text)),
                    Left = g.Min(w => w.Left),
                    Top = g.Min(w => w.Top),
                    Right = g.Max(w => w.Left + w.Width),
                    Bottom = g.Max(w => w.Top + w.Height),
                    Block = g.First().Block
                })
                .OrderBy(l => l.Top)
                .ToList();
        }
    }
}
