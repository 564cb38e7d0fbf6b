/*
 * A colour picker form with two views: a grid of eight columns by six rows of preset colours, and
 * an RGB panel where paired number fields and sliders set each channel. Show seeds the dialog with
 * a colour, runs it modally and, only when it ends with OK, writes the chosen colour back.
 * Clicking a swatch, the Wybierz button or the colour preview ends the dialog with OK; the Anuluj
 * menu item ends it with Cancel. The grid's cell rectangles are recomputed on resize and shared by
 * painting and hit-testing. Every path that picks a colour ends in the preview panel, whose back
 * colour is the result.
 */
using System;
using System.Drawing;

using System.ComponentModel;
using System.Windows.Forms;

namespace solnevo.Dialogs
{
	/// <summary>
	/// Summary description for TColorDialog.
	/// </summary>
	public class TColorDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// IleCol times IleRow must equal the length of tblKolory, because rItems is sized from the
		/// table and filled from the grid.
		/// </summary>
		private static int IleCol = 8;
		private static int IleRow = 6;

		private Rectangle[] rItems;

		#region Zestaw predefiniowanych kolorów

		/// <summary>
		/// Each run of six entries fills one column, top to bottom, because a cell's index is
		/// x*IleRow+y; for example, index 8 lands in column 1, row 2.
		/// </summary>
		private static Color[] tblKolory =	{	Color.FromArgb(255,255,255),//biały 
																		Color.FromArgb(224,224,224),
																		Color.FromArgb(192,192,192),//srebrny
																		Color.FromArgb(128,128,128),//szary
																		Color.FromArgb(64,64,64),		//ciemnoszary
																		Color.FromArgb(0,0,0),			//czarny

																		Color.FromArgb(192,192,255),
																		Color.FromArgb(128,128,255),
																		Color.FromArgb(0,0,255),		//niebieski
																		Color.FromArgb(0,0,192),
																		Color.FromArgb(0,0,128),
																		Color.FromArgb(0,0,64),
																		
																		Color.FromArgb(192,224,255),
																		Color.FromArgb(128,192,255),
																		Color.FromArgb(0,128,255),
																		Color.FromArgb(0,64,192),
																		Color.FromArgb(0,64,128),
																		Color.FromArgb(64,64,128),

																		Color.FromArgb(192,255,255),
																		Color.FromArgb(128,255,255),
																		Color.FromArgb(0,255,255),	//zielonkawy
																		Color.FromArgb(0,192,192),
																		Color.FromArgb(0,128,128),
																		Color.FromArgb(0,64,64),

																		Color.FromArgb(192,255,192),
																		Color.FromArgb(128,255,128),
																		Color.FromArgb(0,255,0),
																		Color.FromArgb(0,192,0),
																		Color.FromArgb(0,128,0),
																		Color.FromArgb(0,64,0),

																		Color.FromArgb(255,255,192),
																		Color.FromArgb(255,255,128),
																		Color.FromArgb(255,255,0),
																		Color.FromArgb(192,192,0),
																		Color.FromArgb(128,128,0),
																		Color.FromArgb(64,64,0),

																		Color.FromArgb(255,192,192),
																		Color.FromArgb(255,128,128),
																		Color.FromArgb(255,0,0),		//czerwony
																		Color.FromArgb(192,0,0),
																		Color.FromArgb(128,0,0),
																		Color.FromArgb(64,0,0),

																		Color.FromArgb(255,192,255),
																		Color.FromArgb(255,128,255),
																		Color.FromArgb(255,0,255),	//różowy
																		Color.FromArgb(192,0,192),
																		Color.FromArgb(128,0,128),
																		Color.FromArgb(64,0,64)	};

		#endregion

		private MainMenu mainMenu1;
		private MenuItem miAnuluj;
		private PictureBox pbKolory;
		private Panel PanelRGB;
		private NumericUpDown nR;
		private TrackBar tbR;
		private Panel PanelRGB_Kolor;
		private MenuItem miTryb;
		private Label label1;
		private Button bPanelRGB_OK;
		private Label label3;
		private NumericUpDown nB;
		private TrackBar tbB;
		private Label label2;
		private NumericUpDown nG;
		private TrackBar tbG;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public Color SelectedColor
		{
			// The result is the preview's back colour, so a grid pick counts only because it goes
			// through the setter.
			get { return PanelRGB_Kolor.BackColor; }
			set

			{
				// The number fields are set before the sliders and both are set explicitly,
				// because a slider copies nothing to its number field unless it has focus.
				nR.Value = value.R;
				nG.Value = value.G;
				nB.Value = value.B;

				tbR.Value = value.R;
				tbG.Value = value.G;
				tbB.Value = value.B;

				PanelRGB_Odswiez();
			}
		}

		/// <summary>
		/// Holds the current view: true shows the swatch grid and false the RGB panel.
		/// </summary>
		bool FTrybTabeli;
		private bool TrybTabeli
		{
			get { return FTrybTabeli; }
			set
			{
				// Both views are docked to fill the form, so exactly one is made visible at a
				// time.
				FTrybTabeli = value;

				pbKolory.Visible = FTrybTabeli;
				PanelRGB.Visible = !FTrybTabeli;
			}
		}
		
		public TColorDialog()
		{
			rItems = new Rectangle[tblKolory.Length];
			// Runs before InitializeComponent, so these first cells come from the form's default
			// client size; the picture box's Resize event recomputes them later.
			BMP_OdswiezRecty();

			InitializeComponent();

			// Set only after InitializeComponent, because the setter writes to the number fields,
			// sliders and preview, which must exist first.
			SelectedColor = Color.Black;

			pbKolory.Dock = DockStyle.Fill;
			PanelRGB.Dock = DockStyle.Fill;
			// The dialog opens in grid mode.
			TrybTabeli = true;

			Win32.pf_FullScreen(this, true);

		}

		public static bool Show(ref Color Kolor)
		{
			bool fn_result = false;

			TColorDialog dlgColor = new TColorDialog();
			try {
				// Seeding the colour also sets the RGB panel, so switching views starts from the
				// caller's colour.
				dlgColor.SelectedColor = Kolor;

				fn_result = (dlgColor.ShowDialog() == DialogResult.OK);

				if (fn_result) {
					Kolor = dlgColor.SelectedColor;
				}
			}
			finally {
				// Disposed in finally, so the form is released even if ShowDialog throws.
				dlgColor.Dispose();
			}

			return fn_result;
		}

		public void BMP_OdswiezRecty()
		{			
			// Cell size comes from the form's client area, which the docked picture box fills (it
			// does not exist yet on the first call), and integer division drops the remainder;
			// for a 240-pixel width that gives 30-pixel columns, and any leftover strip on the
			// right or bottom belongs to no swatch.
			int szer = this.ClientSize.Width / IleCol;
			int wys = this.ClientSize.Height / IleRow;

			for(int x=0; x<IleCol; x++)
				for(int y=0; y<IleRow; y++)
				{
					// With 240 by 294, a cell is 30 by 49 pixels, so cell 8 is the rectangle at
					// (30, 98).
					rItems[x*IleRow+y] = new Rectangle(x*szer, y*wys, szer, wys);
				}
		}

		
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
		}

		private int ZnajdzRect(Point p)
		{
			// Returns -1 when the point lies in the leftover strip that belongs to no cell; the
			// cells do not overlap, so the first match is the only one.
			int fn_result = -1;

			for(int i=0, n=rItems.Length; i<n; i++)
				if(rItems[i].Contains(p))
				{
					fn_result = i;
					break;
				}

			return fn_result;
		}

		private void pbKolory_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int idx = ZnajdzRect(new Point(e.X, e.Y));
			if(idx > -1)
			{
				// Goes through the setter so the sliders and the preview match the swatch before
				// the dialog closes.
				SelectedColor = tblKolory[idx];
				// Setting DialogResult on a modal form closes it.
				DialogResult = DialogResult.OK;
			}
		}

		private void pbKolory_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The grid is drawn to an off-screen bitmap and then copied in one step; the white
			// clear shows in the strip that no cell covers.
			Bitmap bmp = new Bitmap(pbKolory.Width, pbKolory.Height);
			Graphics gr = Graphics.FromImage(bmp);
			gr.Clear(Color.White);
			for(int i=0; i<rItems.Length; i++)
				using(SolidBrush pedzel = new SolidBrush(tblKolory[i]))
					gr.FillRectangle(pedzel, rItems[i]);
			gr.Dispose();

			e.Graphics.DrawImage(bmp, 0, 0);
			bmp.Dispose();
		}


		private void pbKolory_Resize(object sender, System.EventArgs e)
		{
			BMP_OdswiezRecty();			
			// Passing true also repaints child controls, so the picture box redraws with the new
			// cells.
			this.Invalidate(true);
		}

		private void miAnuluj_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void PanelRGB_Odswiez()
		{
			// Reads the sliders, not the number fields, so it relies on OnValueRGBChanged having
			// copied any field change to its slider first.
			PanelRGB_Kolor.BackColor = Color.FromArgb(tbR.Value, tbG.Value, tbB.Value);
		}

		private void miTryb_Click(object sender, System.EventArgs e)
		{
			TrybTabeli = !TrybTabeli;
		}

		private void bPanelRGB_OK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		public void OnValueRGBChanged(object sender, System.EventArgs e)
		{
			// A number field pushes each change of its value to its slider, whether it holds the
			// focus or not (its arrows can be clicked without focusing it, and a typed value is
			// taken when the focus leaves). A slider pushes its value only while it has focus.
			// The partner set to the same value raises no event, so the two do not loop back.
			if(sender == nR)
			        tbR.Value = (int)nR.Value;
			else
				if(sender == nG)
			        tbG.Value = (int)nG.Value;
			else
					if(sender == nB)
			        tbB.Value = (int)nB.Value;

			else
						if(tbR.Focused)
			        nR.Value = tbR.Value;
			else
							if(tbG.Focused)
			        nG.Value = tbG.Value;
			else
								if(tbB.Focused)
			        nB.Value = tbB.Value;

			// Runs after every change from a field or slider, so the preview tracks the current
			// channel values.
			PanelRGB_Odswiez();
		}

		private void PanelRGB_Kolor_Click(object sender, System.EventArgs e)
		{
			// A click on the preview confirms the colour in the same way as the Wybierz button;
			// the handler does not use its arguments.
			bPanelRGB_OK_Click(null, null);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miAnuluj = new System.Windows.Forms.MenuItem();
			this.miTryb = new System.Windows.Forms.MenuItem();
			this.pbKolory = new System.Windows.Forms.PictureBox();
			this.PanelRGB = new System.Windows.Forms.Panel();
			this.bPanelRGB_OK = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.nB = new System.Windows.Forms.NumericUpDown();
			this.tbB = new System.Windows.Forms.TrackBar();
			this.label2 = new System.Windows.Forms.Label();
			this.nG = new System.Windows.Forms.NumericUpDown();
			this.tbG = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.nR = new System.Windows.Forms.NumericUpDown();
			this.tbR = new System.Windows.Forms.TrackBar();
			this.PanelRGB_Kolor = new System.Windows.Forms.Panel();
			this.PanelRGB.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miAnuluj);
			this.mainMenu1.MenuItems.Add(this.miTryb);
			// 
			// miAnuluj
			// 
			this.miAnuluj.Text = "Anuluj";
			this.miAnuluj.Click += new System.EventHandler(this.miAnuluj_Click);
			// 
			// miTryb
			// 
			this.miTryb.Text = "Zmień tryb";
			this.miTryb.Click += new System.EventHandler(this.miTryb_Click);
			// 
			// pbKolory
			// 
			this.pbKolory.Location = new System.Drawing.Point(0, 0);
			this.pbKolory.Name = "pbKolory";
			this.pbKolory.Size = new System.Drawing.Size(232, 120);
			this.pbKolory.Resize += new System.EventHandler(this.pbKolory_Resize);
			this.pbKolory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbKolory_MouseDown);
			this.pbKolory.Paint += new System.Windows.Forms.PaintEventHandler(this.pbKolory_Paint);
			// 
			// PanelRGB
			// 
			this.PanelRGB.Controls.Add(this.bPanelRGB_OK);
			this.PanelRGB.Controls.Add(this.label3);
			this.PanelRGB.Controls.Add(this.nB);
			this.PanelRGB.Controls.Add(this.tbB);
			this.PanelRGB.Controls.Add(this.label2);
			this.PanelRGB.Controls.Add(this.nG);
			this.PanelRGB.Controls.Add(this.tbG);
			this.PanelRGB.Controls.Add(this.label1);
			this.PanelRGB.Controls.Add(this.nR);
			this.PanelRGB.Controls.Add(this.tbR);
			this.PanelRGB.Controls.Add(this.PanelRGB_Kolor);
			this.PanelRGB.Location = new System.Drawing.Point(0, 120);
			this.PanelRGB.Name = "PanelRGB";
			this.PanelRGB.Size = new System.Drawing.Size(240, 168);
			// 
			// bPanelRGB_OK
			// 
			this.bPanelRGB_OK.Location = new System.Drawing.Point(104, 8);
			this.bPanelRGB_OK.Name = "bPanelRGB_OK";
			this.bPanelRGB_OK.Size = new System.Drawing.Size(72, 32);
			this.bPanelRGB_OK.TabIndex = 13;
			this.bPanelRGB_OK.Text = "Wybierz";
			this.bPanelRGB_OK.Click += new System.EventHandler(this.bPanelRGB_OK_Click);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(8, 114);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 18);
			this.label3.Text = "B:";
			// 
			// nB
			// 
			this.nB.Location = new System.Drawing.Point(32, 112);
			this.nB.Maximum = new System.Decimal(new int[] {
																											255,
																											0,
																											0,
																											0});
			this.nB.Name = "nB";
			this.nB.Size = new System.Drawing.Size(56, 22);
			this.nB.TabIndex = 11;
			this.nB.Value = new System.Decimal(new int[] {
																										 255,
																										 0,
																										 0,
																										 0});
			this.nB.ValueChanged += new System.EventHandler(this.OnValueRGBChanged);
			// 
			// tbB
			// 
			this.tbB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbB.Location = new System.Drawing.Point(96, 112);
			this.tbB.Maximum = 255;
			this.tbB.Name = "tbB";
			this.tbB.Size = new System.Drawing.Size(136, 22);
			this.tbB.TabIndex = 10;
			this.tbB.ValueChanged += new System.EventHandler(this.OnValueRGBChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(8, 82);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 18);
			this.label2.Text = "G:";
			// 
			// nG
			// 
			this.nG.Location = new System.Drawing.Point(32, 80);
			this.nG.Maximum = new System.Decimal(new int[] {
																											 255,
																											 0,
																											 0,
																											 0});
			this.nG.Name = "nG";
			this.nG.Size = new System.Drawing.Size(56, 22);
			this.nG.TabIndex = 7;
			this.nG.Value = new System.Decimal(new int[] {
																										 255,
																										 0,
																										 0,
																										 0});
			this.nG.ValueChanged += new System.EventHandler(this.OnValueRGBChanged);
			// 
			// tbG
			// 
			this.tbG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbG.Location = new System.Drawing.Point(96, 80);
			this.tbG.Maximum = 255;
			this.tbG.Name = "tbG";
			this.tbG.Size = new System.Drawing.Size(136, 22);
			this.tbG.TabIndex = 6;
			this.tbG.ValueChanged += new System.EventHandler(this.OnValueRGBChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 18);
			this.label1.Text = "R:";
			// 
			// nR
			// 
			this.nR.Location = new System.Drawing.Point(32, 48);
			this.nR.Maximum = new System.Decimal(new int[] {
																										 255,
																										 0,
																										 0,
																										 0});
			this.nR.Name = "nR";
			this.nR.Size = new System.Drawing.Size(56, 22);
			this.nR.TabIndex = 2;
			this.nR.Value = new System.Decimal(new int[] {
																										 255,
																										 0,
																										 0,
																										 0});
			this.nR.ValueChanged += new System.EventHandler(this.OnValueRGBChanged);
			// 
			// tbR
			// 
			this.tbR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbR.Location = new System.Drawing.Point(96, 48);
			this.tbR.Maximum = 255;
			this.tbR.Name = "tbR";
			this.tbR.Size = new System.Drawing.Size(136, 22);
			this.tbR.TabIndex = 1;
			this.tbR.ValueChanged += new System.EventHandler(this.OnValueRGBChanged);
			// 
			// PanelRGB_Kolor
			// 
			this.PanelRGB_Kolor.Location = new System.Drawing.Point(8, 8);
			this.PanelRGB_Kolor.Name = "PanelRGB_Kolor";
			this.PanelRGB_Kolor.Size = new System.Drawing.Size(80, 32);
			this.PanelRGB_Kolor.Click += new System.EventHandler(this.PanelRGB_Kolor_Click);
			// 
			// TColorDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.PanelRGB);
			this.Controls.Add(this.pbKolory);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "TColorDialog";
			this.Text = "Color dialog";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.PanelRGB.ResumeLayout(false);
			this.ResumeLayout(false);

		}
				
	}
}
