namespace MathSolver
{
	/// <summary>
	/// This module acts as a printing previewer for PrintPreviewControl objects.
	/// </summary>
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	/// <summary>
	/// Draws one page at a time. Call SetParameters before any paging or drawing call, then
	/// DrawHeader and DrawContent for each page.
	/// </summary>
	class ClassPrintPreviewText
	{
		// Draw and content members
		private Graphics m_tGraphic;
		public static int CPPRV_LINECOUNT = 40;
		private List<KeyValuePair<string, Color>> m_saLines;
		private int m_iGraphicWidth, m_iGraphicHeight;

		// Header members
		public static string CPPRV_TITLE_DEF = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		private string m_sTitle;
		public static bool CPPRV_ADDPAGENUMBERS_DEF = false;
		private bool m_bAddPageNumbers;
		public static bool CPPRV_DRAWBORDER_DEF = true;
		private bool m_bDrawBorder;

		public static bool CPPRV_DRAWLINES_DEF = true;

		public static Double CPPRPV_FACTOR_DEF = 0.707442;

		// Font and DPI
		public static float CPPRV_HEADER_FONT_PERC = 0.0170f;
		public static float CPPRV_HEADERPAGES_FONT_PERC = 0.0156f;
		public static float CPPRV_CONTENT_FONT_PERC = 0.0111f;
		public static int CPPRV_DEF_DPI = 96;
		private Font m_tFont;
		private Font m_tContentFont;
		private int m_iDPIValue;

		// Pages
		private int m_iCurrentPageIndex;


		public ClassPrintPreviewText(Font tFont, Font tContentFont, ref Graphics tGraphic, int iWidth, int iHeight)
		{
			m_tFont = tFont;
			m_tContentFont = tContentFont;
			m_tGraphic = tGraphic;
			m_iGraphicWidth = iWidth;
			m_iGraphicHeight = iHeight;

			m_sTitle = CPPRV_TITLE_DEF;
			m_bAddPageNumbers = CPPRV_ADDPAGENUMBERS_DEF;
			m_bDrawBorder = CPPRV_DRAWBORDER_DEF;

			m_iCurrentPageIndex = 1;
			m_iDPIValue = CPPRV_DEF_DPI;
		}

		// Constructor
		public ClassPrintPreviewText(Font tFont, Font tContentFont, Graphics tGraphic, int iWidth, int iHeight)
		{
			m_tFont = tFont;
			m_tContentFont = tContentFont;
			m_tGraphic = tGraphic;
			m_iGraphicWidth = iWidth;
			m_iGraphicHeight = iHeight;

			m_sTitle = CPPRV_TITLE_DEF;
			m_bAddPageNumbers = CPPRV_ADDPAGENUMBERS_DEF;
			m_bDrawBorder = CPPRV_DRAWBORDER_DEF;

			m_iCurrentPageIndex = 1;
		
		}


		// Methods

		// Main method of this class will be SetParameters, it will contain the pages of the content and some options
		public void SetParameters(List<KeyValuePair<string, Color>> saLines, string sTitle, bool bAddPageNumbers, bool bDrawBorder)
		{
			m_saLines = saLines;
			m_sTitle = sTitle;            
			m_bAddPageNumbers = bAddPageNumbers;
			m_bDrawBorder = bDrawBorder;

		}

		public void SetDPIValue(int iDPIValue)
		{
			m_iDPIValue = iDPIValue;
			// Zero or negative DPI falls back to 96.
			if (m_iDPIValue <= 0)
			{
				m_iDPIValue = CPPRV_DEF_DPI;
			}
		}

		public int CalcDPIValue(int iOriginValue)
		{
			if (m_iDPIValue > CPPRV_DEF_DPI)
			{
				// Multiplying before dividing keeps integer precision. At 300 DPI, 10 becomes
				// 10*300/96 = 31. Values at or below 96 DPI stay unchanged.
				return (iOriginValue * m_iDPIValue / CPPRV_DEF_DPI);
			}
			else
			{
				return iOriginValue;
			}
		}

		// Global size for every page
		public int GetPageCount()
		{
			int iLastIndex = 0;
			int iPageIndex = 1;

			// Always gives at least one page, even with no lines. With 40 rows per page, 40 lines
			// make 1 page and 41 make 2.
			while (m_saLines.Count > iLastIndex + CPPRV_LINECOUNT)
			{
				iLastIndex += CPPRV_LINECOUNT;
				iPageIndex++;
			}

			return iPageIndex;
		}

		// Accessors management for page controller

		public int GetCurrentPage()
		{
			return m_iCurrentPageIndex;
		}

		public void SetCurrentPage(int iPage)
		{
			// A page outside 1..GetPageCount() falls back to page 1 instead of the nearest valid
			// page.
			if ((iPage < 1) || (iPage > GetPageCount()))
			{
				m_iCurrentPageIndex = 1;
			}
			else
			{
				m_iCurrentPageIndex = iPage;
			}
		}

		// Draw the header of the page
		public void DrawHeader()
		{
			int iTextWidth;
			int HF_DIVISION_HEIGHT = 17;
			// With 40 rows this divides by 20, so an 800 px width gives a 40 px margin.
			// CPPRV_LINECOUNT must stay above 20 or this divides by zero.
			int iMargin = m_iGraphicWidth / (CPPRV_LINECOUNT - 20);

			string sText;
			Point tFirstPoint, tSecondPoint;
			Font tTmpFont;
			Brush tBrush;
			Pen tPen;
			SizeF tTextSize;

			// The font follows the page height: 1100 px gives an 18.7 px title.
			float fFontSize = m_iGraphicHeight * CPPRV_HEADER_FONT_PERC;

			tTmpFont = new Font(m_tFont.Name, fFontSize, m_tFont.Style, GraphicsUnit.Pixel);

			tBrush = new SolidBrush(Color.Black);
			tPen = new Pen(tBrush);

			sText = m_sTitle;
			tTextSize = m_tGraphic.MeasureString(sText, tTmpFont);
			iTextWidth = (int)tTextSize.Width;

			// Centres the title and ends it one font height above the header band, which sits at a
			// seventeenth of the height.
			m_tGraphic.DrawString(sText, tTmpFont, tBrush, (m_iGraphicWidth - iTextWidth) / 2, (m_iGraphicHeight / HF_DIVISION_HEIGHT) - (tTmpFont.Height));


			tFirstPoint = new Point(iMargin, m_iGraphicHeight / HF_DIVISION_HEIGHT + iMargin);
			tSecondPoint = new Point(m_iGraphicWidth - iMargin, m_iGraphicHeight / HF_DIVISION_HEIGHT + iMargin);

			m_tGraphic.DrawLine(tPen, tFirstPoint, tSecondPoint);

			// bAddPageNumers man that the user wants to show page numers
			if (m_bAddPageNumbers)
			{
				fFontSize = m_iGraphicHeight * CPPRV_HEADERPAGES_FONT_PERC;
				tTmpFont.Dispose();
				tTmpFont = new Font(m_tFont.Name, fFontSize, m_tFont.Style, GraphicsUnit.Pixel);

				// Shown as "(2 / 5)" at the right margin.
				sText = "(" + m_iCurrentPageIndex.ToString() + " / " + GetPageCount().ToString() + ")";
				tTextSize = m_tGraphic.MeasureString(sText, tTmpFont);
				iTextWidth = (int)tTextSize.Width;

				m_tGraphic.DrawString(sText, tTmpFont, tBrush, m_iGraphicWidth - iMargin - (iTextWidth),
									(m_iGraphicHeight / HF_DIVISION_HEIGHT) - (2 * (m_iGraphicHeight / 45)));
			}
			tTmpFont.Dispose();
			tBrush.Dispose();
			tPen.Dispose();
		}

		// Main function where we draw the content rows of one page in a single column
		public int DrawContent(int iStartRow)
		{
			int HF_DIVISION_HEIGHT = 12;
			int iMargin = m_iGraphicWidth / (CPPRV_LINECOUNT - 20);
			int iCxPos, iCyPos;
			int iHeight;
			bool bFinal = false;

			int i, j, k;
			double fFactor = 100;
			string sText;

			Point tFirstPoint, tSecondPoint;
			Rectangle tContentRectangle, tBoxRectangle;
			Font tTmpFont;
			Brush tBrush;
			Pen tPen;

			// We use this class for not wordwrapping in case that the text is too big
			StringFormat tFormat = new StringFormat();
			tFormat.Trimming = StringTrimming.EllipsisCharacter;

			int iFactor;


			// Calculate size for tContentRectangle
			iHeight = m_iGraphicHeight - ((m_iGraphicHeight / HF_DIVISION_HEIGHT) + (2 * iMargin));
			// The row height is truncated to whole pixels. With height 1100 and width 850, the
			// margin is 42, the area is 1100-91-84 = 925, and each row is 23 px.
			iHeight = iHeight / CPPRV_LINECOUNT;

			// Build the content rectangle
			tContentRectangle = new Rectangle(iMargin, (m_iGraphicHeight / HF_DIVISION_HEIGHT) + iMargin, m_iGraphicWidth - (2 * iMargin), ((iHeight) * CPPRV_LINECOUNT));

			tTmpFont = GetContentFont();

			// Prepare colors and objects to draw the rectangles and the text
			tBrush = new SolidBrush(Color.Black);
			tPen = new Pen(Color.Black);

			j = iStartRow;

			// An empty list leaves the content box empty.
			for (i = 0; i < CPPRV_LINECOUNT && j < m_saLines.Count; i++)
			{
				// Position of the text in the row
				iCxPos = iMargin;

				// The content height is iHeight*CPPRV_LINECOUNT, so this step equals iHeight.
				iCyPos = (tContentRectangle.Top + (i * (tContentRectangle.Height / CPPRV_LINECOUNT)) + 1);

				// P + 1
				iCxPos += 1;

				// Name
				sText = m_saLines[j].Key;
				// fFactor of 100 makes each row box span the full content width.
				iFactor = (int)((fFactor * tContentRectangle.Width) / 100);
				if (m_saLines[j].Value != Color.Transparent)
				{
					Rectangle tRowRectangle = new Rectangle(iCxPos, iCyPos, iFactor, iHeight);
					Brush tRowBrush = new SolidBrush(m_saLines[j].Value);
					m_tGraphic.FillRectangle(tRowBrush, tRowRectangle);
					tRowBrush.Dispose();
				}

				// The text box is 1.3 times the font size high. Longer text ends with an ellipsis
				// instead of wrapping.
				m_tGraphic.DrawString(sText, tTmpFont, tBrush, new Rectangle(iCxPos, iCyPos, iFactor, (int)Math.Ceiling(tTmpFont.Size*1.3)), tFormat);
				j++;

				//nao desenhar mais linhas
				if (j >= m_saLines.Count)
				{
					bFinal = true;
					break;
				}
				if (bFinal)
					break;
			}

			/// Draw vertical border lines (2)
			iCxPos = iMargin;

			for (k = 0; k <= 1; k++)
			{
				if (k == 1)
				{
					iCxPos = tContentRectangle.Right;

				}

				// First point

				iCyPos = tContentRectangle.Top;

				tFirstPoint = new Point(iCxPos, iCyPos);

				// Second point
				iCyPos = tContentRectangle.Bottom;
				tSecondPoint = new Point(iCxPos, iCyPos);
				if (m_bDrawBorder)
				{
					m_tGraphic.DrawLine(tPen, tFirstPoint, tSecondPoint);
				}

				iFactor = (int)((fFactor * tContentRectangle.Width) / 100);
				iCxPos += iFactor;

			}

			/// Draw horizontal border lines
			for (k = 0; k <= CPPRV_LINECOUNT; k++)
			{
				iCxPos = iMargin;

				iCyPos = (tContentRectangle.Top + (k * (tContentRectangle.Height / CPPRV_LINECOUNT)));
				tFirstPoint = new Point(iCxPos, iCyPos);

				iCxPos = m_iGraphicWidth - iMargin;
				tSecondPoint = new Point(iCxPos, iCyPos);

				// Only the top, the bottom and the line under the last row are drawn, so there are
				// no lines between rows.
				if ((k == 0) || (k == CPPRV_LINECOUNT) || (k + iStartRow == m_saLines.Count))
				{
					if (m_bDrawBorder)
						m_tGraphic.DrawLine(tPen, tFirstPoint, tSecondPoint);
				}


			}


			// we draw a white rectangle over empty space
			if (bFinal)
			{
				// hay espacio libre
				tBoxRectangle = new Rectangle(iMargin - 1, (m_iGraphicHeight / HF_DIVISION_HEIGHT) + iMargin + ((i + 1) * (iHeight)) + 1, m_iGraphicWidth - (2 * iMargin) + 2, iHeight * (CPPRV_LINECOUNT - i) + 1);
				// The box starts 1 px under the closing line, so that line stays visible. It
				// widens by 1 px on each side to cover the vertical borders below it.
				m_tGraphic.FillRectangle(Brushes.White, tBoxRectangle);
			}
			tFormat.Dispose();
			tTmpFont.Dispose();
			tBrush.Dispose();
			tPen.Dispose();


			// Return the j file for the next iteration
			return j;
		}

		// All designed fonts for this print are based on the size of the printing page
		public Font GetContentFont()
		{
			// 1100 px of height gives 12.2 px content text.
			float fContentFontSize = m_iGraphicHeight * CPPRV_CONTENT_FONT_PERC;

			return new Font(m_tContentFont.Name, fContentFontSize, m_tContentFont.Style, GraphicsUnit.Pixel);
		}

	}

}
