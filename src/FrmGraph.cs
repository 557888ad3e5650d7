/*
 * Plots an equation in one counter variable on a bitmap and lists the computed points as editable
 * text. Draw and Overdraw go through PerformDrawGraph, which asks CalculateRawPoints to prepare
 * the equation and ranges on the UI thread. A worker thread running DoCalculateRawPoints then
 * evaluates the equation at each counter value, filling m_tlRawPoints and the Values text. The UI
 * thread pumps messages until the worker ends. CalculateGraphPointsFromValues then maps the raw
 * points to pixels, and DrawGrid, DrawAxis and DrawGraph paint the bitmap shown in PctGraph.
 * "Update graph from values" parses the Values text back into raw points and redraws without
 * recalculating.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MathSolver
{
	public partial class FrmGraph : Form
	{
		/// <summary>
		/// Drawing defaults: the side space and pen widths are scaled with CalcDPIValue where they
		/// are used, FRMGRAPH_RANGE_DEF gives the starting ranges of -20 to 20, and
		/// FRMGRAPH_STEP_DEF is both the fallback step and the width added to an empty range.
		/// </summary>
		public static int	FRMGRAPH_SIDESPACE		= 10;
		public static int	FRMGRAPH_TOPSPACE		= 20;
		public static int	FRMGRAPH_BOTTOMSPACE	= 20;
		public static int	FRMGRAPH_RANGE_DEF		= 20;
		public static int	FRMGRAPH_PEN_WIDTH		= 1;
		public static int	FRMGRAPH_PEN_WIDTHGRAPH	= 2;
		public static float	FRMGRAPH_STEP_DEF		= 0.5f;

		/// <summary>
		/// Worker running DoCalculateRawPoints; null or finished when no calculation runs.
		/// </summary>
		private Thread				m_tThread;
		private ClassInit			m_tLanguage;
		private ClassOptions		m_tOptions;
		private	ClassAEQuartio		m_tAEQ;
		/// <summary>
		/// Raw points hold equation values; graph points hold the pixel positions derived from them
		/// and are rebuilt on every draw.
		/// </summary>
		private List<ClassPoint>	m_tlRawPoints;
		private List<ClassPoint>	m_tlGraphPoints;
		/// <summary>
		/// Unshifted ranges read by CalculateRawPoints; the worker loop runs from m_tRangeMin.X to
		/// m_tRangeMax.X.
		/// </summary>
		private ClassPoint			m_tRangeMin;
		private ClassPoint			m_tRangeMax;
		/// <summary>
		/// Pixel position of the value 0 on both axes, set by CalculateGraphPointsFromValues and
		/// used by DrawAxis and DrawGrid.
		/// </summary>
		private Point				m_tGraphZeroPoint;
		/// <summary>
		/// Last known window state, so Resize can tell a maximize or restore from an ordinary size
		/// change.
		/// </summary>
		private FormWindowState		m_tWindowState;
		private	string				m_sEquation;
		private	string				m_sEquationStart;
		/// <summary>
		/// Equation after its first solve and after every variable except the solve-by and counter
		/// ones was replaced by the fill value.
		/// </summary>
		private string				m_sEquationToProcess;
		/// <summary>
		/// Localized texts from SetLanguage. m_sMNaN is also the marker that makes a parsed Values
		/// field invalid.
		/// </summary>
		private string				m_sMNoResult;
		private string				m_sMNaN;
		private	char				m_cSolveByVariable;
		private float				m_fStep;
		private bool				m_bNotInitiated;
		/// <summary>
		/// True while DialogInit sets the checkboxes, so their CheckedChanged handler does not
		/// write back into the options.
		/// </summary>
		private bool				m_bDialogInit;
		public	bool				m_bWasMaximized;
		
        public FrmGraph(Font tFont, ClassInit tLanguage, ClassOptions tOptions)
        {
			// Controls must exist before colors, fonts and texts are assigned; DialogInit then
			// overrides the editor fonts set by the form font.
			InitializeComponent();
			
			m_tLanguage		= tLanguage;
			m_tOptions		= tOptions;
			
			m_tOptions.m_tFormColors.AssignColorsToForm(this);
						
			m_tAEQ				= new ClassAEQuartio();
			m_tlRawPoints		= null;
			m_tlGraphPoints		= null;
			m_tRangeMin			= new ClassPoint();
			m_tRangeMax			= new ClassPoint();
			m_fStep				= FRMGRAPH_STEP_DEF;

			m_tThread			= null;
			
			m_bNotInitiated		= true;

			m_bWasMaximized		= false;
			
			Font = tFont;
			
			DialogInit();
			SetLanguage();
        }
		
		private void DialogInit()
		{
			m_bDialogInit = true;
			
			EdtEquation.Font = m_tOptions.m_tEditorFont;
			EdtValues.Font	 = m_tOptions.m_tEditorFont;
						
			m_tWindowState = WindowState;
			
			// The graph pen in DrawGraph takes its color from this panel.
			PnlColor.BackColor = m_tOptions.m_tFormColors.GetCustomColor( "Highlighting3" );
			
			ChkAxis.Checked	= m_tOptions.m_bGraphAxis;
			ChkGrid.Checked	= m_tOptions.m_bGraphGrid;
			
			m_tAEQ.AddNumbers		= false;
			m_tAEQ.AddSpaces		= false;
			m_tAEQ.EquivalentText	= "";
			m_tAEQ.DecimalSeparator	= m_tOptions.m_sDecimalSeparator;
			
			// The range boxes start at "-20" and "20".
			CbbCounterRangeBegin.Text	= Convert.ToString( FRMGRAPH_RANGE_DEF*-1 );
			CbbCounterRangeEnd.Text		= Convert.ToString( FRMGRAPH_RANGE_DEF );
			
			CbbValueRangeBegin.Text	= Convert.ToString( FRMGRAPH_RANGE_DEF*-1 );
			CbbValueRangeEnd.Text	= Convert.ToString( FRMGRAPH_RANGE_DEF );
			
			CbbCounterRangeStep.Text	= Convert.ToString( FRMGRAPH_STEP_DEF, CultureInfo.InvariantCulture );
			
			// The list holds a to z, so index 24 selects "y".
			CbbCounterVariable.SelectedIndex = 'y' - 'a';
			
			m_bDialogInit = false;
		}
		
		/// <summary>
		/// ResizeEnd follows a user drag, so the graph is redrawn once at the final size rather
		/// than on every step.
		/// </summary>
		void FrmGraph_ResizeEnd(object sender, EventArgs e)
		{
			PerformDrawGraph( false, false );
		}
		
		void FrmGraph_Resize(object sender, EventArgs e)
		{
			// Maximize and restore raise Resize without ResizeEnd, so a redraw is done here only
			// when the window state changed.
			if ( WindowState != m_tWindowState )
			{
				PerformDrawGraph( false, false );
				
				m_tWindowState = WindowState;
				
				m_bWasMaximized = m_tWindowState == FormWindowState.Maximized;
			}
		}
		
		void FrmGraph_FormClosing(object sender, FormClosingEventArgs e)
		{			
			// Stops a running worker so it does not call Invoke on a closing form.
			PerformStopThread();
		}
		
		public void SetEquation( string sEquation, char cSolveByVariable )
		{
			m_sEquation			= sEquation;
			m_cSolveByVariable	= cSolveByVariable;
			
			EdtEquation.Text	= sEquation;
			
			// Maps the letter to its list index, e.g. 'x' gives 23; a character outside a to z
			// gives an index the combo box rejects.
			int iIndex	= cSolveByVariable - 'a';
			
			CbbSolveByVariable.SelectedIndex = iIndex;
		}
		
		void ChkGrid_CheckedChanged(object sender, EventArgs e)
		{
			// Skips the calls caused by DialogInit setting the boxes from the options.
			if ( m_bDialogInit )
			{
				return ;
			}
			
			// Both checkboxes share this handler and store both states. No redraw happens here;
			// the change shows on the next draw.
			m_tOptions.m_bGraphAxis	= ChkAxis.Checked;
			m_tOptions.m_bGraphGrid	= ChkGrid.Checked;
		}
		
		void BtnDraw_Click(object sender, EventArgs e)
		{	
			// First use of Draw enables drawing on resize from now on.
			m_bNotInitiated = false;
			PerformDrawGraph( true, false );
		}
		
		void BtnOverDraw_Click(object sender, EventArgs e)
		{
			// Overdraw leaves m_bNotInitiated as it is, so it draws nothing before Draw or Update
			// graph has been used once.
			PerformDrawGraph( true, true );
		}
		
		void PnlColor_Click(object sender, EventArgs e)
		{			
			CldColor.Color	= PnlColor.BackColor;
			
			if ( CldColor.ShowDialog() == DialogResult.OK )
			{
				PnlColor.BackColor = CldColor.Color;
			}
		}
		
		void PopCopy_Click(object sender, EventArgs e)
		{
			try
			{
				// Any failure, such as no image drawn yet, is ignored.
				Clipboard.SetImage( PctGraph.Image );
			}
			catch (Exception)
			{}
		}
		
		void PopSaveAs_Click(object sender, EventArgs e)
		{
			if ( SvdImage.ShowDialog() == DialogResult.OK )
			{
				try
				{
					// The extension picks the format; anything other than .jpg or .png is saved as
					// BMP.
					string sExt = Path.GetExtension( SvdImage.FileName ).ToLower();
					
					if ( sExt == ".jpg" )
					{
						PctGraph.Image.Save( SvdImage.FileName, ImageFormat.Jpeg );
					}
					else if ( sExt == ".png" )
					{
						PctGraph.Image.Save( SvdImage.FileName, ImageFormat.Png );
					}
					else
					{
						PctGraph.Image.Save( SvdImage.FileName, ImageFormat.Bmp );
					}
				}
				catch (Exception)
				{}
			}
		}
		
		void PopValuesSelectAll_Click(object sender, EventArgs e)
		{
			EdtValues.SelectAll();
		}
		
		void PopValuesCut_Click(object sender, EventArgs e)
		{
			EdtValues.Cut();
		}
		
		void PopValuesCopy_Click(object sender, EventArgs e)
		{
			EdtValues.Copy();
		}
		
		void PopValuesPaste_Click(object sender, EventArgs e)
		{
			EdtValues.Paste();
		}
		
		void PopValuesUpdateGraph_Click(object sender, EventArgs e)
		{
			// Each line is meant to hold one point as "x<separator>y", as written by
			// DoCalculateRawPoints.
			string[] aLines = EdtValues.Text.Split( new string[] { ClassOptions.MATHSOLV_LINEFEED }, StringSplitOptions.None );
			string[] aPoints;
			ClassPoint tPoint;
			
			if ( aLines.Length == 0 )
			{
				return ;
			}
			
			m_bNotInitiated = false;
			// The parsed lines replace all earlier raw points.
			m_tlRawPoints	= new List<ClassPoint>();
			
			float fValue;
						
			for ( int x = 0; x < aLines.Length; x++ )
			{
				// Only lines with exactly two fields become points, so empty or malformed lines
				// are skipped.
				aPoints = aLines[ x ].Split( new string[] { m_tOptions.m_sCSVSeparator }, StringSplitOptions.None );
				
				if ( aPoints.Length == 2 )
				{
					tPoint  = new ClassPoint();
					fValue	= 0.0f;
					
					// A field that does not parse leaves the value at 0.
					Single.TryParse( m_tAEQ.ReplaceDecimalSeparatorToInternal( aPoints[ 0 ] ), NumberStyles.Any, CultureInfo.InvariantCulture, out fValue );
					tPoint.X = fValue;
					
					// Only a field equal to the localized NaN text marks the value invalid; text
					// saved under another language is read as 0.
					if ( aPoints[ 0 ] == m_sMNaN )
					{
						tPoint.XIsValid = false;
					}
					
					fValue	= 0.0f;
					Single.TryParse( m_tAEQ.ReplaceDecimalSeparatorToInternal( aPoints[ 1 ] ), NumberStyles.Any, CultureInfo.InvariantCulture, out fValue );
					tPoint.Y = fValue;
					
					if ( aPoints[ 1 ] == m_sMNaN )
					{
						tPoint.YIsValid = false;
					}
					
					m_tlRawPoints.Add( tPoint );
				}
			}
			
			// m_tlRawPoints is set, so the draw keeps these points and scales them with the
			// current range boxes.
			PerformDrawGraph( false, false );
			TabMain.SelectedTab = TabGraph;
		}
		
		void PopValuesOpen_Click(object sender, EventArgs e)
		{
			try
			{
				if ( OpdValues.ShowDialog() == DialogResult.OK )
				{
					// Files are read and written in the charset from the options, and failures are
					// ignored.
					EdtValues.Text = File.ReadAllText( OpdValues.FileName, Encoding.GetEncoding( m_tOptions.m_sCharset ) );
				}
			}
			catch (Exception)
			{}
		}
		
		void PopValuesSaveAs_Click(object sender, EventArgs e)
		{
			try
			{
				if ( SvdValues.ShowDialog() == DialogResult.OK )
				{
					File.WriteAllText( SvdValues.FileName, EdtValues.Text, Encoding.GetEncoding( m_tOptions.m_sCharset ) );
				}
			}
			catch (Exception)
			{}
		}
		
		/// <summary>
		/// Renders the graph into a new bitmap of the picture box size and swaps it into PctGraph.
		/// bRecalculate reruns the equation, and bOverdraw paints on a copy of the current image.
		/// </summary>
		private void PerformDrawGraph( bool bRecalculate, bool bOverdraw )
		{			
			Size tGraphSize = GetGraphBitmapSize();
			
			// Nothing is drawn until Draw or Update graph has been used. Resizes before that leave
			// the picture as it is, and so do resizes while the worker still fills the points:
			// the drawing that started it follows once it ends.
			if ( m_bNotInitiated || !bRecalculate && m_tThread != null && m_tThread.IsAlive )
			{
				return ;
			}
			
			Bitmap	tGraph		= new Bitmap( tGraphSize.Width, tGraphSize.Height );
			Graphics tGraphics	= Graphics.FromImage( tGraph );
			
			// Cleared to the edit color; with overdraw this bitmap is discarded for a copy of the
			// old image.
			tGraphics.Clear( m_tOptions.m_tFormColors.GetColor( ClassFormColors.ColorType.Edit ) );
			
			// With overdraw, grid, axes and the new curve are painted over the existing picture,
			// so earlier curves stay visible.
			if ( bOverdraw && PctGraph.Image != null )
			{
				tGraphics.Dispose();
				tGraph.Dispose();
				tGraph = new Bitmap( PctGraph.Image );
				
				tGraphics = Graphics.FromImage( tGraph );
			}
			
			// Points are also computed when none exist yet, even if no recalculation was asked
			// for.
			if ( bRecalculate || m_tlRawPoints == null  )
			{
				CalculateRawPoints();
			}
			
			CalculateGraphPointsFromValues();
			// Grid first, then axes, then the curve, so the curve lies on top.
			DrawGrid( ref tGraphics );
			DrawAxis( ref tGraphics );
			DrawGraph( ref tGraphics );
			tGraphics.Dispose();
			
			// The old image is disposed only after the new one is shown, so PctGraph never holds a
			// disposed image.
			Image tOldGraph	= PctGraph.Image;
			PctGraph.Image	= tGraph;
			if ( tOldGraph != null )
			{
				tOldGraph.Dispose();
			}
		}
		
		/// <summary>
		/// Aborts a running worker; called on closing and before each new calculation. Any
		/// exception is ignored.
		/// </summary>
		private void PerformStopThread()
		{
			try
			{
				if ( m_tThread != null && m_tThread.IsAlive )
				{
					m_tThread.Abort();
					m_tThread = null;
				}
			}
			catch (Exception)
			{}
		}
		
		/// <summary>
		/// Prepares the equation and ranges on the UI thread, then runs DoCalculateRawPoints on a
		/// worker and waits for it while the progress bar is visible.
		/// </summary>
		private void CalculateRawPoints()
		{			
			PrbCalculation.Visible = true;
			
			try
			{
				m_tAEQ.SolveByVariable	= CbbSolveByVariable.Text[ 0 ];
				
				// An empty equation box is refilled with the text given to SetEquation.
				if ( EdtEquation.Text == "" )
				{
					EdtEquation.Text = m_sEquation;
				}
								
				m_sEquationStart		= EdtEquation.Text;
				EdtEquationFinal.Text	= m_sEquationStart + ClassOptions.MATHSOLV_LINEFEED;
				
				m_sEquationToProcess = m_tAEQ.GetEquationResultFinal( m_sEquationStart );
				
				// Every letter other than the solve-by and counter variables gets the fill value,
				// e.g. "1" by default.
				for ( char cVariable = 'a'; cVariable <= 'z'; cVariable++ )
				{
					if ( cVariable != CbbSolveByVariable.Text[ 0 ] && cVariable != CbbCounterVariable.Text[ 0 ] )
					{
						m_sEquationToProcess = m_tAEQ.ReplaceVariable( m_sEquationToProcess, cVariable, CbbOtherVariables.Text );
					}
				}
                EdtEquationFinal.Text += m_sEquationToProcess + ClassOptions.MATHSOLV_LINEFEED;
				
				// The worker loop reads these fields, so they must be set before it starts.
				GetRanges( ref m_tRangeMin, ref m_tRangeMax );
				Single.TryParse( m_tAEQ.ReplaceDecimalSeparatorToInternal( CbbCounterRangeStep.Text ), NumberStyles.Any, CultureInfo.InvariantCulture, out m_fStep );
				
				// A zero, negative or unparsable step would never reach the range end, so it falls
				// back to the default of 0.5.
				if ( m_fStep <= 0.0f )
				{
					m_fStep = FRMGRAPH_STEP_DEF;
				}
				
				// A second Draw clicked while this loop pumps messages re-enters here and aborts
				// the running worker before starting its own.
				PerformStopThread();
				
				m_tThread = new Thread( new ThreadStart( DoCalculateRawPoints ) );
				m_tThread.Start();
				
				// The worker uses Invoke, which waits for this thread to process messages;
				// DoEvents lets those calls run and keeps the form responsive.
				while ( m_tThread.IsAlive )
				{
					Application.DoEvents();
				}
			}
			catch (Exception)
			{
				// On an exception, such as no solve-by letter selected, no worker runs and the
				// draw goes on with the points already present.
				PrbCalculation.Visible = false;
			}
			
			PrbCalculation.Visible = false;
		}
		
		/// <summary>
		/// Worker thread body. It solves the prepared equation, then substitutes each counter value
		/// and evaluates it, collecting points and the CSV text for the Values tab. Control access
		/// goes through Invoke.
		/// </summary>
		private void DoCalculateRawPoints()
		{
			string sEquation;
			StringBuilder	sbResult	= new StringBuilder( "" );
			string	sFinalEquation		= "";
			string	sValue				= "";
			ClassPoint tRangeMin		= new ClassPoint();
			ClassPoint tRangeMax		= new ClassPoint();
			float	fAddX				= 0.0f;
			float	fAddY				= 0.0f;
			float	fValueY				= 0.0f;
			float	fPosition			= 0.0f;
			bool	bValidValue;
			ClassPoint tRawPoint;
			
			try
			{
				// Both lists start empty, so a failure leaves no points and DrawGraph shows the
				// no-result text.
				m_tlRawPoints		= new List<ClassPoint>();
				m_tlGraphPoints		= new List<ClassPoint>();
				
				// The counter variable is still symbolic here; only it is replaced per step below.
				sEquation = m_tAEQ.GetEquationResultFinal( m_sEquationToProcess );
				
				if ( !m_tAEQ.IsLastEquationSolved() )
				{
					sFinalEquation += "=> " + m_sMNoResult;
				}
				else
				{
					sFinalEquation += "=> " + sEquation;
                   
					// Runs on the UI thread because GetRanges may write into the range boxes. The
					// shifted range sets the bar, e.g. -20 to 20 gives Minimum 0 and Maximum 40.
					Invoke(
						( MethodInvoker )delegate()
						{
							GetRangesAbsolute( ref tRangeMin, ref tRangeMax, ref fAddX, ref fAddY );
							
							PrbCalculation.Minimum	= ( int )tRangeMin.X;
							PrbCalculation.Maximum	= ( int )tRangeMax.X;
							fPosition				= tRangeMin.X;
							PrbCalculation.Value 	= ( int )fPosition;
						}
					);
					
					// With -20 to 20 and step 0.5 this gives 81 points: -20, -19.5 and so on up to
					// 20.
					for ( float fValueX = m_tRangeMin.X; fValueX <= m_tRangeMax.X; fValueX += m_fStep )
					{
						Invoke(
							( MethodInvoker )delegate()
							{
								// Negative values are wrapped in parentheses, e.g. -2.5 becomes
								// "(-2.50)", so a power or subtraction applies to the whole value.
								// "F" writes two decimals.
								if ( fValueX < 0.0f )
								{
									sValue = m_tAEQ.ReplaceVariable( sEquation, CbbCounterVariable.Text[ 0 ], "(" + fValueX.ToString( "F", CultureInfo.InvariantCulture ) + ")" );
								}
								else
								{
									sValue = m_tAEQ.ReplaceVariable( sEquation, CbbCounterVariable.Text[ 0 ], fValueX.ToString( "F", CultureInfo.InvariantCulture ) );
								}
								
								PrbCalculation.Value = ( int )fPosition;
							}
						);
						
						// Invoke returns only after the substitution ran, so sValue holds this
						// step's equation. A value that cannot be computed gives an invalid point.
						bValidValue = m_tAEQ.GetEquationResultValue( sValue, ref fValueY, 0.0f );
						
						tRawPoint = new ClassPoint( fValueX, true, fValueY, bValidValue );
						m_tlRawPoints.Add( tRawPoint );
						
						// CSV line: x and y with '.' replaced by the decimal separator, e.g.
						// "-20,00;400,00" for ',' and ';'. An invalid y is written as the NaN
						// text.
						sValue = fValueX.ToString( "F", CultureInfo.InvariantCulture );
						sbResult.Append( sValue.Replace( ".", m_tOptions.m_sDecimalSeparator ) );
						sbResult.Append( m_tOptions.m_sCSVSeparator );
						
						if ( tRawPoint.YIsValid )
						{
							sValue = fValueY.ToString( "F", CultureInfo.InvariantCulture );
						}
						else
						{
							sValue = m_sMNaN;
						}
						
						sbResult.Append( sValue.Replace( ".", m_tOptions.m_sDecimalSeparator ) + ClassOptions.MATHSOLV_LINEFEED );
						
						// The bar position follows the shifted range. Clamping it to Maximum keeps
						// it in the range that ProgressBar.Value accepts.
						fPosition += m_fStep;
						
						if ( fPosition < PrbCalculation.Minimum || fPosition > PrbCalculation.Maximum )
						{
							fPosition = PrbCalculation.Maximum;
						}
					}
				}
			}
			catch (Exception)
			{
				// Any exception replaces the result line with the no-result text; the values
				// gathered so far are still shown.
				sFinalEquation = "=> " + m_sMNoResult;
			}
			
			// Results are written on the UI thread in one step after the loop.
			this.Invoke(
				( MethodInvoker )delegate()
				{
					EdtEquationFinal.Text += sFinalEquation;
					EdtValues.Text = sbResult.ToString();
				}
			);
		}
		
		/// <summary>
		/// Converts raw points to pixel points on the shifted ranges; returns false with no raw
		/// points.
		/// </summary>
		private bool CalculateGraphPointsFromValues()
		{			
			if ( m_tlRawPoints == null || m_tlRawPoints.Count <= 0 )
			{
				return false;
			}
			
			ClassPoint	tRangeMin		= new ClassPoint();
			ClassPoint	tRangeMax		= new ClassPoint();
			float		fAddX			= 0.0f;
			float		fAddY			= 0.0f;
			GetRangesAbsolute( ref tRangeMin, ref tRangeMax, ref fAddX, ref fAddY );
			
			Size tBitmapSize	= GetGraphBitmapSize();
			// Pixel positions are clamped to five times the bitmap size, so far-off values still
			// give bounded lines.
			Size tMaxSize		= new Size( tBitmapSize.Width * 5, tBitmapSize.Height * 5 );
			
			// Pixels per unit, e.g. width 315 over a range of -20 to 20 gives 315/40 = 7.875.
			float fGraphScaleX	= tBitmapSize.Width;
			fGraphScaleX		/= ( tRangeMax.X - tRangeMin.X );
			
			float fGraphScaleY	= tBitmapSize.Height;
			fGraphScaleY		/= ( tRangeMax.Y - tRangeMin.Y );
			
			// Y is flipped because bitmap rows grow downward. With fAddX 20 and scale 7.875, zero
			// sits at x 157.
			m_tGraphZeroPoint = new Point( ( int )( fAddX*fGraphScaleX ), tBitmapSize.Height - ( int )( fAddY*fGraphScaleY ) );
            
			m_tlGraphPoints = new List<ClassPoint>();
			
			for ( int x = 0; x < m_tlRawPoints.Count; x++ )
			{				
				ClassPoint tGraphPoint = new ClassPoint();
				
				// E.g. x = 0 gives (0+20)*7.875 = 157.5, cut to 157.
				tGraphPoint.X = ( int )( ( m_tlRawPoints[ x ].X + fAddX )*fGraphScaleX );
				
				if ( tGraphPoint.X > tMaxSize.Width )
				{
					tGraphPoint.X = tMaxSize.Width;
				}
				else if ( tGraphPoint.X < ( tMaxSize.Width*-1 ) )
				{
					tGraphPoint.X = tMaxSize.Width*-1;
				}
				
				tGraphPoint.Y = tBitmapSize.Height - ( int )( ( m_tlRawPoints[ x ].Y + fAddY )*fGraphScaleY );
				
				// A value far below the range can overflow the cast or subtraction and wrap to a
				// negative row; Int32.MaxValue sends it to the lower clamp instead.
				if ( ( m_tlRawPoints[ x ].Y + fAddY ) < 0 && tGraphPoint.Y < 0 )
				{
					tGraphPoint.Y = Int32.MaxValue;
				}
				
				if ( tGraphPoint.Y > tMaxSize.Height )
				{
					tGraphPoint.Y = tMaxSize.Height;
				}
				else if ( tGraphPoint.Y < ( tMaxSize.Height*-1 ) )
				{
					tGraphPoint.Y = tMaxSize.Height*-1;
				}
				
				tGraphPoint.TransferValidValues( m_tlRawPoints[ x ] );
				
				m_tlGraphPoints.Add( tGraphPoint );
			}
			
			return true;
		}
		
		/// <summary>
		/// Draws the zero lines when they fall inside the bitmap. The vertical axis is labeled with
		/// the solve-by variable and the horizontal axis with the counter variable.
		/// </summary>
		private void DrawAxis( ref Graphics tGraphics )
		{			
			PointF tPoint = new PointF();
			
			Size tGraphSize	= GetGraphBitmapSize();
			
			if ( m_tlGraphPoints == null || m_tlGraphPoints.Count <= 0 || !ChkAxis.Checked )
			{
				return;
			}
			
			Pen	tGraphPen	= new Pen( m_tOptions.m_tFormColors.GetColor( ClassFormColors.ColorType.EditFont ), m_tOptions.CalcDPIValue( FRMGRAPH_PEN_WIDTH ) );
			Brush tGraphFont	= new SolidBrush( m_tOptions.m_tFormColors.GetColor( ClassFormColors.ColorType.EditFont ) );
			
			if ( m_tGraphZeroPoint.X >= 0 && m_tGraphZeroPoint.X <= tGraphSize.Width )
			{
				tGraphics.DrawLine( tGraphPen, new Point( m_tGraphZeroPoint.X, 0 ), new Point( m_tGraphZeroPoint.X, tGraphSize.Height ) );
			}
			
			tPoint.Y = m_tOptions.CalcDPIValue( FRMGRAPH_SIDESPACE );
			tPoint.X = m_tGraphZeroPoint.X + m_tOptions.CalcDPIValue( FRMGRAPH_SIDESPACE );
			
			// A label too near the right edge (within 50 scaled pixels) or left of the side space
			// is moved to 50 pixels from the right edge.
			if ( tPoint.X > tGraphSize.Width - m_tOptions.CalcDPIValue( 50 ) || tPoint.X < m_tOptions.CalcDPIValue( FRMGRAPH_SIDESPACE ) )
			{
				tPoint.X = tGraphSize.Width - m_tOptions.CalcDPIValue( 50 );
			}
			
			tGraphics.DrawString( CbbSolveByVariable.Text, m_tOptions.m_tEditorFont, tGraphFont, tPoint );
			
			if ( m_tGraphZeroPoint.Y >= 0 && m_tGraphZeroPoint.Y <= tGraphSize.Height )
			{
				tGraphics.DrawLine( tGraphPen, new Point( 0, m_tGraphZeroPoint.Y ), new Point( tGraphSize.Width, m_tGraphZeroPoint.Y ) );
			}
			
			tPoint.X = m_tOptions.CalcDPIValue( FRMGRAPH_SIDESPACE );
			tPoint.Y = m_tGraphZeroPoint.Y + m_tOptions.CalcDPIValue( FRMGRAPH_SIDESPACE );
			
			// The same rule is applied against the bottom edge for the counter variable label.
			if ( tPoint.Y > tGraphSize.Height - m_tOptions.CalcDPIValue( 50 ) || tPoint.Y < m_tOptions.CalcDPIValue( FRMGRAPH_SIDESPACE ) )
			{
				tPoint.Y = tGraphSize.Height - m_tOptions.CalcDPIValue( 50 );
			}
			
			tGraphics.DrawString( CbbCounterVariable.Text, m_tOptions.m_tEditorFont, tGraphFont, tPoint );
			tGraphPen.Dispose();
			tGraphFont.Dispose();
		}
		
		/// <summary>
		/// Draws one grid line per unit, stepping outward from the zero point in both directions
		/// until one step past each edge.
		/// </summary>
		private void DrawGrid( ref Graphics tGraphics )
		{
			ClassPoint	tRangeMin	= new ClassPoint();
			ClassPoint	tRangeMax	= new ClassPoint();
			Pen			tGraphPen	= new Pen( m_tOptions.m_tFormColors.GetCustomColor( "Highlighting4" ),
												m_tOptions.CalcDPIValue( FRMGRAPH_PEN_WIDTH ) );
			float		fAddX		= 0.0f;
			float		fAddY		= 0.0f;
			float		fStepX;
			float		fStepY;
			
			Size tGraphSize		= GetGraphBitmapSize();
			
			if ( m_tlGraphPoints == null || m_tlGraphPoints.Count <= 0 || !ChkGrid.Checked )
			{
				tGraphPen.Dispose();
				return ;
			}
			
			GetRangesAbsolute( ref tRangeMin, ref tRangeMax, ref fAddX, ref fAddY );
			
			// After the shift tRangeMax holds the span, so this gives pixels per unit, e.g. 315/40
			// = 7.875; wide ranges make the lines dense.
			fStepX	= tGraphSize.Width/tRangeMax.X;
			fStepY	= tGraphSize.Height/tRangeMax.Y;
			
			// Starting at the zero point keeps a line on 0 even when 0 lies outside the bitmap.
			for ( float x = m_tGraphZeroPoint.X; x < tGraphSize.Width + fStepX; x += fStepX )
			{				
				tGraphics.DrawLine( tGraphPen, new Point( ( int )x, 0 ), new Point( ( int )x, tGraphSize.Height ) );
			}
			
			for ( float x = m_tGraphZeroPoint.X; x > 0.0f - fStepX; x -= fStepX )
			{				
				tGraphics.DrawLine( tGraphPen, new Point( ( int )x, 0 ), new Point( ( int )x, tGraphSize.Height ) );
			}

			for ( float y = m_tGraphZeroPoint.Y; y < tGraphSize.Height + fStepY; y += fStepY )
			{				
				tGraphics.DrawLine( tGraphPen, new Point( 0, ( int )y ), new Point( tGraphSize.Width, ( int )y ) );
			}
			
			for ( float y = m_tGraphZeroPoint.Y; y > 0.0f - fStepY; y -= fStepY )
			{				
				tGraphics.DrawLine( tGraphPen, new Point( 0, ( int )y ), new Point( tGraphSize.Width, ( int )y ) );
			}
			tGraphPen.Dispose();
		}
		
		/// <summary>
		/// Connects neighboring valid points with the color chosen in PnlColor; without points it
		/// writes the no-result text.
		/// </summary>
		private void DrawGraph( ref Graphics tGraphics )
		{
			Size tGraphSize = GetGraphBitmapSize();
			
			Brush	tGraphFont	= new SolidBrush( m_tOptions.m_tFormColors.GetColor( ClassFormColors.ColorType.EditFont ) );
			Pen		tGraphPen	= new Pen( PnlColor.BackColor, m_tOptions.CalcDPIValue( FRMGRAPH_PEN_WIDTHGRAPH ) );
			
			tGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			
			if ( m_tlGraphPoints == null || m_tlGraphPoints.Count <= 0 )
			{
				// Written at the side space, halfway down.
				tGraphics.DrawString( m_sMNoResult, m_tOptions.m_tEditorFont, tGraphFont, new PointF( m_tOptions.CalcDPIValue( FRMGRAPH_SIDESPACE ), tGraphSize.Height/2 ) );
				tGraphFont.Dispose();
				tGraphPen.Dispose();
				return ;
			}
			
			for ( int x = 0; x < m_tlGraphPoints.Count - 1; x++ )
			{				
				if ( m_tlGraphPoints[ x ].IsValidPoint() && m_tlGraphPoints[ x + 1 ].IsValidPoint() )
				{	
					tGraphics.DrawLine( tGraphPen, m_tlGraphPoints[ x ].ToPointF(), m_tlGraphPoints[ x + 1 ].ToPointF() );
				}
				
				// A valid point followed by an invalid one gets a one-pixel stub, so isolated
				// valid values still show as dots.
				if ( m_tlGraphPoints[ x ].IsValidPoint() && !m_tlGraphPoints[ x + 1 ].IsValidPoint() )
				{	
					tGraphics.DrawLine( tGraphPen, m_tlGraphPoints[ x ].ToPointF(), new PointF( m_tlGraphPoints[ x ].X + 1, m_tlGraphPoints[ x ].Y + 1 ) );
				}
			}
			tGraphFont.Dispose();
			tGraphPen.Dispose();
		}
		
		/// <summary>
		/// The picture box fills its tab, so this follows the form size.
		/// </summary>
		private Size GetGraphBitmapSize()
		{
			return new Size( PctGraph.Width, PctGraph.Height );
		}
		
		/// <summary>
		/// Reads both ranges from the boxes, refilling blank boxes with -20 or 20. Text that does
		/// not parse gives 0.
		/// </summary>
		private void GetRanges( ref ClassPoint tRangeMin, ref ClassPoint tRangeMax )
		{
			float fValue;
			
			if ( CbbCounterRangeBegin.Text == "" )
			{
				CbbCounterRangeBegin.Text = Convert.ToString( FRMGRAPH_RANGE_DEF*-1 );
			}
			
			string	sValueX	= CbbCounterRangeBegin.Text;
			sValueX			= m_tAEQ.ReplaceDecimalSeparatorToInternal( sValueX );
			
			Single.TryParse( sValueX, NumberStyles.Any, CultureInfo.InvariantCulture, out fValue );
			
			if ( CbbValueRangeBegin.Text == "" )
			{
				CbbValueRangeBegin.Text = Convert.ToString( FRMGRAPH_RANGE_DEF*-1 );
			}
			
			string	sValueY	= CbbValueRangeBegin.Text;
			sValueY			= m_tAEQ.ReplaceDecimalSeparatorToInternal( sValueY );
			
			float fValueY;
			
			Single.TryParse( sValueY, NumberStyles.Any, CultureInfo.InvariantCulture, out fValueY );
			
			tRangeMin.X = fValue;
			tRangeMin.Y = fValueY;
			
			if ( CbbCounterRangeEnd.Text == "" )
			{
				CbbCounterRangeEnd.Text = Convert.ToString( FRMGRAPH_RANGE_DEF );
			}
			
			sValueX = CbbCounterRangeEnd.Text;
			sValueX	= m_tAEQ.ReplaceDecimalSeparatorToInternal( sValueX );
			
			Single.TryParse( sValueX, NumberStyles.Any, CultureInfo.InvariantCulture, out fValue );
			
			if ( CbbValueRangeEnd.Text == "" )
			{
				CbbValueRangeEnd.Text = Convert.ToString( FRMGRAPH_RANGE_DEF );
			}
			
			sValueY = CbbValueRangeEnd.Text;
			sValueY	= m_tAEQ.ReplaceDecimalSeparatorToInternal( sValueY );
			
			Single.TryParse( sValueY, NumberStyles.Any, CultureInfo.InvariantCulture, out fValueY );
			
			tRangeMax.X = fValue;
			tRangeMax.Y = fValueY;
			
			// Widening comes before the swap: 5 to 5 becomes 5 to 5.5, and 10 to -10 becomes -10
			// to 10.
			if ( tRangeMin.X == tRangeMax.X )
			{
				tRangeMax.X = tRangeMin.X + FRMGRAPH_STEP_DEF;
			}
			
			if ( tRangeMin.Y == tRangeMax.Y )
			{
				tRangeMax.Y = tRangeMin.Y + FRMGRAPH_STEP_DEF;
			}
			
			if ( tRangeMin.X > tRangeMax.X )
			{
				fValue		 = tRangeMax.X;
				tRangeMax.X	 = tRangeMin.X;
				tRangeMin.X	 = fValue;
			}

			if ( tRangeMin.Y > tRangeMax.Y )
			{
				fValueY		 = tRangeMax.Y;
				tRangeMax.Y	 = tRangeMin.Y;
				tRangeMin.Y	 = fValueY;
			}
		}
		
		/// <summary>
		/// Shifts both ranges so their minimum is 0 and returns the shift added to every value,
		/// e.g. -20 to 20 gives 0 to 40 with fAddX 20, and 10 to 30 gives 0 to 20 with fAddX -10.
		/// </summary>
		private void GetRangesAbsolute( ref ClassPoint tRangeMin, ref ClassPoint tRangeMax, ref float fAddX, ref float fAddY )
		{
			GetRanges( ref tRangeMin, ref tRangeMax );
			
			fAddX = 0.0f;
			
			if ( tRangeMin.X < 0.0f )
			{
				fAddX = Math.Abs( tRangeMin.X );
				
				tRangeMin.X = 0.0f;
				tRangeMax.X += fAddX;
			}
			else if ( tRangeMin.X > 0.0f )
			{
				fAddX = -tRangeMin.X;
				
				tRangeMin.X  = 0.0f;
				tRangeMax.X += fAddX;
			}
			
			fAddY = 0.0f;
			if ( tRangeMin.Y < 0.0f )
			{
				fAddY = Math.Abs( tRangeMin.Y );
				
				tRangeMin.Y = 0.0f;
				tRangeMax.Y += fAddY;
			}
			else if ( tRangeMin.Y > 0.0f )
			{
				fAddY = -tRangeMin.Y;
				
				tRangeMin.Y  = 0.0f;
				tRangeMax.Y += fAddY;
			}
		}
		
		/// <summary>
		/// Loads texts from the language file with English fallbacks.
		/// </summary>
		private void SetLanguage()
		{
			Text							= m_tLanguage.EntryGetString( "FrmGraph.Caption", "Graph" );
			LblEquation.Text				= m_tLanguage.EntryGetString( "FrmGraph.LblEquation", "Equation" );
			LblSolveByVariable.Text			= m_tLanguage.EntryGetString( "FrmGraph.LblSolveByVariable", "Solve by" );
			LblOtherVariables.Text			= m_tLanguage.EntryGetString( "FrmGraph.LblOtherVariables", "Fill other variables with" );
			TabGraph.Text					= m_tLanguage.EntryGetString( "FrmGraph.TabGraph", "Graph" );
			TabValues.Text					= m_tLanguage.EntryGetString( "FrmGraph.TabValues", "Values" );
			LblCounterVariable.Text			= m_tLanguage.EntryGetString( "FrmGraph.LblCounterVariable", "Counter variable" );
			LblCounterRange.Text			= m_tLanguage.EntryGetString( "FrmGraph.LblCounterRange", "X-axis (counter range)" );
			LblCounterRangeStep.Text		= m_tLanguage.EntryGetString( "FrmGraph.LblCounterRangeStep", "Step" );
			LblValueRange.Text				= m_tLanguage.EntryGetString( "FrmGraph.LblValueRuange", "Y-axis (value range)" );
			LblColor.Text					= m_tLanguage.EntryGetString( "FrmGraph.LblColor", "Color" );
			ChkAxis.Text					= m_tLanguage.EntryGetString( "FrmGraph.ChkAxis", "Axis" );
			ChkGrid.Text					= m_tLanguage.EntryGetString( "FrmGraph.ChkGrid", "Grid" );
			BtnDraw.Text					= m_tLanguage.EntryGetString( "FrmGraph.BtnDraw", "Draw" );
			BtnOverdraw.Text				= m_tLanguage.EntryGetString( "FrmGraph.BtnOverdraw", "Overdraw" );
			BtnCopy.Text					= m_tLanguage.EntryGetString( "FrmGraph.BtnOK", "OK" );
			PopCopy.Text					= m_tLanguage.EntryGetString( "FrmGraph.PopCopy", "Copy" );
			PopSaveAs.Text					= m_tLanguage.EntryGetString( "FrmGraph.PopSaveAs", "Save as" );
			PopValuesSelectAll.Text			= m_tLanguage.EntryGetString( "FrmGraph.PopValuesSelectAll", "Select all" );
			PopValuesCut.Text				= m_tLanguage.EntryGetString( "FrmGraph.PopValuesCut", "Cut" );
			PopValuesPaste.Text				= m_tLanguage.EntryGetString( "FrmGraph.PopValuesPaste", "Paste" );
			PopValuesUpdateGraph.Text		= m_tLanguage.EntryGetString( "FrmGraph.PopValuesUpdateGraph", "Update graph values" );
			PopValuesOpen.Text				= m_tLanguage.EntryGetString( "FrmGraph.PopValuesOpen", "Open" );
			
			m_sMNoResult					= m_tLanguage.EntryGetString( "FrmGraph.m_sMNoResult", "No result." );
			// Set here before any Values text is parsed or written.
			m_sMNaN							= m_tLanguage.EntryGetString( "FrmGraph.m_sMNaN", "NaN" );
			
			// These controls reuse the Copy and Save texts, which replaces the "OK" set for
			// BtnCopy above.
			BtnCopy.Text			= PopCopy.Text;
			PopValuesCopy.Text		= PopCopy.Text;
			PopValuesSaveAs.Text	= PopSaveAs.Text;
			BtnSaveAs.Text			= PopSaveAs.Text;
		}
	}
}
