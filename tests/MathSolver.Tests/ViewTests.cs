/*
 * Drives the graph, print preview, help and info dialogs from the main window's menu. Each dialog
 * is modal, so its checks run inside Gui.OnDialog while it is open, and saving the graph nests
 * Gui.OnFileDialog inside that. IsDrawnAt turns a graph point into a pixel position and looks for
 * the blue curve around it. The graph test uses it on the shown picture, on a redrawn one and on
 * the saved PNG file.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MathSolver.Tests
{
    public class ViewTests
    {
        // True when the graph colour lies within two pixels of the graph point (fX, fY)
        static bool IsDrawnAt(Bitmap tGraph, float fX, float fY)
        {
            // The picture spans -20 to 20, so 40 units cover the width. For a picture 400 pixels
            // wide, fX=5 gives (5+20)*400/40 = 250.
            int iX = (int)((fX + 20) * tGraph.Width / 40);
            // Pixel rows grow downwards, so the row is counted from the bottom. For a picture 400
            // pixels high, fY=10 gives 400 - 300 = 100.
            int iY = tGraph.Height - (int)((fY + 20) * tGraph.Height / 40);
            for (int x = iX - 2; x <= iX + 2; x++)
            {
                for (int y = iY - 2; y <= iY + 2; y++)
                {
                    Color tColor = tGraph.GetPixel(x, y);
                    // Strong blue with little red and green is taken as the curve. The 5 by 5
                    // search square allows for rounding and line width.
                    if (tColor.B > 150 && tColor.R < 100 && tColor.G < 100)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Fact]
        public void GraphComputesTheValuesDrawsEditedOnesAndSavesThePicture()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                Gui.Find<TextBox>(Gui.Child(tMain), "EdtEquation").Text = "x=2*y";

                Gui.OnDialog<FrmGraph>(() => Gui.Click(tMain, "MenGraph"), tGraph =>
                {
                    Gui.Find<Button>(tGraph, "BtnDraw").PerformClick();
                    TextBox tValues = Gui.Find<TextBox>(tGraph, "EdtValues");
                    string[] saLines = tValues.Lines.Where(sLine => sLine != "").ToArray();
                    // The counter runs from -20 to 20 in steps of 0.5: 40/0.5 = 80 steps, giving
                    // 81 values. Each line holds the counter and the computed value, with two
                    // decimals each.
                    Assert.Equal(81, saLines.Length);
                    Assert.Equal("-20.00;-40.00", saLines[0]);
                    Assert.Equal("0.50;1.00", saLines[41]);
                    Assert.Equal("20.00;40.00", saLines[80]);
                    Bitmap tImage = (Bitmap)Gui.Find<PictureBox>(tGraph, "PctGraph").Image;
                    // The computed curve passes through counter 5, value 10.
                    Assert.True(IsDrawnAt(tImage, 5, 10));

                    // A negative step, which never reaches the range end, draws with the default
                    Gui.Find<ComboBox>(tGraph, "CbbCounterRangeStep").Text = "-1";
                    Gui.Find<Button>(tGraph, "BtnDraw").PerformClick();
                    // Still 81 values, the same as with the default step.
                    Assert.Equal(81, tValues.Lines.Count(sLine => sLine != ""));

                    tValues.Text = "0;0\r\n10;10\r\n";
                    // Values typed into the box replace the computed ones once the popup entry is
                    // clicked. The new curve runs from (0,0) to (10,10).
                    tValues.ContextMenuStrip.Items.Find("PopValuesUpdateGraph", false).Single().PerformClick();
                    tImage = (Bitmap)Gui.Find<PictureBox>(tGraph, "PctGraph").Image;
                    Assert.True(IsDrawnAt(tImage, 5, 5));
                    // (5,10) lay only on the old curve, so it must now be blank.
                    Assert.False(IsDrawnAt(tImage, 5, 10));

                    // The Save as button under the picture saves it, as PNG by the extension
                    string sFile = Path.Combine(sHome, "graph.png");
                    // Answered from within this dialog's check, which works because OnDialog
                    // stopped its own timer before running the check.
                    Gui.OnFileDialog(() => Gui.Find<Button>(tGraph, "BtnSaveAs").PerformClick(), sFile);
                    using (Bitmap tSaved = new Bitmap(sFile))
                    {
                        // The image format is told by the raw format GUID read from the file, not
                        // by its name.
                        Assert.Equal(ImageFormat.Png.Guid, tSaved.RawFormat.Guid);
                        Assert.True(IsDrawnAt(tSaved, 5, 5));
                    }
                });
            });
        }

        [Fact]
        public void PrintPreviewPagesThroughTheResult()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                // Two pages of 40 lines (ClassPrintPreviewText.CPPRV_LINECOUNT) and one more line
                Gui.Child(tMain).EdtResultAdvanced.Text = string.Join("\r\n", Enumerable.Range(1, 81).Select(i => "line " + i));

                Gui.OnDialog<FrmPrintPreviewText>(() => Gui.Click(tMain, "MenPrint"), tPreview =>
                {
                    Label tPages = Gui.Find<Label>(tPreview, "LblPages");
                    // 81 lines at 40 per page make 40 + 40 + 1, so three pages.
                    Assert.Equal("1/3", tPages.Text);
                    Gui.Find<Button>(tPreview, "BtnNextPage").PerformClick();
                    Gui.Find<Button>(tPreview, "BtnNextPage").PerformClick();
                    Gui.Find<Button>(tPreview, "BtnNextPage").PerformClick();
                    // A third Next on the last page stays at 3/3.
                    Assert.Equal("3/3", tPages.Text);
                    Gui.Find<Button>(tPreview, "BtnLastPage").PerformClick();
                    // The test expects BtnLastPage to step back one page, from 3 to 2.
                    Assert.Equal("2/3", tPages.Text);

                    // No printer on this machine
                    Assert.False(Gui.Find<Button>(tPreview, "BtnPrint").Enabled);
                    Assert.Equal("No printer available!", Gui.Find<Label>(tPreview, "LblPrinter").Text);

                    // The preview keeps its own colour, the button strip has the button colour
                    Assert.Equal(Color.DarkGray, Gui.Find<Panel>(tPreview, "PnlPreview").BackColor);
                    Assert.Equal(SystemColors.Control, Gui.Find<Panel>(tPreview, "PnlButtons").BackColor);
                    Assert.Equal(Color.White, Gui.Find<Panel>(tPreview, "PnlTop").BackColor);
                });

                // An empty result shows the bordered content box with nothing in it
                Gui.Child(tMain).EdtResultAdvanced.Text = "";
                Gui.OnDialog<FrmPrintPreviewText>(() => Gui.Click(tMain, "MenPrint"), tPreview =>
                {
                    Bitmap tPage = (Bitmap)Gui.Find<PictureBox>(tPreview, "PctPreview").Image;
                    // Scans the left tenth of the middle row for a dark pixel, where the left edge
                    // of the box's border is expected.
                    Assert.Contains(Enumerable.Range(0, tPage.Width / 10), x => tPage.GetPixel(x, tPage.Height / 2).R < 100);
                });
            });
        }

        [Fact]
        public void HelpAndInfoShowUsageVersionAndTranslators()
        {
            Gui.Run(sHome =>
            {
                FrmMathSolver tMain = Gui.Start();
                // Available is checked rather than Visible, because Visible stays false for items
                // of a menu that is not dropped down.
                Assert.True(Gui.Menu(tMain, "MenLicense").Available);
                Assert.True(Gui.Menu(tMain, "MenReadMe").Available);

                Gui.OnDialog<FrmHelp>(() => Gui.Click(tMain, "MenUsage"), tHelp =>
                {
                    Assert.StartsWith("Alternate MathSolver is used to calculate equations.", Gui.Find<RichTextBox>(tHelp, "MemHelp").Text);
                });
                Gui.OnDialog<FrmInfo>(() => Gui.Click(tMain, "MenInfo"), tInfo =>
                {
                    Assert.Equal(ClassOptions.MATHSOLV_VERSION, Gui.Find<Label>(tInfo, "LblVersion").Text);
                    Assert.Equal(10, Gui.Find<Panel>(tInfo, "PnlTranslations").Controls.OfType<LinkLabel>().Count());
                    Assert.NotNull(Gui.Find<PictureBox>(tInfo, "ImgDorneNia").Image);
                });
            });
        }
    }
}
