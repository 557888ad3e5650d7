using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MathSolver
{
	partial class FrmGraph
	{
		private IContainer				components;
		private Button					BtnCopy;
		private TabControl				TabMain;
		private TabPage					TabGraph;
		private TabPage					TabValues;
		private PictureBox				PctGraph;
		private Panel					PnlRanges;
		private ComboBox				CbbCounterVariable;
		private Label					LblCounterVariable;
		private ComboBox				CbbCounterRangeStep;
		private Label					LblCounterRangeStep;
		private ComboBox				CbbCounterRangeEnd;
		private Label					LblCounterRangeUntil;
		private ComboBox				CbbCounterRangeBegin;
		private Label					LblCounterRange;
		private Button					BtnDraw;
		private ComboBox				CbbValueRangeEnd;
		private Label					LblValueRangeUntil;
		private ComboBox				CbbValueRangeBegin;
		private Label					LblValueRange;
		private ContextMenuStrip		PopImage;
		private ToolStripMenuItem		PopCopy;
		private ToolStripMenuItem		PopSaveAs;
		private Button					BtnSaveAs;
		private SaveFileDialog			SvdImage;
		private ProgressBar				PrbCalculation;
		private Label					LblColor;
		private Panel					PnlColor;
		private ColorDialog				CldColor;
		private Button					BtnOverdraw;
		private ContextMenuStrip		PopValues;
		private ToolStripMenuItem		PopValuesSelectAll;
		private ToolStripMenuItem		PopValuesCut;
		private ToolStripMenuItem		PopValuesCopy;
		private ToolStripMenuItem		PopValuesPaste;
		private ToolStripSeparator		PopValuesLine01;
		private ToolStripMenuItem		PopValuesUpdateGraph;
		private CheckBox				ChkAxis;
		private CheckBox				ChkGrid;
		private Panel					PnlTop;
		private ComboBox				CbbOtherVariables;
		private Label					LblOtherVariables;
		private ComboBox				CbbSolveByVariable;
		private Label					LblSolveByVariable;
		private TextBox					EdtEquation;
		private Label					LblEquation;
		private ToolStripSeparator		PopValuesLine02;
		private ToolStripMenuItem		PopValuesOpen;
		private ToolStripMenuItem		PopValuesSaveAs;
		private OpenFileDialog			OpdValues;
		private SaveFileDialog			SvdValues;
		private TextBox					EdtValues;
		private TextBox					EdtEquationFinal;
		
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			string[] aRangeItems	= new string[] { "-100", "-90", "-80", "-70", "-60", "-50", "-40", "-30", "-20", "-10", "-5", "-2", "-1", "0", "1", "2", "5", "10", "20", "30", "40", "50", "60", "70", "80", "90", "100" };
			string[] aVariables		= new string[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };
			
			this.components				= new Container();
			this.BtnCopy				= new Button();
			this.TabMain				= new TabControl();
			this.TabGraph				= new TabPage();
			this.PctGraph				= new PictureBox();
			this.PopImage				= new ContextMenuStrip( this.components );
			this.PopCopy				= new ToolStripMenuItem();
			this.PopSaveAs				= new ToolStripMenuItem();
			this.TabValues				= new TabPage();
			this.PopValues				= new ContextMenuStrip( this.components );
			this.PopValuesSelectAll		= new ToolStripMenuItem();
			this.PopValuesCut			= new ToolStripMenuItem();
			this.PopValuesCopy			= new ToolStripMenuItem();
			this.PopValuesPaste			= new ToolStripMenuItem();
			this.PopValuesLine01		= new ToolStripSeparator();
			this.PopValuesUpdateGraph	= new ToolStripMenuItem();
			this.PopValuesLine02		= new ToolStripSeparator();
			this.PopValuesOpen			= new ToolStripMenuItem();
			this.PopValuesSaveAs		= new ToolStripMenuItem();
			this.PnlRanges				= new Panel();
			this.ChkAxis				= new CheckBox();
			this.ChkGrid				= new CheckBox();
			this.BtnOverdraw			= new Button();
			this.PnlColor				= new Panel();
			this.LblColor				= new Label();
			this.PrbCalculation			= new ProgressBar();
			this.CbbValueRangeEnd		= new ComboBox();
			this.LblValueRangeUntil		= new Label();
			this.CbbValueRangeBegin		= new ComboBox();
			this.LblValueRange			= new Label();
			this.CbbCounterVariable		= new ComboBox();
			this.LblCounterVariable		= new Label();
			this.CbbCounterRangeStep	= new ComboBox();
			this.LblCounterRangeStep	= new Label();
			this.CbbCounterRangeEnd		= new ComboBox();
			this.LblCounterRangeUntil	= new Label();
			this.CbbCounterRangeBegin	= new ComboBox();
			this.LblCounterRange		= new Label();
			this.BtnDraw				= new Button();
			this.BtnSaveAs				= new Button();
			this.SvdImage				= new SaveFileDialog();
			this.CldColor				= new ColorDialog();
			this.PnlTop					= new Panel();
			this.CbbOtherVariables		= new ComboBox();
			this.LblOtherVariables		= new Label();
			this.CbbSolveByVariable		= new ComboBox();
			this.LblSolveByVariable		= new Label();
			this.EdtEquation			= new TextBox();
			this.LblEquation			= new Label();
			this.OpdValues				= new OpenFileDialog();
			this.SvdValues				= new SaveFileDialog();
			this.EdtValues				= new TextBox();
			this.EdtEquationFinal		= new TextBox();
			this.TabMain.SuspendLayout();
			this.TabGraph.SuspendLayout();
			( ( ISupportInitialize )this.PctGraph ).BeginInit();
			this.PopImage.SuspendLayout();
			this.TabValues.SuspendLayout();
			this.PopValues.SuspendLayout();
			this.PnlRanges.SuspendLayout();
			this.PnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnCopy
			// 
			this.BtnCopy.Anchor					= AnchorStyles.Bottom;
			this.BtnCopy.Location				= new Point( 167, 429 );
			this.BtnCopy.Name					= "BtnCopy";
			this.BtnCopy.Size					= new Size( 110, 26 );
			this.BtnCopy.TabIndex				= 3;
			this.BtnCopy.Text					= "Copy";
			this.BtnCopy.UseVisualStyleBackColor = true;
			this.BtnCopy.Click					+= new EventHandler( this.PopCopy_Click );
			// 
			// TabMain
			// 
			this.TabMain.Anchor					= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.TabMain.Controls.Add( this.TabGraph );
			this.TabMain.Controls.Add( this.TabValues );
			this.TabMain.Location				= new Point( 0, 75 );
			this.TabMain.Name					= "TabMain";
			this.TabMain.SelectedIndex			= 0;
			this.TabMain.Size					= new Size( 329, 345 );
			this.TabMain.TabIndex				= 1;
			// 
			// TabGraph
			// 
			this.TabGraph.Controls.Add( this.PctGraph );
			this.TabGraph.Location				= new Point( 4, 24 );
			this.TabGraph.Name					= "TabGraph";
			this.TabGraph.Padding				= new Padding( 3 );
			this.TabGraph.Size					= new Size( 321, 317 );
			this.TabGraph.TabIndex				= 0;
			this.TabGraph.Text					= "Graph";
			this.TabGraph.UseVisualStyleBackColor = true;
			// 
			// PctGraph
			// 
			this.PctGraph.ContextMenuStrip		= this.PopImage;
			this.PctGraph.Dock					= DockStyle.Fill;
			this.PctGraph.Location				= new Point( 3, 3 );
			this.PctGraph.Name					= "PctGraph";
			this.PctGraph.Size					= new Size( 315, 311 );
			this.PctGraph.TabIndex				= 0;
			this.PctGraph.TabStop				= false;
			// 
			// PopImage
			// 
			this.PopImage.Items.AddRange( new ToolStripItem[] { this.PopCopy, this.PopSaveAs } );
			this.PopImage.Name					= "PopImage";
			this.PopImage.Size					= new Size( 113, 48 );
			// 
			// PopCopy
			// 
			this.PopCopy.Name					= "PopCopy";
			this.PopCopy.Size					= new Size( 112, 22 );
			this.PopCopy.Text					= "Copy";
			this.PopCopy.Click					+= new EventHandler( this.PopCopy_Click );
			// 
			// PopSaveAs
			// 
			this.PopSaveAs.Name					= "PopSaveAs";
			this.PopSaveAs.Size					= new Size( 112, 22 );
			this.PopSaveAs.Text					= "Save as";
			this.PopSaveAs.Click				+= new EventHandler( this.PopSaveAs_Click );
			// 
			// TabValues
			// 
			this.TabValues.Controls.Add( this.EdtValues );
			this.TabValues.Controls.Add( this.EdtEquationFinal );
			this.TabValues.Location				= new Point( 4, 24 );
			this.TabValues.Name					= "TabValues";
			this.TabValues.Padding				= new Padding( 3 );
			this.TabValues.Size					= new Size( 321, 317 );
			this.TabValues.TabIndex				= 1;
			this.TabValues.Text					= "Values";
			this.TabValues.UseVisualStyleBackColor = true;
			// 
			// PopValues
			// 
			this.PopValues.Items.AddRange( new ToolStripItem[] { this.PopValuesSelectAll, this.PopValuesCut, this.PopValuesCopy, this.PopValuesPaste, this.PopValuesLine01, this.PopValuesUpdateGraph, this.PopValuesLine02, this.PopValuesOpen, this.PopValuesSaveAs } );
			this.PopValues.Name					= "PopValues";
			this.PopValues.Size					= new Size( 212, 170 );
			// 
			// PopValuesSelectAll
			// 
			this.PopValuesSelectAll.Name		= "PopValuesSelectAll";
			this.PopValuesSelectAll.Size		= new Size( 211, 22 );
			this.PopValuesSelectAll.Text		= "Select all";
			this.PopValuesSelectAll.Click		+= new EventHandler( this.PopValuesSelectAll_Click );
			// 
			// PopValuesCut
			// 
			this.PopValuesCut.Name				= "PopValuesCut";
			this.PopValuesCut.Size				= new Size( 211, 22 );
			this.PopValuesCut.Text				= "Cut";
			this.PopValuesCut.Click				+= new EventHandler( this.PopValuesCut_Click );
			// 
			// PopValuesCopy
			// 
			this.PopValuesCopy.Name				= "PopValuesCopy";
			this.PopValuesCopy.Size				= new Size( 211, 22 );
			this.PopValuesCopy.Text				= "Copy";
			this.PopValuesCopy.Click			+= new EventHandler( this.PopValuesCopy_Click );
			// 
			// PopValuesPaste
			// 
			this.PopValuesPaste.Name			= "PopValuesPaste";
			this.PopValuesPaste.Size			= new Size( 211, 22 );
			this.PopValuesPaste.Text			= "Paste";
			this.PopValuesPaste.Click			+= new EventHandler( this.PopValuesPaste_Click );
			// 
			// PopValuesLine01
			// 
			this.PopValuesLine01.Name			= "PopValuesLine01";
			this.PopValuesLine01.Size			= new Size( 208, 6 );
			// 
			// PopValuesUpdateGraph
			// 
			this.PopValuesUpdateGraph.Name		= "PopValuesUpdateGraph";
			this.PopValuesUpdateGraph.Size		= new Size( 211, 22 );
			this.PopValuesUpdateGraph.Text		= "Update graph from values";
			this.PopValuesUpdateGraph.Click		+= new EventHandler( this.PopValuesUpdateGraph_Click );
			// 
			// PopValuesLine02
			// 
			this.PopValuesLine02.Name			= "PopValuesLine02";
			this.PopValuesLine02.Size			= new Size( 208, 6 );
			// 
			// PopValuesOpen
			// 
			this.PopValuesOpen.Name				= "PopValuesOpen";
			this.PopValuesOpen.Size				= new Size( 211, 22 );
			this.PopValuesOpen.Text				= "Open";
			this.PopValuesOpen.Click			+= new EventHandler( this.PopValuesOpen_Click );
			// 
			// PopValuesSaveAs
			// 
			this.PopValuesSaveAs.Name			= "PopValuesSaveAs";
			this.PopValuesSaveAs.Size			= new Size( 211, 22 );
			this.PopValuesSaveAs.Text			= "Save as...";
			this.PopValuesSaveAs.Click			+= new EventHandler( this.PopValuesSaveAs_Click );
			// 
			// PnlRanges
			// 
			this.PnlRanges.Anchor				= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.PnlRanges.BackColor			= SystemColors.Control;
			this.PnlRanges.Controls.Add( this.ChkAxis );
			this.PnlRanges.Controls.Add( this.ChkGrid );
			this.PnlRanges.Controls.Add( this.BtnOverdraw );
			this.PnlRanges.Controls.Add( this.PnlColor );
			this.PnlRanges.Controls.Add( this.LblColor );
			this.PnlRanges.Controls.Add( this.PrbCalculation );
			this.PnlRanges.Controls.Add( this.CbbValueRangeEnd );
			this.PnlRanges.Controls.Add( this.LblValueRangeUntil );
			this.PnlRanges.Controls.Add( this.CbbValueRangeBegin );
			this.PnlRanges.Controls.Add( this.LblValueRange );
			this.PnlRanges.Controls.Add( this.CbbCounterVariable );
			this.PnlRanges.Controls.Add( this.LblCounterVariable );
			this.PnlRanges.Controls.Add( this.CbbCounterRangeStep );
			this.PnlRanges.Controls.Add( this.LblCounterRangeStep );
			this.PnlRanges.Controls.Add( this.CbbCounterRangeEnd );
			this.PnlRanges.Controls.Add( this.LblCounterRangeUntil );
			this.PnlRanges.Controls.Add( this.CbbCounterRangeBegin );
			this.PnlRanges.Controls.Add( this.LblCounterRange );
			this.PnlRanges.Controls.Add( this.BtnDraw );
			this.PnlRanges.Location				= new Point( 328, 99 );
			this.PnlRanges.Name					= "PnlRanges";
			this.PnlRanges.Size					= new Size( 242, 321 );
			this.PnlRanges.TabIndex				= 2;
			// 
			// ChkAxis
			// 
			this.ChkAxis.AutoSize				= true;
			this.ChkAxis.Checked				= true;
			this.ChkAxis.CheckState				= CheckState.Checked;
			this.ChkAxis.Location				= new Point( 126, 236 );
			this.ChkAxis.Name					= "ChkAxis";
			this.ChkAxis.Size					= new Size( 48, 19 );
			this.ChkAxis.TabIndex				= 15;
			this.ChkAxis.Text					= "Axis";
			this.ChkAxis.UseVisualStyleBackColor = true;
			this.ChkAxis.CheckedChanged			+= new EventHandler( this.ChkGrid_CheckedChanged );
			// 
			// ChkGrid
			// 
			this.ChkGrid.AutoSize				= true;
			this.ChkGrid.Checked				= true;
			this.ChkGrid.CheckState				= CheckState.Checked;
			this.ChkGrid.Location				= new Point( 10, 236 );
			this.ChkGrid.Name					= "ChkGrid";
			this.ChkGrid.Size					= new Size( 49, 19 );
			this.ChkGrid.TabIndex				= 14;
			this.ChkGrid.Text					= "Grid";
			this.ChkGrid.UseVisualStyleBackColor = true;
			this.ChkGrid.CheckedChanged			+= new EventHandler( this.ChkGrid_CheckedChanged );
			// 
			// BtnOverdraw
			// 
			this.BtnOverdraw.Anchor				= AnchorStyles.Bottom | AnchorStyles.Left;
			this.BtnOverdraw.Location			= new Point( 7, 289 );
			this.BtnOverdraw.Name				= "BtnOverdraw";
			this.BtnOverdraw.Size				= new Size( 110, 26 );
			this.BtnOverdraw.TabIndex			= 17;
			this.BtnOverdraw.Text				= "Overdraw";
			this.BtnOverdraw.UseVisualStyleBackColor = true;
			this.BtnOverdraw.Click				+= new EventHandler( this.BtnOverDraw_Click );
			// 
			// PnlColor
			// 
			this.PnlColor.BackColor				= Color.Navy;
			this.PnlColor.BorderStyle			= BorderStyle.FixedSingle;
			this.PnlColor.Cursor				= Cursors.Hand;
			this.PnlColor.Location				= new Point( 104, 201 );
			this.PnlColor.Name					= "PnlColor";
			this.PnlColor.Size					= new Size( 71, 23 );
			this.PnlColor.TabIndex				= 13;
			this.PnlColor.Click					+= new EventHandler( this.PnlColor_Click );
			// 
			// LblColor
			// 
			this.LblColor.AutoSize				= true;
			this.LblColor.BackColor				= Color.Transparent;
			this.LblColor.Location				= new Point( 8, 205 );
			this.LblColor.Name					= "LblColor";
			this.LblColor.Size					= new Size( 36, 15 );
			this.LblColor.TabIndex				= 12;
			this.LblColor.Text					= "Color";
			// 
			// PrbCalculation
			// 
			this.PrbCalculation.Anchor			= AnchorStyles.Bottom | AnchorStyles.Left;
			this.PrbCalculation.Location		= new Point( 7, 265 );
			this.PrbCalculation.Name			= "PrbCalculation";
			this.PrbCalculation.Size			= new Size( 226, 18 );
			this.PrbCalculation.TabIndex		= 16;
			this.PrbCalculation.Visible			= false;
			// 
			// CbbValueRangeEnd
			// 
			this.CbbValueRangeEnd.FormattingEnabled = true;
			this.CbbValueRangeEnd.Items.AddRange( aRangeItems );
			this.CbbValueRangeEnd.Location		= new Point( 104, 170 );
			this.CbbValueRangeEnd.Name			= "CbbValueRangeEnd";
			this.CbbValueRangeEnd.Size			= new Size( 71, 23 );
			this.CbbValueRangeEnd.TabIndex		= 11;
			// 
			// LblValueRangeUntil
			// 
			this.LblValueRangeUntil.AutoSize	= true;
			this.LblValueRangeUntil.BackColor	= Color.Transparent;
			this.LblValueRangeUntil.Location	= new Point( 88, 180 );
			this.LblValueRangeUntil.Name		= "LblValueRangeUntil";
			this.LblValueRangeUntil.Size		= new Size( 11, 15 );
			this.LblValueRangeUntil.TabIndex	= 10;
			this.LblValueRangeUntil.Text		= "-";
			// 
			// CbbValueRangeBegin
			// 
			this.CbbValueRangeBegin.FormattingEnabled = true;
			this.CbbValueRangeBegin.Items.AddRange( aRangeItems );
			this.CbbValueRangeBegin.Location	= new Point( 10, 170 );
			this.CbbValueRangeBegin.Name		= "CbbValueRangeBegin";
			this.CbbValueRangeBegin.Size		= new Size( 71, 23 );
			this.CbbValueRangeBegin.TabIndex	= 9;
			// 
			// LblValueRange
			// 
			this.LblValueRange.AutoSize			= true;
			this.LblValueRange.BackColor		= Color.Transparent;
			this.LblValueRange.Location			= new Point( 8, 142 );
			this.LblValueRange.Name				= "LblValueRange";
			this.LblValueRange.Size				= new Size( 115, 15 );
			this.LblValueRange.TabIndex			= 8;
			this.LblValueRange.Text				= "Y-axis (value range)";
			// 
			// CbbCounterVariable
			// 
			this.CbbCounterVariable.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			this.CbbCounterVariable.AutoCompleteCustomSource.AddRange( aVariables );
			this.CbbCounterVariable.DropDownStyle = ComboBoxStyle.DropDownList;
			this.CbbCounterVariable.FormattingEnabled = true;
			this.CbbCounterVariable.Items.AddRange( aVariables );
			this.CbbCounterVariable.Location	= new Point( 193, 14 );
			this.CbbCounterVariable.Name		= "CbbCounterVariable";
			this.CbbCounterVariable.Size		= new Size( 42, 23 );
			this.CbbCounterVariable.TabIndex	= 1;
			// 
			// LblCounterVariable
			// 
			this.LblCounterVariable.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			this.LblCounterVariable.AutoSize	= true;
			this.LblCounterVariable.BackColor	= Color.Transparent;
			this.LblCounterVariable.Location	= new Point( 7, 17 );
			this.LblCounterVariable.Name		= "LblCounterVariable";
			this.LblCounterVariable.Size		= new Size( 96, 15 );
			this.LblCounterVariable.TabIndex	= 0;
			this.LblCounterVariable.Text		= "Counter variable";
			// 
			// CbbCounterRangeStep
			// 
			this.CbbCounterRangeStep.FormattingEnabled = true;
			this.CbbCounterRangeStep.Items.AddRange( new object[] { "0", "0.01", "0.02", "0.05", "0.1", "0.2", "0.5", "0.75", "1", "1.25", "1.5", "1.75", "2", "3", "4", "5", "6", "7", "8", "9", "10" } );
			this.CbbCounterRangeStep.Location	= new Point( 117, 106 );
			this.CbbCounterRangeStep.Name		= "CbbCounterRangeStep";
			this.CbbCounterRangeStep.Size		= new Size( 57, 23 );
			this.CbbCounterRangeStep.TabIndex	= 7;
			// 
			// LblCounterRangeStep
			// 
			this.LblCounterRangeStep.AutoSize	= true;
			this.LblCounterRangeStep.BackColor	= Color.Transparent;
			this.LblCounterRangeStep.Location	= new Point( 6, 109 );
			this.LblCounterRangeStep.Name		= "LblCounterRangeStep";
			this.LblCounterRangeStep.Size		= new Size( 32, 15 );
			this.LblCounterRangeStep.TabIndex	= 6;
			this.LblCounterRangeStep.Text		= "Step";
			// 
			// CbbCounterRangeEnd
			// 
			this.CbbCounterRangeEnd.FormattingEnabled = true;
			this.CbbCounterRangeEnd.Items.AddRange( aRangeItems );
			this.CbbCounterRangeEnd.Location	= new Point( 103, 77 );
			this.CbbCounterRangeEnd.Name		= "CbbCounterRangeEnd";
			this.CbbCounterRangeEnd.Size		= new Size( 71, 23 );
			this.CbbCounterRangeEnd.TabIndex	= 5;
			// 
			// LblCounterRangeUntil
			// 
			this.LblCounterRangeUntil.AutoSize	= true;
			this.LblCounterRangeUntil.BackColor	= Color.Transparent;
			this.LblCounterRangeUntil.Location	= new Point( 87, 80 );
			this.LblCounterRangeUntil.Name		= "LblCounterRangeUntil";
			this.LblCounterRangeUntil.Size		= new Size( 11, 15 );
			this.LblCounterRangeUntil.TabIndex	= 4;
			this.LblCounterRangeUntil.Text		= "-";
			// 
			// CbbCounterRangeBegin
			// 
			this.CbbCounterRangeBegin.FormattingEnabled = true;
			this.CbbCounterRangeBegin.Items.AddRange( aRangeItems );
			this.CbbCounterRangeBegin.Location	= new Point( 9, 77 );
			this.CbbCounterRangeBegin.Name		= "CbbCounterRangeBegin";
			this.CbbCounterRangeBegin.Size		= new Size( 71, 23 );
			this.CbbCounterRangeBegin.TabIndex	= 3;
			// 
			// LblCounterRange
			// 
			this.LblCounterRange.AutoSize		= true;
			this.LblCounterRange.BackColor		= Color.Transparent;
			this.LblCounterRange.Location		= new Point( 7, 49 );
			this.LblCounterRange.Name			= "LblCounterRange";
			this.LblCounterRange.Size			= new Size( 128, 15 );
			this.LblCounterRange.TabIndex		= 2;
			this.LblCounterRange.Text			= "X-axis (counter range)";
			// 
			// BtnDraw
			// 
			this.BtnDraw.Anchor					= AnchorStyles.Bottom | AnchorStyles.Left;
			this.BtnDraw.Location				= new Point( 123, 289 );
			this.BtnDraw.Name					= "BtnDraw";
			this.BtnDraw.Size					= new Size( 110, 26 );
			this.BtnDraw.TabIndex				= 18;
			this.BtnDraw.Text					= "Draw";
			this.BtnDraw.UseVisualStyleBackColor = true;
			this.BtnDraw.Click					+= new EventHandler( this.BtnDraw_Click );
			// 
			// BtnSaveAs
			// 
			this.BtnSaveAs.Anchor				= AnchorStyles.Bottom;
			this.BtnSaveAs.DialogResult			= DialogResult.OK;
			this.BtnSaveAs.Location				= new Point( 291, 429 );
			this.BtnSaveAs.Name					= "BtnSaveAs";
			this.BtnSaveAs.Size					= new Size( 110, 26 );
			this.BtnSaveAs.TabIndex				= 4;
			this.BtnSaveAs.Text					= "Save as";
			this.BtnSaveAs.UseVisualStyleBackColor = true;
			this.BtnSaveAs.Click				+= new EventHandler( this.PopSaveAs_Click );
			// 
			// SvdImage
			// 
			this.SvdImage.Filter				= "(*.JPG)|*.jpg|(*.PNG)|*.png|(*.BMP)|*.bmp";
			// 
			// PnlTop
			// 
			this.PnlTop.BackColor				= SystemColors.Control;
			this.PnlTop.Controls.Add( this.CbbOtherVariables );
			this.PnlTop.Controls.Add( this.LblOtherVariables );
			this.PnlTop.Controls.Add( this.CbbSolveByVariable );
			this.PnlTop.Controls.Add( this.LblSolveByVariable );
			this.PnlTop.Controls.Add( this.EdtEquation );
			this.PnlTop.Controls.Add( this.LblEquation );
			this.PnlTop.Dock					= DockStyle.Top;
			this.PnlTop.Location				= new Point( 0, 0 );
			this.PnlTop.Name					= "PnlTop";
			this.PnlTop.Size					= new Size( 569, 76 );
			this.PnlTop.TabIndex				= 0;
			// 
			// CbbOtherVariables
			// 
			this.CbbOtherVariables.FormattingEnabled = true;
			this.CbbOtherVariables.Items.AddRange( new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "10", "11" } );
			this.CbbOtherVariables.Location		= new Point( 446, 43 );
			this.CbbOtherVariables.Name			= "CbbOtherVariables";
			this.CbbOtherVariables.Size			= new Size( 57, 23 );
			this.CbbOtherVariables.TabIndex		= 5;
			this.CbbOtherVariables.Text			= "1";
			// 
			// LblOtherVariables
			// 
			this.LblOtherVariables.AutoSize		= true;
			this.LblOtherVariables.BackColor	= Color.Transparent;
			this.LblOtherVariables.Location		= new Point( 236, 46 );
			this.LblOtherVariables.Name			= "LblOtherVariables";
			this.LblOtherVariables.Size			= new Size( 131, 15 );
			this.LblOtherVariables.TabIndex		= 4;
			this.LblOtherVariables.Text			= "Fill other variables with";
			// 
			// CbbSolveByVariable
			// 
			this.CbbSolveByVariable.AutoCompleteCustomSource.AddRange( aVariables );
			this.CbbSolveByVariable.DropDownStyle = ComboBoxStyle.DropDownList;
			this.CbbSolveByVariable.FormattingEnabled = true;
			this.CbbSolveByVariable.Items.AddRange( aVariables );
			this.CbbSolveByVariable.Location	= new Point( 166, 43 );
			this.CbbSolveByVariable.Name		= "CbbSolveByVariable";
			this.CbbSolveByVariable.Size		= new Size( 42, 23 );
			this.CbbSolveByVariable.TabIndex	= 3;
			// 
			// LblSolveByVariable
			// 
			this.LblSolveByVariable.AutoSize	= true;
			this.LblSolveByVariable.BackColor	= Color.Transparent;
			this.LblSolveByVariable.Location	= new Point( 13, 46 );
			this.LblSolveByVariable.Name		= "LblSolveByVariable";
			this.LblSolveByVariable.Size		= new Size( 52, 15 );
			this.LblSolveByVariable.TabIndex	= 2;
			this.LblSolveByVariable.Text		= "Solve by";
			// 
			// EdtEquation
			// 
			this.EdtEquation.Anchor				= AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.EdtEquation.Location			= new Point( 166, 10 );
			this.EdtEquation.Name				= "EdtEquation";
			this.EdtEquation.Size				= new Size( 390, 21 );
			this.EdtEquation.TabIndex			= 1;
			// 
			// LblEquation
			// 
			this.LblEquation.AutoSize			= true;
			this.LblEquation.Location			= new Point( 13, 13 );
			this.LblEquation.Name				= "LblEquation";
			this.LblEquation.Size				= new Size( 56, 15 );
			this.LblEquation.TabIndex			= 0;
			this.LblEquation.Text				= "Equation";
			// 
			// OpdValues
			// 
			this.OpdValues.Filter				= "(*.CSV)|*.csv|(*.TXT)|*.txt";
			// 
			// SvdValues
			// 
			this.SvdValues.Filter				= "(*.CSV)|*.csv|(*.TXT)|*.txt";
			// 
			// EdtValues
			// 
			this.EdtValues.ContextMenuStrip		= this.PopValues;
			this.EdtValues.Dock					= DockStyle.Fill;
			this.EdtValues.Location				= new Point( 3, 69 );
			this.EdtValues.Multiline			= true;
			this.EdtValues.Name					= "EdtValues";
			this.EdtValues.ScrollBars			= ScrollBars.Both;
			this.EdtValues.Size					= new Size( 315, 245 );
			this.EdtValues.TabIndex				= 1;
			// 
			// EdtEquationFinal
			// 
			this.EdtEquationFinal.Dock			= DockStyle.Top;
			this.EdtEquationFinal.Location		= new Point( 3, 3 );
			this.EdtEquationFinal.Multiline		= true;
			this.EdtEquationFinal.Name			= "EdtEquationFinal";
			this.EdtEquationFinal.Size			= new Size( 315, 66 );
			this.EdtEquationFinal.TabIndex		= 0;
			// 
			// FrmGraph
			// 
			this.AutoScaleDimensions			= new SizeF( 96F, 96F );
			this.AutoScaleMode					= AutoScaleMode.Dpi;
			this.ClientSize						= new Size( 569, 464 );
			this.Controls.Add( this.PnlTop );
			this.Controls.Add( this.BtnSaveAs );
			this.Controls.Add( this.PnlRanges );
			this.Controls.Add( this.TabMain );
			this.Controls.Add( this.BtnCopy );
			this.Font							= new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( byte )0 );
			this.MinimizeBox					= false;
			this.MinimumSize					= new Size( 585, 503 );
			this.Name							= "FrmGraph";
			this.ShowIcon						= false;
			this.ShowInTaskbar					= false;
			this.StartPosition					= FormStartPosition.Manual;
			this.Text							= "Graph";
			this.FormClosing					+= new FormClosingEventHandler( this.FrmGraph_FormClosing );
			this.ResizeEnd						+= new EventHandler( this.FrmGraph_ResizeEnd );
			this.Resize							+= new EventHandler( this.FrmGraph_Resize );
			this.TabMain.ResumeLayout( false );
			this.TabGraph.ResumeLayout( false );
			( ( ISupportInitialize )this.PctGraph ).EndInit();
			this.PopImage.ResumeLayout( false );
			this.TabValues.ResumeLayout( false );
			this.TabValues.PerformLayout();
			this.PopValues.ResumeLayout( false );
			this.PnlRanges.ResumeLayout( false );
			this.PnlRanges.PerformLayout();
			this.PnlTop.ResumeLayout( false );
			this.PnlTop.PerformLayout();
			this.ResumeLayout( false );
		}
	}
}
