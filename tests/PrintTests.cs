/*
 * Prints a 2000-byte file through the default printer and checks the PDF it produces. Bed.Answer
 * confirms the print dialog. The test polls the output folder for the new file, then reads it with
 * pdftotext: as laid-out text for the content, and with bounding boxes for word positions. It
 * checks every row's offset, one full row, more than one page, and the margin and row spacing on
 * every page.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Jaldavik.HexEditorTools;
using Xunit;

public class PrintTests
{
    // Needs the CUPS PDF printer that .ci/run sets up as the default printer; its pages land in
    // ~/PDF and are read back with pdftotext.
    [Fact]
    public void PrintPutsEveryRowOfTheFileOnThePages()
    {
        string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
        Directory.CreateDirectory(folder);
        // Files already in the folder are left out, so only the new PDF is picked up.
        string[] before = Directory.GetFiles(folder);
        HexEditorControl editor = new HexEditorControl(null, Bed.FreshKey(), "test");
        // The bytes cycle A to Z: 2000 bytes make 125 rows of 16.
        editor.InsertPattern(0, Enumerable.Range(0, 2000).Select(i => (byte)('A' + i % 26)).ToArray());
        using (new Bed.Answer(DialogResult.OK))
            editor.PerformAction("Print");

        string pdf = null;
        // Waits up to 60 × 500 ms, about 30 seconds, for the file to appear.
        for (int i = 0; i < 60 && pdf == null; i++)
        {
            Thread.Sleep(500);
            pdf = Directory.GetFiles(folder).Except(before).FirstOrDefault();
        }
        Assert.NotNull(pdf);
        // Gives the printer time to finish the file it has only just created.
        Thread.Sleep(1000);
        string text = PdfToText("-layout", pdf);

        // pdftotext ends each page with a form feed, so more than one means several pages.
        Assert.True(text.Count(c => c == '\f') > 1);
        for (int pos = 0; pos < 2000; pos += 16)
            Assert.Contains(string.Format("{0:X04}", pos), text);
        // The last row starts at 0x7C0 = 1984, and 1984 % 26 = 8 gives 'I' (49), followed by its
        // fifteen successors.
        Assert.Contains("07C0   49 4A 4B 4C 4D 4E 4F 50 51 52 53 54 55 56 57 58   IJKLMNOPQRSTUVWX", text);

        // Every page at the scale of the first: its first row starts at the same x, and its rows
        // keep the same spacing.
        var pages = PdfToText("-bbox", pdf).Split(new[] { "<page " }, StringSplitOptions.None).Skip(1)
            .Select(page => Regex.Matches(page, "<word xMin=\"([0-9.]+)\" yMin=\"([0-9.]+)\"").Cast<Match>()
                .Select(m => new[] { double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) })
                .Where(word => word[0] < 100).ToArray()).ToArray();
        // Only words left of x 100 are kept, which is the offset column, one word per row.
        Assert.Equal(3, pages.Length);
        foreach (var rows in pages)
        {
            // The precision argument compares to one decimal place.
            Assert.Equal(pages[0][0][0], rows[0][0], 1);
            Assert.Equal(pages[0][0][1], rows[0][1], 1);
            Assert.Equal(pages[0][1][1] - pages[0][0][1], rows[1][1] - rows[0][1], 1);
        }
    }

    static string PdfToText(string options, string pdf)
    {
        // Output "-" sends the text to standard output, which is read to the end before
        // WaitForExit so a full pipe cannot stall pdftotext.
        Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", options + " \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
        string text = pdftotext.StandardOutput.ReadToEnd();
        pdftotext.WaitForExit();
        return text;
    }
}
