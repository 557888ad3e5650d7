/*
 * Shows a paged, zoomable preview of colored text lines and prints them, with a title, optional
 * page numbers and an optional border. DialogInit stores the lines and reads the default printer's
 * orientation and paper aspect, then GeneratePreview draws the current page into a bitmap shown in
 * the picture box. Zoom, page, printer and option changes all lead back to GeneratePreview, often
 * through FrmPrintPreview_SizeChanged. ClassPrintPreviewText does the drawing and paging, both for
 * the preview bitmap and for each printed page. The lines are word-wrapped once into
 * m_saLinesWrapped and reused until m_bLinesAreWrapped is cleared, and m_iCurrentPage with
 * m_iStartRow selects the page that DrawContent draws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace MathSolver
{
    /// <summary>
    /// Print preview form.
    /// </summary>
    public class FrmPrintPreviewText : Form
    {
        /// <summary>
        /// Drag start position.
        /// </summary>
        private Point DragStartPosition = Point.Empty;

        /// <summary>
        /// Language class.
        /// </summary>
        private ClassInit m_tLanguage;

        /// <summary>
        /// Options class.
        /// </summary>
        private ClassOptions m_tOptions;

        /// <summary>
        /// Colors for this form.
        /// </summary>
        private ClassFormColors m_tFormColors;

        /// <summary>
        /// Font for content.
        /// </summary>
        private Font m_tContentFont;

        /// <summary>
        /// Lines to print.
        /// </summary>
        private List<KeyValuePair<string, Color>> m_saLines;

        /// <summary>
        /// Wrapped lines.
        /// </summary>
        private List<KeyValuePair<string, Color>> m_saLinesWrapped;

        /// <summary>
        /// Zoom percentage.
        /// </summary>
        private double m_dZoom;

        /// <summary>
        /// Aspect ratio of a page.
        /// </summary>
        private double m_dFactor;

        /// <summary>
        /// Landscape page format?
        /// </summary>
        private bool m_bLandscape;

        /// <summary>
        /// Are lines already wrapped?
        /// </summary>
        private bool m_bLinesAreWrapped;

        /// <summary>
        /// Current page.
        /// </summary>
        private int m_iCurrentPage;

        /// <summary>
        /// Total count of pages to print.
        /// </summary>
        private int m_iMaxPages;

        /// <summary>
        /// Saved total count of pages.
        /// </summary>
        private int m_iOldMaxPages;

        /// <summary>
        /// Start row of current page.
        /// </summary>
        private int m_iStartRow;

        /// <summary>
        /// String for failed print.
        /// </summary>
        string m_sMPrintFailed;

        /// <summary>
        /// String for no printer.
        /// </summary>
        string m_sMNoPrinter;

        /// <summary>
        /// Printer title.
        /// </summary>
        string m_sPrinterTitle;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// PrdPrint holds the chosen printer's settings; BtnPrint_Click copies them onto
        /// PrdPrintDokument, whose PrintPage handler draws one page per Print call.
        /// </summary>
        private PrintDialog PrdPrint;
        private Panel PnlTop;
        private TextBox EdtTitle;
        private CheckBox ChkAddPageNumbers;
        private CheckBox ChkDrawBorder;
        private Button BtnPrinter;
        private Label LblTitle;
        private Panel PnlButtons;
        private Button BtnPrint;
        private Button BtnOK;
        private Panel PnlPreview;
        private PictureBox PctPreview;
        private Button BtnZoomOut;
        private Button BtnZoomIn;
        private Button BtnNextPage;
        private Button BtnLastPage;
        private Label LblPages;
        private PrintDocument PrdPrintDokument;
        private Label LblPrinter;

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="tFont">Font</param>
        /// <param name="tContentFont">Content font</param>
        /// <param name="tLanguage">Language</param>
        /// <param name="tOptions">Options</param>
        public FrmPrintPreviewText(Font tFont, Font tContentFont, ClassInit tLanguage, ClassOptions tOptions)
        {
            // The controls must exist before the font, colors and language texts below are applied
            // to them.
            InitializeComponent();

            this.Font = tFont;

            m_tContentFont = tContentFont;
            m_tLanguage = tLanguage;
            m_tOptions = tOptions;
            // The form uses a copy of the shared color set, and the preview and button panels are
            // registered on it before AssignColorsToForm applies the colors.
            m_tFormColors = m_tOptions.m_tFormColors.CreateCopy();
            m_tFormColors.AddExcludedControl(PnlPreview);
            m_tFormColors.AddButtonPanel(PnlButtons);
            m_tFormColors.AssignColorsToForm(this);

            // Empty lists let wrapping run on no lines before DialogInit supplies real ones; zoom
            // 1 is the plain fit to the panel.
            m_saLines = new List<KeyValuePair<string, Color>>();
            m_saLinesWrapped = new List<KeyValuePair<string, Color>>();
            m_dZoom = 1;

            // Also loads the no-printer and print-failed messages that DialogInit and
            // BtnPrint_Click show later.
            SetLanguage();
        }

        /// <summary>
        /// Initialize dialog. Store lines to be printed, title, and printer title.
        /// </summary>
        /// <param name="saLines">Lines</param>
        /// <param name="sTitle">Title</param>
        /// <param name="sPrinterTitle">Printer title</param>
        public void DialogInit(List<KeyValuePair<string, Color>> saLines, string sTitle, string sPrinterTitle)
        {
            // The caller's list is kept by reference and only read. Setting the title fires its
            // TextChanged handler, which regenerates the preview.
            m_saLines = saLines;
            EdtTitle.Text = sTitle;
            m_sPrinterTitle = sPrinterTitle;

            // Reading the default printer's settings can throw when no printer is installed; the
            // catch then also disables printing and printer choice, so no print call is made
            // without a printer.
            try
            {
                m_bLandscape = PrdPrint.PrinterSettings.DefaultPageSettings.Landscape;
                // PaperSize is in hundredths of an inch and given in portrait, so A4 (827 x 1169)
                // gives a factor of about 0.707 in both orientations: the landscape preview takes
                // its height as the width times the factor.
                m_dFactor = (double)PrdPrint.PrinterSettings.DefaultPageSettings.PaperSize.Width /
                    PrdPrint.PrinterSettings.DefaultPageSettings.PaperSize.Height;
                // The printer name is shown only when the settings could be read.
                LblPrinter.Text = PrdPrint.PrinterSettings.PrinterName;
            }
            catch (Exception)
            {
                // No printer available, use default print format.
                m_bLandscape = false;
                m_dFactor = ClassPrintPreviewText.CPPRPV_FACTOR_DEF;
                LblPrinter.Text = m_sMNoPrinter;
                BtnPrint.Enabled = false;
                BtnPrinter.Enabled = false;
            }

            // Starting state: the lines must be rewrapped, the view is at page 1 from row 0, and
            // m_iOldMaxPages is 0, so the first GeneratePreview with a nonzero count writes the
            // page range into the print dialog's settings.
            m_bLinesAreWrapped = false;
            m_iCurrentPage = 1;
            m_iStartRow = 0;
            m_iOldMaxPages = 0;
            GeneratePreview();
            m_iOldMaxPages = m_iMaxPages;
            // With a single page both navigation buttons are hidden; this is decided only here.
            if (m_iMaxPages == 1)
            {
                BtnLastPage.Visible = false;
                BtnNextPage.Visible = false;
            }

            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Checkbox changed.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event data</param>
        private void ChkDrawBorder_CheckedChanged(object sender, EventArgs e)
        {
            // Shared handler for both check boxes and for the title box's TextChanged and Leave
            // events. Each of these changes what the header or frame shows, so the current page is
            // redrawn without rewrapping.
            GeneratePreview();
        }

        /// <summary>
        /// Printer button.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event data</param>
        private void BtnPrinter_Click(object sender, EventArgs e)
        {
            bool bOldLandscape;

            // The previous orientation is kept so that a change made in the printer dialog can be
            // detected.
            bOldLandscape = m_bLandscape;
            PrdPrint.ShowDialog();
            LblPrinter.Text = PrdPrint.PrinterSettings.PrinterName;
            m_bLandscape = PrdPrint.PrinterSettings.DefaultPageSettings.Landscape;
            
            if (bOldLandscape != m_bLandscape)
            {
                int iSwap;

                iSwap = PctPreview.Width;
                PctPreview.Width = PctPreview.Height;
                PctPreview.Width = iSwap;

            }


            // Zoom goes back to 1 and the lines are marked for rewrapping, then the size handler
            // recomputes the picture box for the new orientation and regenerates the preview.
            m_dZoom = 1;
            m_bLinesAreWrapped = false;
            FrmPrintPreview_SizeChanged(sender, e);
        }

        /// <summary>
        /// Zoom in button.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event data</param>
        private void BtnZoomIn_Click(object sender, EventArgs e)
        {
            // Each step multiplies the zoom by 1.2 and is refused if the result would reach 2.5.
            // From 1 the steps are 1.2, 1.44, 1.73, 2.07 and 2.49, so five steps in is the limit.
            if ((m_dZoom * 1.2) < 2.5)
            {
                m_dZoom *= 1.2;
                FrmPrintPreview_SizeChanged(sender, e);
            }
        }

        /// <summary>
        /// Zoom out button.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event data</param>
        private void BtnZoomOut_Click(object sender, EventArgs e)
        {
            // Dividing by 1.2 is refused unless the result stays above 0.5. From 1 the steps are
            // 0.83, 0.69 and 0.58, and the next one, 0.48, is rejected.
            if ((m_dZoom / 1.2) > 0.5)
            {
                m_dZoom /= 1.2;
                FrmPrintPreview_SizeChanged(sender, e);
            }
        }

        /// <summary>
        /// Last page button.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event data</param>
        private void BtnLastPage_Click(object sender, EventArgs e)
        {
            // Steps back one page. The start row moves by the fixed row count per page, so page n
            // always starts at row (n - 1) times CPPRV_LINECOUNT.
            if (m_iCurrentPage > 1)
            {
                m_iCurrentPage--;
                m_iStartRow -= ClassPrintPreviewText.CPPRV_LINECOUNT;

                GeneratePreview();
            }
        }

        /// <summary>
        /// Next page button.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event data</param>
        private void BtnNextPage_Click(object sender, EventArgs e)
        {
            // Advances only while a later page exists, and keeps the same row-per-page rule as
            // BtnLastPage_Click.
            if (m_iCurrentPage < m_iMaxPages)
            {
                m_iCurrentPage++;
                m_iStartRow += ClassPrintPreviewText.CPPRV_LINECOUNT;

                GeneratePreview();
            }
        }

        /// <summary>
        /// Print button.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event data</param>
        private void BtnPrint_Click(object sender, EventArgs e)
        {
            // The shown page is saved because the print loop reuses m_iCurrentPage and m_iStartRow
            // to tell PrdPrintDokument_PrintPage which page to draw.
            int iOldPage = m_iCurrentPage;
            int iOldStartRow = m_iStartRow;

            m_iStartRow = 0;
            m_iCurrentPage = 1;

            try
            {
                // Clearing the wrap flag makes the first printed page rewrap the lines to the
                // printer's width; later pages reuse that wrapping.
                PrdPrintDokument.PrinterSettings = PrdPrint.PrinterSettings;
                m_bLinesAreWrapped = false;
                // Each page goes out as its own print job, named after the printer title and page
                // number. The number of jobs is m_iMaxPages as computed by the last preview.
                for (int i = 1; i <= m_iMaxPages; i++)
                {
                    PrdPrintDokument.DocumentName = m_sPrinterTitle + " " + m_iCurrentPage.ToString();
                    PrdPrintDokument.Print();
                    m_iCurrentPage++;
                    m_iStartRow += ClassPrintPreviewText.CPPRV_LINECOUNT;
                }
            }
            catch (Exception)
            {
                // A failure in any job ends the loop, and the remaining pages are not printed.
                MessageBox.Show(m_sMPrintFailed);
            }

            // Restore view.
            m_iCurrentPage = iOldPage;
            m_iStartRow = iOldStartRow;
        }

        /// <summary>
        /// Print a page.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event data</param>
        private void PrdPrintDokument_PrintPage(object sender, PrintPageEventArgs e)
        {
            ClassPrintPreviewText tPrintPreview;
            // Under the default page unit, margin bounds and printable area are both in hundredths
            // of an inch.
            RectangleF rBoundaries = e.MarginBounds;
            RectangleF rPrintableArea = e.PageSettings.PrintableArea;

            // Mono leaves PrintableArea empty, and places text in points whatever the page unit (text
            // in a rectangle shows only in points). There the page bounds, also given in portrait,
            // stand in, turned from hundredths of an inch into points, and the page unit follows.
            if (rPrintableArea.IsEmpty)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                rPrintableArea = new RectangleF(0, 0, e.PageBounds.Width * 0.72F, e.PageBounds.Height * 0.72F);
            }

            // With OriginAtMargins the margin bounds are used. Otherwise PrintableArea is used,
            // which is reported in portrait orientation, so its sides are swapped for landscape.
            // Sizes are floored to whole hundredths of an inch (points under Mono).
            int iWidth = (int)Math.Floor(PrdPrintDokument.OriginAtMargins ? rBoundaries.Width :
                                            e.PageSettings.Landscape ? rPrintableArea.Height : rPrintableArea.Width);
            int iHeight = (int)Math.Floor(PrdPrintDokument.OriginAtMargins ? rBoundaries.Height :
                                            e.PageSettings.Landscape ? rPrintableArea.Width : rPrintableArea.Height);

            // A new drawer is built for each page on the printer's Graphics, using the page's
            // usable size. The DPI value from the options is passed to it here but not in the
            // preview.
            tPrintPreview = new ClassPrintPreviewText(this.Font, m_tContentFont, e.Graphics, iWidth, iHeight);
            tPrintPreview.SetDPIValue(m_tOptions.GetDPIValue());
            // Rewraps only if the flag is clear, so the width used is that of the first page
            // printed after BtnPrint_Click cleared it.
            WrapLines(tPrintPreview.GetContentFont(), iWidth);
            tPrintPreview.SetParameters(m_saLinesWrapped, EdtTitle.Text, ChkAddPageNumbers.Checked,
                                        ChkDrawBorder.Checked);
            // The page is set before anything is drawn, and DrawContent starts at the row that
            // BtnPrint_Click advanced for this job.
            tPrintPreview.SetCurrentPage(m_iCurrentPage);
            tPrintPreview.DrawHeader();
            tPrintPreview.DrawContent(m_iStartRow);

            // Print only the current page.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Form size changed.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event data</param>
        private void FrmPrintPreview_SizeChanged(object sender, EventArgs e)
        {
            // Returns until the constructor has assigned the options, because the layout below
            // needs their DPI scaling.
            if (m_tOptions == null) return;

            // Landscape fits the page to the panel's width and takes the height from the paper
            // factor; portrait fits the page to the height. Example: with a panel 389 high, a
            // scaled margin of 30, zoom 1 and factor 0.707, the picture box becomes 359 high and
            // 253 wide.
            if (m_bLandscape)
            {
                PctPreview.Width = (int)((PnlPreview.Width - m_tOptions.CalcDPIValue(60)) * m_dZoom);
                PctPreview.Height = (int)(PctPreview.Width * m_dFactor);
            }
            else
            {
                PctPreview.Height = (int)((PnlPreview.Height - m_tOptions.CalcDPIValue(30)) * m_dZoom);
                PctPreview.Width = (int)(PctPreview.Height * m_dFactor);
            }

            // The picture box is resized first so that the new bitmap matches its size.
            GeneratePreview();

            // A page smaller than the panel is centered. A larger page keeps its position, and the
            // panel's AutoScroll lets it be scrolled.
            if (PctPreview.Width < PnlPreview.Width) PctPreview.Left = (PnlPreview.Width - PctPreview.Width) / 2;
            if (PctPreview.Height < PnlPreview.Height) PctPreview.Top = (PnlPreview.Height - PctPreview.Height) / 2;

            // BtnOK ends 3 scaled units left of the panel's center, and BtnPrint starts 6 units
            // after BtnOK's right edge. With equal widths (both 110 in the designer), the pair is
            // centered.
            BtnOK.Left = PnlButtons.Width / 2 - (BtnOK.Width + m_tOptions.CalcDPIValue(3));
            BtnPrint.Left = BtnOK.Left + BtnOK.Width + m_tOptions.CalcDPIValue(6);
        }

        /// <summary>
        /// Generate preview in picture box.
        /// </summary>
        private void GeneratePreview()
        {
            try
            {
                // A bitmap the size of the picture box is drawn fresh each time. A zero width or
                // height makes the Bitmap constructor throw, and the catch then falls back to a
                // single page.
                Bitmap bBitmap = new Bitmap(PctPreview.Width, PctPreview.Height);
                Graphics grGraphics = Graphics.FromImage(bBitmap);

                grGraphics.FillRectangle(Brushes.White, 0, 0, PctPreview.Width, PctPreview.Height);
                // The old image is disposed only after the picture box holds the new one, so it
                // never shows a disposed image.
                Image tOldImage = PctPreview.Image;
                PctPreview.Image = bBitmap;
                if (tOldImage != null) tOldImage.Dispose();

                // The picture box size serves as the page size for this drawer.
                ClassPrintPreviewText tPrintPreview = new ClassPrintPreviewText(this.Font, m_tContentFont, ref grGraphics, PctPreview.Width, PctPreview.Height);

                // Wrapping runs at the picture box width only if the flag is clear; otherwise the
                // cached lines are reused until the flag is cleared again.
                WrapLines(tPrintPreview.GetContentFont(), PctPreview.Width);
                tPrintPreview.SetParameters(m_saLinesWrapped, EdtTitle.Text, ChkAddPageNumbers.Checked,
                                            ChkDrawBorder.Checked);
                tPrintPreview.SetCurrentPage(m_iCurrentPage);
                // The page count is read after SetParameters has received the wrapped lines.
                m_iMaxPages = tPrintPreview.GetPageCount();
                tPrintPreview.DrawHeader();
                tPrintPreview.DrawContent(m_iStartRow);
                // Only the Graphics is released; the bitmap stays with the picture box until the
                // next call replaces it.
                grGraphics.Dispose();
                PnlPreview.Refresh();
            }
            catch (Exception)
            {
                // On any drawing failure the view falls back to one page, and the label and page
                // range below are still updated.
                m_iMaxPages = 1;
            }

            LblPages.Text = m_iCurrentPage.ToString() + "/" + m_iMaxPages.ToString();
            // The print dialog's page range is rewritten only when the count changes, to run from
            // 1 to m_iMaxPages, for example 1 to 4 for four pages.
            if (m_iOldMaxPages != m_iMaxPages)
            {
                // Set min/max pages 
                PrdPrint.PrinterSettings.MinimumPage = 1;
                PrdPrint.PrinterSettings.FromPage = 1;
                PrdPrint.PrinterSettings.MaximumPage = m_iMaxPages;
                PrdPrint.PrinterSettings.ToPage = m_iMaxPages;
                m_iOldMaxPages = m_iMaxPages;
            }
        }

        /// <summary>
        /// Wrap lines to viewport.
        /// </summary>
        /// <param name="tFont">Font used to wrap lines</param>
        /// <param name="iWidth">Width of viewport</param>
        private void WrapLines(Font tFont, int iWidth)
        {
            // Caches the result: once the lines are wrapped, later calls ignore both arguments
            // until DialogInit, BtnPrinter_Click or BtnPrint_Click clears the flag.
            if (!m_bLinesAreWrapped)
            {
                m_saLinesWrapped = GetWrappedLines(m_saLines, tFont, iWidth);
                m_bLinesAreWrapped = true;
            }
        }

        /// <summary>
        /// Wrap lines of viewport.
        /// </summary>
        /// <param name="saLines">Lines</param>
        /// <param name="tFont">Font to measure width of lines</param>
        /// <param name="iWidth">Width of viewport</param>
        /// <returns>List of wrapped lines</returns>
        public List<KeyValuePair<string, Color>> GetWrappedLines(List<KeyValuePair<string, Color>> saLines, Font tFont,
                                                                 int iWidth)
        {
            // Each source line becomes one or more output lines, in order, and each keeps the
            // source line's color; an empty list gives an empty result.
            List<KeyValuePair<string, Color>> saLinesNew = new List<KeyValuePair<string, Color>>();

            // Iterate each line.
            for (int i = 0; i < saLines.Count; i++)
            {
                // Get wrapped text of line.
                List<string> saWrapped = GetWrappedText(saLines[i].Key, iWidth, tFont);

                // Iterate wrapped text, adding lines separately.
                for (int j = 0; j < saWrapped.Count; j++)
                    saLinesNew.Add(new KeyValuePair<string, Color>(saWrapped[j], saLines[i].Value));
            }

            return saLinesNew;
        }

        /// <summary>
        /// Secure word wrap for a given width.
        /// </summary>
        /// <param name="sText">String to break up</param>
        /// <param name="dWidth">Width for breaking</param>
        /// <param name="tFont">Font used to measure</param>
        /// <returns>List of wrapped lines</returns>
        public List<string> GetWrappedText(string sText, double dWidth, Font tFont)
        {
            // Splitting on single spaces keeps empty entries, so a run of spaces gives empty words
            // that each still cost the width of one space.
            string[] saWords = sText.Split(new string[] { " " }, StringSplitOptions.None);
            List<string> saLines = new List<string>();
            StringBuilder tLine = new StringBuilder();
            double dActualWidth = 0;

            foreach (string sWord in saWords)
            {
                // Each word is measured with its trailing space and added to a running width. When
                // the sum exceeds dWidth, the line so far is emitted and the word starts the next
                // line with its own width. Example: with dWidth 100 and words 40, 40 and 40 wide,
                // the first two fit at 80, the third brings the sum to 120, so it starts a new
                // line at 40.
                int iWidth = TextRenderer.MeasureText(sWord + " ", tFont).Width;
                dActualWidth += iWidth;
                if (dActualWidth > dWidth)
                {
                    saLines.Add(tLine.ToString());
                    tLine = new StringBuilder();
                    dActualWidth = iWidth;
                }
                // Output lines keep the trailing space after their last word.
                tLine.Append(sWord + " ");
            }

            // The last partial line is added here. An empty input still yields one empty word, so
            // the result is one line holding a single space when that space fits.
            if (tLine.Length > 0) saLines.Add(tLine.ToString());
            return saLines;
        }

        /// <summary>
        /// Set form language-dependant.
        /// </summary>
        private void SetLanguage()
        {
            // Each text is looked up by its key, with the English text as fallback.
            Text = m_tLanguage.EntryGetString("FrmPrint.Caption", "Print preview");
            ChkDrawBorder.Text = m_tLanguage.EntryGetString("FrmPrint.ChkDrawBorder", "Draw border");
            ChkAddPageNumbers.Text = m_tLanguage.EntryGetString("FrmPrint.ChkAddPageNumbers", "Add page numbers");
            LblTitle.Text = m_tLanguage.EntryGetString("FrmPrint.LblTitle", "Title");
            BtnPrinter.Text = m_tLanguage.EntryGetString("FrmPrint.BtnPrinter", "Printer");
            BtnPrint.Text = m_tLanguage.EntryGetString("FrmPrint.BtnPrint", "Print");
            BtnOK.Text = m_tLanguage.EntryGetString("FrmPrint.BtnOK", "OK");

            // These messages are stored for later use, so this must run before DialogInit.
            m_sMNoPrinter = m_tLanguage.EntryGetString("FrmPrint.m_sMNoPrinter", "No printer available!");
            m_sMPrintFailed = m_tLanguage.EntryGetString("FrmPrint.m_sMPrintFailed", "Printing failed!");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Is true if managed resources should be disposed; otherwise false</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base form disposes
            // its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            // Create all controls.
            PrdPrint = new PrintDialog();
            PnlTop = new Panel();
            LblPrinter = new Label();
            LblPages = new Label();
            BtnNextPage = new Button();
            BtnLastPage = new Button();
            BtnZoomOut = new Button();
            BtnZoomIn = new Button();
            LblTitle = new Label();
            BtnPrinter = new Button();
            EdtTitle = new TextBox();
            ChkAddPageNumbers = new CheckBox();
            ChkDrawBorder = new CheckBox();
            PnlButtons = new Panel();
            BtnPrint = new Button();
            BtnOK = new Button();
            PnlPreview = new Panel();
            PctPreview = new PictureBox();
            PrdPrintDokument = new PrintDocument();
            PnlTop.SuspendLayout();
            PnlButtons.SuspendLayout();
            PnlPreview.SuspendLayout();
            ((ISupportInitialize)PctPreview).BeginInit();
            SuspendLayout();

            // 
            // PrdPrint
            // 
            PrdPrint.AllowSomePages = true;
            PrdPrint.UseEXDialog = true;
            // 
            // PnlTop
            // 
            PnlTop.Controls.Add(LblPrinter);
            PnlTop.Controls.Add(LblPages);
            PnlTop.Controls.Add(BtnNextPage);
            PnlTop.Controls.Add(BtnLastPage);
            PnlTop.Controls.Add(BtnZoomOut);
            PnlTop.Controls.Add(BtnZoomIn);
            PnlTop.Controls.Add(LblTitle);
            PnlTop.Controls.Add(BtnPrinter);
            PnlTop.Controls.Add(EdtTitle);
            PnlTop.Controls.Add(ChkAddPageNumbers);
            PnlTop.Controls.Add(ChkDrawBorder);
            PnlTop.Dock = DockStyle.Top;
            PnlTop.Location = new Point(0, 0);
            PnlTop.Name = "PnlTop";
            PnlTop.Size = new Size(623, 74);
            PnlTop.TabIndex = 0;
            // 
            // LblPrinter
            // 
            LblPrinter.AutoSize = true;
            LblPrinter.Location = new Point(326, 49);
            LblPrinter.Name = "LblPrinter";
            LblPrinter.Size = new Size(43, 15);
            LblPrinter.TabIndex = 12;
            LblPrinter.Text = "Printer";
            // 
            // LblPages
            // 
            LblPages.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            LblPages.AutoSize = true;
            LblPages.Location = new Point(445, 49);
            LblPages.Name = "LblPages";
            LblPages.Size = new Size(24, 15);
            LblPages.TabIndex = 11;
            LblPages.Text = "1/1";
            // 
            // BtnNextPage
            // 
            BtnNextPage.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            BtnNextPage.Location = new Point(522, 44);
            BtnNextPage.Name = "BtnNextPage";
            BtnNextPage.Size = new Size(25, 26);
            BtnNextPage.TabIndex = 8;
            BtnNextPage.Text = ">";
            BtnNextPage.UseVisualStyleBackColor = true;
            BtnNextPage.Click += new EventHandler(BtnNextPage_Click);
            // 
            // BtnLastPage
            // 
            BtnLastPage.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            BtnLastPage.Location = new Point(494, 44);
            BtnLastPage.Name = "BtnLastPage";
            BtnLastPage.Size = new Size(25, 26);
            BtnLastPage.TabIndex = 7;
            BtnLastPage.Text = "<";
            BtnLastPage.UseVisualStyleBackColor = true;
            BtnLastPage.Click += new EventHandler(BtnLastPage_Click);
            // 
            // BtnZoomOut
            // 
            BtnZoomOut.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            BtnZoomOut.Location = new Point(586, 44);
            BtnZoomOut.Name = "BtnZoomOut";
            BtnZoomOut.Size = new Size(25, 26);
            BtnZoomOut.TabIndex = 10;
            BtnZoomOut.Text = "-";
            BtnZoomOut.UseVisualStyleBackColor = true;
            BtnZoomOut.Click += new EventHandler(BtnZoomOut_Click);
            // 
            // BtnZoomIn
            // 
            BtnZoomIn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            BtnZoomIn.Location = new Point(558, 44);
            BtnZoomIn.Name = "BtnZoomIn";
            BtnZoomIn.Size = new Size(25, 26);
            BtnZoomIn.TabIndex = 9;
            BtnZoomIn.Text = "+";
            BtnZoomIn.UseVisualStyleBackColor = true;
            BtnZoomIn.Click += new EventHandler(BtnZoomIn_Click);
            // 
            // LblTitle
            // 
            LblTitle.AutoSize = true;
            LblTitle.Location = new Point(207, 6);
            LblTitle.Name = "LblTitle";
            LblTitle.Size = new Size(30, 15);
            LblTitle.TabIndex = 1;
            LblTitle.Text = "Title";
            // 
            // BtnPrinter
            // 
            BtnPrinter.Location = new Point(210, 44);
            BtnPrinter.Name = "BtnPrinter";
            BtnPrinter.Size = new Size(110, 26);
            BtnPrinter.TabIndex = 5;
            BtnPrinter.Text = "Printer";
            BtnPrinter.UseVisualStyleBackColor = true;
            BtnPrinter.Click += new EventHandler(BtnPrinter_Click);
            // 
            // EdtTitle
            // 
            EdtTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            EdtTitle.Location = new Point(329, 3);
            EdtTitle.Name = "EdtTitle";
            EdtTitle.Size = new Size(282, 21);
            EdtTitle.TabIndex = 2;
            EdtTitle.TextChanged += new EventHandler(ChkDrawBorder_CheckedChanged);
            EdtTitle.Leave += new EventHandler(ChkDrawBorder_CheckedChanged);
            // 
            // ChkAddPageNumbers
            // 
            ChkAddPageNumbers.AutoSize = true;
            ChkAddPageNumbers.Location = new Point(5, 48);
            ChkAddPageNumbers.Name = "ChkAddPageNumbers";
            ChkAddPageNumbers.Size = new Size(130, 19);
            ChkAddPageNumbers.TabIndex = 4;
            ChkAddPageNumbers.Text = "Add page numbers";
            ChkAddPageNumbers.UseVisualStyleBackColor = true;
            ChkAddPageNumbers.CheckedChanged += new EventHandler(ChkDrawBorder_CheckedChanged);
            // 
            // ChkDrawBorder
            // 
            ChkDrawBorder.AutoSize = true;
            ChkDrawBorder.Checked = true;
            ChkDrawBorder.CheckState = CheckState.Checked;
            ChkDrawBorder.Location = new Point(5, 5);
            ChkDrawBorder.Name = "ChkDrawBorder";
            ChkDrawBorder.Size = new Size(94, 19);
            ChkDrawBorder.TabIndex = 0;
            ChkDrawBorder.Text = "Draw border";
            ChkDrawBorder.UseVisualStyleBackColor = true;
            ChkDrawBorder.CheckedChanged += new EventHandler(ChkDrawBorder_CheckedChanged);
            // 
            // PnlButtons
            // 
            PnlButtons.Controls.Add(BtnPrint);
            PnlButtons.Controls.Add(BtnOK);
            PnlButtons.Dock = DockStyle.Bottom;
            PnlButtons.Location = new Point(0, 463);
            PnlButtons.Name = "PnlButtons";
            PnlButtons.Size = new Size(623, 42);
            PnlButtons.TabIndex = 1;
            // 
            // BtnPrint
            // 
            BtnPrint.Location = new Point(314, 7);
            BtnPrint.Name = "BtnPrint";
            BtnPrint.Size = new Size(110, 26);
            BtnPrint.TabIndex = 2;
            BtnPrint.Text = "Print";
            BtnPrint.UseVisualStyleBackColor = true;
            BtnPrint.Click += new EventHandler(BtnPrint_Click);
            // 
            // BtnOK
            // 
            BtnOK.DialogResult = DialogResult.OK;
            BtnOK.Location = new Point(198, 7);
            BtnOK.Name = "BtnOK";
            BtnOK.Size = new Size(110, 26);
            BtnOK.TabIndex = 1;
            BtnOK.Text = "OK";
            BtnOK.UseVisualStyleBackColor = true;
            // 
            // PnlPreview
            // 
            PnlPreview.AutoScroll = true;
            PnlPreview.BackColor = Color.DarkGray;
            PnlPreview.Controls.Add(PctPreview);
            PnlPreview.Dock = DockStyle.Fill;
            PnlPreview.Location = new Point(0, 74);
            PnlPreview.Name = "PnlPreview";
            PnlPreview.Size = new Size(623, 389);
            PnlPreview.TabIndex = 2;
            // 
            // PctPreview
            // 
            PctPreview.Location = new Point(176, 13);
            PctPreview.Name = "PctPreview";
            PctPreview.Size = new Size(271, 374);
            PctPreview.TabIndex = 0;
            PctPreview.TabStop = false;
            // 
            // PrdPrintDokument
            // 
            PrdPrintDokument.PrintPage += new PrintPageEventHandler(PrdPrintDokument_PrintPage);
            // 
            // FrmPrintPreviewText
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(623, 505);
            Controls.Add(PnlPreview);
            Controls.Add(PnlButtons);
            Controls.Add(PnlTop);
            Font = new Font("Microsoft Sans Serif", 9F);
            MinimizeBox = false;
            Name = "FrmPrintPreviewText";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Print preview";
            SizeChanged += new EventHandler(FrmPrintPreview_SizeChanged);
            PnlTop.ResumeLayout(false);
            PnlTop.PerformLayout();
            PnlButtons.ResumeLayout(false);
            PnlPreview.ResumeLayout(false);
            ((ISupportInitialize)PctPreview).EndInit();
            
            ResumeLayout(false);
        }
        #endregion

    }
}
