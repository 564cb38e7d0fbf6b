/*
 * Draws a label into an off-screen bitmap sized to the control and paints only that bitmap as the
 * background. Every property setter, a resize and an Enabled change call Odswiez, which renders
 * the caption lines, colours and border into the bitmap through BMP_Narysuj and then invalidates.
 * Resize first rebuilds the bitmap at the new size through BMP_Utworz, and BMP_Usun releases it,
 * also on dispose. Splitting and positioning the lines are left to Proc.RozdzielTekst and
 * Proc.WyrownajBlok.
 */
using static solnevo.Proc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace solnevo.Forms
{
    /// <summary>
    /// Etykietka rozszerzona. Można ustawić kolor tła, kolor tekstu, kolor obramowania, grubość obramowania, linie przesówa się o dowolną wartość.
    /// </summary>
    public partial class TLabel : UserControl
    {
        /// <summary>
        /// These setters run before the bitmap exists, so each Odswiez here only invalidates.
        /// Caption is set to an empty string first, so later drawing never calls Replace on null.
        /// DisabledBackColor copies the white BackColor set just above it.
        /// </summary>
        public TLabel() //konstruktor
        {
            Caption = "";
            VerticalTextAlign = TVerticalTextAlign.Center;
            HorizontalTextAlign = THorizontalTextAlign.Left;
            HorizontalTextLinesAlign = THorizontalTextAlign.Center;
            MarginH = 0;
            MarginV = 0;
            BackColor = Color.White;
            ForeColor = Color.Black;
            BorderColor = Color.Black;
            DisabledBackColor = BackColor;
            DisabledForeColor = Color.Gray;
            DisabledBorderColor = Color.Black;
            BorderWidth = 0;
            //
            BMP_Utworz();
            //
            InitializeComponent();
        }//konstruktor


        /// <summary>
        /// The base method is not called, so the whole background comes from the bitmap. When Fbmp
        /// is null because the width or height is zero, nothing is painted.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) //narysowanie grafiki w oknie
        {
            if (Fbmp != null)
            {
                e.Graphics.DrawImage(Fbmp, 0, 0);
            }
        }// OnPaintBackground()

        
        /// <summary>
        /// The bitmap keeps the size it was created with, so it must be recreated before redrawing.
        /// </summary>
        void TLabel_Resize(object sender, EventArgs e) //zmiana rozmiaru kontrolki
        {
            BMP_Utworz();
            Odswiez();
        }// TLabel_Resize()


        void TLabel_EnabledChanged(object sender, EventArgs e) //właściwość Enabled zmieniona
        {
            Odswiez();
        }// TLabel_EnabledChanged()
        Bitmap Fbmp = null;


        /// <summary>
        /// The old bitmap is released first. A zero width or height leaves Fbmp null, which makes
        /// BMP_Narysuj and OnPaintBackground skip their work.
        /// </summary>
        private void BMP_Utworz() //utwórz bitmapę
        {
            BMP_Usun();
            if (Width > 0 && Height > 0)
                Fbmp = new Bitmap(Width, Height);
        }// BMP_Utworz()


        private void BMP_Usun() //usuwa bitmapę
        {
            if (Fbmp == null) return;
            Fbmp.Dispose();
            Fbmp = null;
        }// BMP_Usun()


        private void BMP_Narysuj() //rysuj grafikę do bitmapy
        {
            if (Fbmp == null) return;
            // The colours are chosen from the Enabled state. The caption's two-character sequence
            // backslash-n is then turned into a real newline before splitting, so a caption typed
            // as A\nB gives two lines.
            Color BackColor_, ForeColor_, BorderColor_;
            //accept enabled property
            if (Enabled)
            {
                BackColor_ = BackColor;
                ForeColor_ = ForeColor;
                BorderColor_ = BorderColor;
            }
            else
            {
                BackColor_ = DisabledBackColor;
                ForeColor_ = DisabledForeColor;
                BorderColor_ = DisabledBorderColor;
            }
            //rozdziel tekst główny
            List<string> ListaLini = Proc.RozdzielTekst(Caption.Replace("\\n", "\n"), "\n", true);
            // Each redraw creates a Graphics, a brush and possibly a pen and disposes them at the
            // end; all rendering goes into Fbmp rather than the screen.
            Graphics g = Graphics.FromImage(Fbmp);
            g.Clear(BackColor_);
            // One pixel is taken off each side because DrawRectangle covers width+1 by height+1
            // pixels. For a 152x44 control the border spans 0..151 by 0..43 and stays inside the
            // bitmap.
            Rectangle RegionEtykiety = new Rectangle(0, 0, Width - 1, Height - 1);
            Rectangle RegionTekstu;
            Rectangle[] LiniePunkty = Proc.WyrownajBlok(g, ListaLini.ToArray(), Font, RegionEtykiety,
                HorizontalTextAlign, VerticalTextAlign, MarginH, MarginV, HorizontalTextLinesAlign, out RegionTekstu);
            SolidBrush Pedzel = new SolidBrush(ForeColor_);
            int LiczbaLin = ListaLini.Count;
            // LiniePunkty is read by line index, one rectangle for each entry of ListaLini.
            for (int n = 0; n < LiczbaLin; n++)
            {
                g.DrawString(ListaLini[n], Font, Pedzel, LiniePunkty[n].X, LiniePunkty[n].Y);
            }
            Pedzel.Dispose();
            // A zero or negative BorderWidth draws no border.
            if (BorderWidth > 0) //naryujj lub nie obramowanko
            {
                using (Pen Pioro = new Pen(BorderColor_, BorderWidth))
                    g.DrawRectangle(Pioro, RegionEtykiety); //obramowanie
            }
            g.Dispose();
        }// BMP_Narysuj()


        /// <summary>
        /// The bitmap is redrawn before invalidating so that the next paint shows the current
        /// state.
        /// </summary>
        private void Odswiez() //odśwież control
        {
            BMP_Narysuj();
            Invalidate(); //rozpocznij odświeżanie
        }// Odswiez()


        public solnevo.Proc.TVerticalTextAlign VerticalTextAlign { get { return FvTextAlign; } set { FvTextAlign = value; Odswiez(); } }
        solnevo.Proc.TVerticalTextAlign FvTextAlign;
        public solnevo.Proc.THorizontalTextAlign HorizontalTextAlign { get { return FhTextAlign; } set { FhTextAlign = value; Odswiez(); } }
        solnevo.Proc.THorizontalTextAlign FhTextAlign;
        public solnevo.Proc.THorizontalTextAlign HorizontalTextLinesAlign { get { return FhTextLinesAlign; } set { FhTextLinesAlign = value; Odswiez(); } }
        solnevo.Proc.THorizontalTextAlign FhTextLinesAlign;
        public string Caption { get { return FCaption; } set { FCaption = value; Odswiez(); } }
        string FCaption;
        public int MarginH { get { return FMarginH; } set { FMarginH = value; Odswiez(); } }
        int FMarginH;
        public int MarginV { get { return FMarginV; } set { FMarginV = value; Odswiez(); } }
        int FMarginV;
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; Odswiez(); } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; Odswiez(); } }
        public Color BorderColor { get { return FBorderColor; } set { FBorderColor = value; Odswiez(); } }
        Color FBorderColor;
        public int BorderWidth { get { return FBorderWidth; } set { FBorderWidth = value; Odswiez(); } }
        int FBorderWidth;
        public Color DisabledBackColor { get { return FDisabledBackColor; } set { FDisabledBackColor = value; Odswiez(); } }
        Color FDisabledBackColor;
        public Color DisabledForeColor { get { return FDisabledForeColor; } set { FDisabledForeColor = value; Odswiez(); } }
        Color FDisabledForeColor;
        public Color DisabledBorderColor { get { return FDisabledBorderColor; } set { FDisabledBorderColor = value; Odswiez(); } }
        Color FDisabledBorderColor;
        public override Font Font { get { return base.Font; } set { base.Font = value; Odswiez(); } }
       

        /// <summary>
        /// Text is an alias of Caption, so setting either one redraws the label.
        /// </summary>
        public override string Text { get { return Caption; } set { Caption = value; } }
    }
}
