/*
 * Draws a custom push button whose caption may hold several lines, with an optional image placed
 * on any side of the text and separate colours and images for the normal, pressed and disabled
 * states. Every property setter stores its value and calls Odswiez, which only invalidates the
 * control, so all layout and drawing happen at paint time. OnPaintBackground picks the current
 * state's colours and image into a TPaintData. BMP_Oblicz then lays out the text lines and the
 * image position in that struct, and BMP_Odmaluj renders them onto an off-screen bitmap that is
 * copied to the screen. Mouse down, mouse up and focus loss toggle the pressed flag that selects
 * the state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace solnevo.Forms
{
    public class TButton : UserControl
    {
        /// <summary>
        /// Side of the text block the image goes on. BMP_Oblicz pairs Left and Right with the
        /// horizontal text alignment, and Top and Bottom with the vertical one, to decide how far
        /// the text lines are pushed.
        /// </summary>
        public enum TImagePosition
        {
            Left,
            Top,
            Right,
            Bottom
        }

        /// <summary>
        /// How BMP_Odmaluj chooses the colour that is not drawn: Auto reads the image's top-left
        /// pixel, Fixed uses ImageTransparentColor, and IgnoreTransparency sets no colour key at
        /// all.
        /// </summary>
        public enum TImageTransparentColorMode
        {
            Auto,
            Fixed,
            IgnoreTransparency
        }

        /// <summary>
        /// Per-paint scratch state filled in OnPaintBackground and BMP_Oblicz and read by
        /// BMP_Odmaluj. Because it is a struct, it must be passed by ref to BMP_Oblicz, or the
        /// layout written there would be lost on return.
        /// </summary>
        private struct TPaintData
        {
            public Image img;
            public Color clBack;
            public Color clFore;
            public Color PenColor;
            public Point imgPoz;
            /// <summary>
            /// One rectangle per caption line, in FLinie order. Only X and Y are used when drawing,
            /// after the image shift has been added to them.
            /// </summary>
            public Rectangle[] TextRect;
            public Rectangle allRect;
            /// <summary>
            /// Ratio of device DPI to 96, used to scale image size and image spacing. At 144 DPI it
            /// is 1.5, so a 32-pixel image is laid out and drawn as 48.
            /// </summary>
            public double scFactorX;
            public double scFactorY;
        }

        #region -------------------------------------------------------------  ZMIENNE
        /// <summary>
        /// Caption split into lines by the Caption setter. It is read on every repaint, and its
        /// Count decides whether image spacing is applied.
        /// </summary>
        private List<String> FLinie;
        /// <summary>
        /// Changed through BtnMouseDown, which repaints; the constructor is the one place that sets
        /// the field directly.
        /// </summary>
        private bool FBtnMouseDown;
        private Proc.TVerticalTextAlign FvTextAlign;
        private Proc.THorizontalTextAlign FhTextAlign;
        private Proc.THorizontalTextAlign FhTextLinesAlign;
        private string FCaption;
        private Color FBorderColor;
        private int FBorderWidth;
        private Color FDownBackColor;
        private Color FDownForeColor;
        private Color FDownBorderColor;
        private Color FDisabledBackColor;
        private Color FDisabledForeColor;
        private Color FDisabledBorderColor;
        private Image FImage;
        private Image FDownImage;
        private Image FDisabledImage;
        /// <summary>
        /// When the pressed or disabled image is null and this is true, painting falls back to
        /// Image.
        /// </summary>
        private bool FUseImageIfNull;
        /// <summary>
        /// Gap in 96-DPI pixels between the image and the text. It is scaled by the DPI factor at
        /// paint time and set to zero when there are no caption lines.
        /// </summary>
        private int FImageSpacing;
        private TImagePosition FImagePosition;
        private TImageTransparentColorMode FImageTransparentColorMode;
        private Color FImageTransparentColor;
        private int FMarginH;
        private int FMarginV;
        #endregion ----------------------------------------------------------  ZMIENNE

        #region -------------------------------------------------------------  PROPERTYS
        /// <summary>
        /// Private, so only the mouse and focus handlers change the pressed state; the setter
        /// repaints so the Down colours appear at once.
        /// </summary>
        private bool BtnMouseDown
        {
            get { return this.FBtnMouseDown; }
            set
            {
                this.FBtnMouseDown = value;
                Odswiez();
            }
        }

        public Proc.TVerticalTextAlign VerticalTextAlign
        {
            get { return this.FvTextAlign; }
            set
            {
                this.FvTextAlign = value;
                Odswiez();
            }
        }

        public Proc.THorizontalTextAlign HorizontalTextAlign
        {
            get { return this.FhTextAlign; }
            set
            {
                this.FhTextAlign = value;
                Odswiez();
            }
        }

        public Proc.THorizontalTextAlign HorizontalTextLinesAlign
        {
            get { return this.FhTextLinesAlign; }
            set
            {
                this.FhTextLinesAlign = value;
                Odswiez();
            }
        }

        public string Caption
        {
            get { return this.FCaption; }
            set
            {
                this.FCaption = value;
                // A literal backslash followed by n is turned into a real newline first, so text
                // typed that way in the designer also breaks lines. The pieces returned by
                // Proc.RozdzielTekst become FLinie.
                this.FLinie = Proc.RozdzielTekst(this.FCaption.Replace("\\n", "\n"), "\n");
                Odswiez();
            }
        }

        override public Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                Odswiez();
            }
        }

        override public Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                Odswiez();
            }
        }

        public Color BorderColor
        {
            get { return this.FBorderColor; }
            set
            {
                this.FBorderColor = value;
                Odswiez();
            }
        }

        public int BorderWidth
        {
            get { return this.FBorderWidth; }
            set
            {
                this.FBorderWidth = value;
                Odswiez();
            }
        }

        public Color DownBackColor
        {
            get { return this.FDownBackColor; }
            set
            {
                this.FDownBackColor = value;
                Odswiez();
            }
        }

        public Color DownForeColor
        {
            get { return this.FDownForeColor; }
            set
            {
                this.FDownForeColor = value;
                Odswiez();
            }
        }

        public Color DownBorderColor
        {
            get { return this.FDownBorderColor; }
            set
            {
                this.FDownBorderColor = value;
                Odswiez();
            }
        }

        public Color DisabledBackColor
        {
            get { return this.FDisabledBackColor; }
            set
            {
                this.FDisabledBackColor = value;
                Odswiez();
            }
        }

        public Color DisabledForeColor
        {
            get { return this.FDisabledForeColor; }
            set
            {
                this.FDisabledForeColor = value;
                Odswiez();
            }
        }

        public Color DisabledBorderColor
        {
            get { return this.FDisabledBorderColor; }
            set
            {
                this.FDisabledBorderColor = value;
                Odswiez();
            }
        }

        public Image Image
        {
            get { return this.FImage; }
            set
            {
                this.FImage = value;
                Odswiez();
            }
        }

        public Image DownImage
        {
            get { return this.FDownImage; }
            set
            {
                this.FDownImage = value;
                Odswiez();
            }
        }

        public Image DisabledImage
        {
            get { return this.FDisabledImage; }
            set
            {
                this.FDisabledImage = value;
                Odswiez();
            }
        }

        /// <summary>
        /// Follows the WinForms designer convention of a private ResetXxx method per property.
        /// Clearing Image also removes the fallback used by the pressed and disabled states when
        /// UseImageIfNull is set.
        /// </summary>
        private void ResetImage()
        {
            this.Image = null;
            Odswiez();
        }

        private void ResetDownImage()
        {
            this.DownImage = null;
            Odswiez();
        }

        private void ResetDisabledImage()
        {
            this.DisabledImage = null;
            Odswiez();
        }

        public bool UseImageIfNull
        {
            get { return this.FUseImageIfNull; }
            set
            {
                this.FUseImageIfNull = value;
                Odswiez();
            }
        }

        public int ImageSpacing
        {
            get { return this.FImageSpacing; }
            set
            {
                this.FImageSpacing = value;
                Odswiez();
            }
        }

        public TImagePosition ImagePosition
        {
            get { return this.FImagePosition; }
            set
            {
                this.FImagePosition = value;
                Odswiez();
            }
        }

        public TImageTransparentColorMode ImageTransparentColorMode
        {
            get { return this.FImageTransparentColorMode; }
            set
            {
                this.FImageTransparentColorMode = value;
                Odswiez();
            }
        }

        public Color ImageTransparentColor
        {
            get { return this.FImageTransparentColor; }
            set
            {
                this.FImageTransparentColor = value;
                Odswiez();
            }
        }

        public int MarginH
        {
            get { return this.FMarginH; }
            set
            {
                this.FMarginH = value;
                Odswiez();
            }
        }

        public int MarginV
        {
            get { return this.FMarginV; }
            set
            {
                this.FMarginV = value;
                Odswiez();
            }
        }

        /// <summary>
        /// Overridden so a font change repaints, since the text layout is computed with this font.
        /// </summary>
        override public Font Font
        {
            get { return (base.Font); }
            set { base.Font = value; Odswiez(); }
        }

        /// <summary>
        /// Routed to Caption, so setting Text also re-splits the lines and repaints.
        /// </summary>
        override public String Text
        {
            get { return (this.Caption); }
            set { this.Caption = value; }
        }
        #endregion ----------------------------------------------------------  PROPERTYS

        #region -------------------------------------------------------------  KONSTRUKTOR
        /// <summary>
        /// Each property setter below already invalidates, so the final Invalidate is one more
        /// request on top of those.
        /// </summary>
        public TButton()
        {
            InitializeComponent();
            FLinie = new List<string>();
            FImage = null;
            FDisabledImage = null;
            FDownImage = null;

            BackColor = SystemColors.Control;
            ForeColor = SystemColors.ControlText;

            BorderColor = Color.Black;

            DownBackColor = Color.Black;
            DownForeColor = Color.White;
            DownBorderColor = Color.Black;

            // Copies the control colour as it is now. Color is a value type, so later BackColor
            // changes leave the disabled colour unchanged.
            DisabledBackColor = this.BackColor;
            DisabledForeColor = Color.Gray;
            DisabledBorderColor = Color.Black;

            BorderWidth = 1;

            this.ImageSpacing = 4;
            this.ImagePosition = TImagePosition.Left;
            this.ImageTransparentColorMode = TImageTransparentColorMode.Auto;
            this.ImageTransparentColor = Color.Fuchsia;

            this.VerticalTextAlign = Proc.TVerticalTextAlign.Center;
            this.HorizontalTextAlign = Proc.THorizontalTextAlign.Center;
            this.HorizontalTextLinesAlign = Proc.THorizontalTextAlign.Center;

            this.FBtnMouseDown = false;

            // Goes through the setter, so FLinie is rebuilt from an empty caption rather than left
            // as the list created above.
            Caption = "";

            this.UseImageIfNull = true;
            this.MarginH = 0;
            this.MarginV = 0;
            this.Invalidate();
        }
        #endregion ----------------------------------------------------------  KONSTRUKTOR

        #region -------------------------------------------------------------  ÓWTYCZKI
        /// <summary>
        /// Single repaint request used by every setter and handler. It only invalidates, so several
        /// property changes in a row are merged by WinForms into later paints.
        /// </summary>
        private void Odswiez()
        {
            this.Invalidate();
        }
        #endregion ----------------------------------------------------------  ÓWTYCZKI
        #region -------------------------------------------------------------  RYSOWANIE
        /// <summary>
        /// Paints the whole button here rather than in OnPaint. It chooses the state colours and
        /// image, lays out and draws into a bitmap the size of the control, and then copies that
        /// bitmap at 0,0 in one draw call.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Bitmap bmp = new Bitmap(this.Width, this.Height);
            TPaintData pd = new TPaintData();

            // Graphics DPI over 96. At the base 96 DPI both factors are 1.0, so image sizes and
            // spacing stay as given.
            pd.scFactorX = e.Graphics.DpiX / 96f;
            pd.scFactorY = e.Graphics.DpiY / 96f;

            // Disabled takes priority over pressed; the pressed flag only matters while Enabled is
            // true.
            if (this.Enabled == true)
            {
                if (this.BtnMouseDown == true)
                {
                    pd.img = this.DownImage;
                    pd.clBack = this.DownBackColor;
                    pd.clFore = this.DownForeColor;
                    pd.PenColor = this.DownBorderColor;
                }
                else
                {
                    pd.img = this.Image;
                    pd.clBack = this.BackColor;
                    pd.clFore = this.ForeColor;
                    pd.PenColor = this.BorderColor;
                }
            }
            else
            {
                pd.img = this.DisabledImage;
                pd.clBack = this.DisabledBackColor;
                pd.clFore = this.DisabledForeColor;
                pd.PenColor = this.DisabledBorderColor;
            }

            // A pressed or disabled state without its own image shows the normal Image when
            // UseImageIfNull is true. Otherwise no image is drawn and the text is laid out alone.
            if (pd.img == null)
                if (this.UseImageIfNull)
                    pd.img = this.Image;

            // Must run before BMP_Odmaluj, which reads the TextRect and imgPoz written here.
            BMP_Oblicz(bmp, ref pd);

            BMP_Odmaluj(bmp, pd);

            // Disposes the off-screen bitmap after it has been copied to the screen.
            using (bmp)
            {
                e.Graphics.DrawImage(bmp, 0, 0);
            }
        }

        /// <summary>
        /// Lays out the text lines through Proc.WyrownajBlok inside MyRect with the margins and
        /// alignments. If there is an image, it places the image on the chosen side and shifts
        /// every text line by dx and dy to make room. The Graphics created on the bitmap is only
        /// handed to WyrownajBlok and is disposed at the end.
        /// </summary>
        private void BMP_Oblicz(Bitmap bmp, ref TPaintData pd)
        {
            Graphics gr = Graphics.FromImage(bmp);

            int ilTekstow = FLinie.Count;
            bool czyMaTekst = ilTekstow > 0;

            Rectangle RectNiezalez = MyRect();

            Rectangle ArText;

            // ArText receives the text block bounds, and every image-position formula below starts
            // from it.
            pd.TextRect = Proc.WyrownajBlok(gr, FLinie.ToArray(), this.Font, RectNiezalez, this.HorizontalTextAlign, this.VerticalTextAlign, this.MarginH, this.MarginV, this.HorizontalTextLinesAlign, out ArText);

            pd.allRect = ArText;

            if (pd.img != null)
            {
                pd.imgPoz = new Point(0, 0);

                // Left at zero where the image is placed outside the text without moving it, for
                // example an image on the Left with right-aligned text.
                int dx = 0; //przestunięcie kazdej linii tekstu
                int dy = 0; //przestunięcie kazdej linii tekstu

                int SpacingX = this.ImageSpacing;
                int SpacingY = this.ImageSpacing;
                //jeżeli nie ma napisu, to nie ma potrzeby robić odstepów
                if (!czyMaTekst)
                {
                    SpacingX = 0;
                    SpacingY = 0;
                }

                // Image size scaled to device DPI, so the layout matches the scaled drawing
                // rectangle in BMP_Odmaluj.
                int ImW = (int)(pd.img.Width * pd.scFactorX);
                int ImH = (int)(pd.img.Height * pd.scFactorY);

                int ODLX = (int)(SpacingX * pd.scFactorX);
                int ODLY = (int)(SpacingY * pd.scFactorY);

                int ImWSpacing = ImW + ODLX;
                int ImHSpacing = ImH + ODLY;

                // Half of image plus spacing. The text block and the image share the centre. With
                // ImW 48 and ODLX 6, ImWSpacing is 54, so the text moves 27 right and the image
                // starts 27 left of the original text X.
                int pxImWSpacing = ImWSpacing / 2;
                // Vertical counterpart of pxImWSpacing, used by the Top and Bottom cases.
                int pxImHSpacing = ImHSpacing / 2;

                switch (this.ImagePosition)
                {
                    // With left-aligned text, the text moves right by the whole image plus gap and
                    // the image takes the text's old X. With right-aligned text, the text stays
                    // put and the image starts the full image plus gap to its left.
                    case TImagePosition.Left:
                        switch (this.HorizontalTextAlign)
                        {
                            case Proc.THorizontalTextAlign.Left:
                                dx = ImWSpacing;
                                pd.imgPoz.X = ArText.X;
                                break;
                            case Proc.THorizontalTextAlign.Center:
                                dx = pxImWSpacing;
                                pd.imgPoz.X = ArText.X - pxImWSpacing;
                                break;
                            case Proc.THorizontalTextAlign.Right:
                                pd.imgPoz.X = ArText.X - ImWSpacing;
                                break;
                        }
                        break;
                    // Example with ImW 48, ODLX 6 and text at X 10 with width 100. Center moves
                    // the text 27 left so it ends at 83 and puts the image at 110-27+6 = 89. Right
                    // moves the text 54 left so it ends at 56 and puts the image at 62. Left
                    // leaves the text and starts the image at 116. Each case keeps a 6-pixel gap.
                    case TImagePosition.Right:
                        switch (this.HorizontalTextAlign)
                        {
                            case Proc.THorizontalTextAlign.Left:
                                pd.imgPoz.X = ArText.X + ArText.Width + ODLX;
                                break;
                            case Proc.THorizontalTextAlign.Center:
                                dx = -pxImWSpacing;
                                pd.imgPoz.X = ArText.X + ArText.Width - pxImWSpacing + ODLX;
                                break;
                            case Proc.THorizontalTextAlign.Right:
                                dx = -ImWSpacing;
                                pd.imgPoz.X = ArText.X + ArText.Width - ImW;
                                break;
                        }
                        break;
                    // Mirrors the Left case on the Y axis, using ImHSpacing and VerticalTextAlign.
                    case TImagePosition.Top:
                        switch (this.VerticalTextAlign)
                        {
                            case Proc.TVerticalTextAlign.Top:
                                dy = ImHSpacing;
                                pd.imgPoz.Y = ArText.Y;
                                break;
                            case Proc.TVerticalTextAlign.Center:
                                dy = pxImHSpacing;
                                pd.imgPoz.Y = ArText.Y - pxImHSpacing;
                                break;
                            case Proc.TVerticalTextAlign.Bottom:
                                pd.imgPoz.Y = ArText.Y - ImHSpacing;
                                break;
                        }
                        break;
                    // Mirrors the Right case on the Y axis, using ODLY and ImH.
                    case TImagePosition.Bottom:
                        switch (this.VerticalTextAlign)
                        {
                            case Proc.TVerticalTextAlign.Top:
                                pd.imgPoz.Y = ArText.Y + ArText.Height + ODLY;
                                break;
                            case Proc.TVerticalTextAlign.Center:
                                dy = -pxImHSpacing;
                                pd.imgPoz.Y = ArText.Y + ArText.Height - pxImHSpacing + ODLY;
                                break;
                            case Proc.TVerticalTextAlign.Bottom:
                                dy = -ImHSpacing;
                                pd.imgPoz.Y = ArText.Y + ArText.Height - ImH;
                                break;
                        }
                        break;
                }

                // Centres the image on the other axis against the unshifted text block. With a
                // text height of 40 and ImH 48, Y is ArText.Top - 4, so a taller image sticks out
                // equally above and below the text.
                switch (this.ImagePosition)
                {
                    case TImagePosition.Left:
                    case TImagePosition.Right:
                        pd.imgPoz.Y = ArText.Top + (ArText.Height - ImH) / 2;
                        break;
                    case TImagePosition.Top:
                    case TImagePosition.Bottom:
                        pd.imgPoz.X = ArText.Left + (ArText.Width - ImW) / 2;
                        break;
                }

                //przesuwam wszytskie linie
                for (int i = 0; i < ilTekstow; i++)
                {
                    // Indexes TextRect by line position, so WyrownajBlok must return at least one
                    // rectangle per FLinie entry.
                    pd.TextRect[i].X = pd.TextRect[i].X + dx;
                    pd.TextRect[i].Y = pd.TextRect[i].Y + dy;
                }
            }
            // Only this Graphics is disposed here; the bitmap stays owned by OnPaintBackground.
            gr.Dispose();
        }

        /// <summary>
        /// Draws in a fixed order: background fill, text lines, image, then the border. The image
        /// therefore covers text where the two overlap, and the border, drawn only when BorderWidth
        /// is above zero, sits on top of everything.
        /// </summary>
        private void BMP_Odmaluj(Bitmap bmp, TPaintData pd)
        {
            if (bmp == null)
                return;

            Graphics gr = Graphics.FromImage(bmp);
            gr.Clear(pd.clBack);

            int ilTekstow = FLinie.Count;
            if (ilTekstow > 0)
            {

                // One brush in the state's fore colour serves all lines and is disposed after the
                // loop.
                SolidBrush brsFore = new SolidBrush(pd.clFore);
                for (int i = 0; i < ilTekstow; i++)
                {
                    // Only the top-left corner of each rectangle is passed, so lines are drawn at
                    // their natural size with no clipping.
                    gr.DrawString(FLinie[i], this.Font, brsFore, pd.TextRect[i].X, pd.TextRect[i].Y);
                }
                brsFore.Dispose();
            }

            if (pd.img != null)
            {
                // This draws from a Bitmap copy of pd.img, so GetPixel can be used on any Image
                // type. The copy and the image attributes are disposed after drawing.
                Bitmap ima = new Bitmap(pd.img);


                ImageAttributes ia = new ImageAttributes();

                Color kluczImg;
                switch (this.ImageTransparentColorMode)
                {
                    case TImageTransparentColorMode.Auto:
                        // Auto treats the colour of the image's top-left pixel as the colour to
                        // drop.
                        kluczImg = ima.GetPixel(0, 0);
                        break;
                    default:
                        // Fixed and IgnoreTransparency both reach this branch, but only Fixed goes
                        // on to use the colour, since IgnoreTransparency sets no key below.
                        kluczImg = this.ImageTransparentColor;
                        break;
                }

                // Only the exact key colour is dropped, because the low and high keys are equal.
                // IgnoreTransparency sets no key, so every pixel is drawn.
                if (this.ImageTransparentColorMode != TImageTransparentColorMode.IgnoreTransparency)
                    ia.SetColorKey(kluczImg, kluczImg);

                // Destination is one pixel right and down of imgPoz and is sized with the same DPI
                // factors as ImW and ImH in BMP_Oblicz.
                Rectangle r = new Rectangle(pd.imgPoz.X + 1, pd.imgPoz.Y + 1, (int)(pd.img.Width * pd.scFactorX), (int)(pd.img.Height * pd.scFactorY));

                // The source rectangle is the whole image in its own pixels, so GDI+ stretches it
                // to the scaled destination while applying the colour key.
                gr.DrawImage(ima, r, 0, 0, pd.img.Width, pd.img.Height, GraphicsUnit.Pixel, ia);

                ima.Dispose();
                ia.Dispose();
            }

            //obwódka
            if (this.BorderWidth > 0)
                using (Pen pioro = new Pen(pd.PenColor, this.BorderWidth))
                    gr.DrawRectangle(pioro, MyRect());
            gr.Dispose();
        }
        #endregion ----------------------------------------------------------  RYSOWANIE

        #region -------------------------------------------------------------  ZDARZENIA
        /// <summary>
        /// Repaints because the bitmap size and the whole layout depend on Width and Height.
        /// </summary>
        private void TButton_Resize(object sender, EventArgs e)
        {
            Odswiez();
        }

        /// <summary>
        /// Clears the pressed look if focus leaves while the button is held down.
        /// </summary>
        private void TButton_LostFocus(object sender, EventArgs e)
        {
            this.BtnMouseDown = false;
        }

        /// <summary>
        /// The setter repaints immediately, so the Down colours and image show while the mouse
        /// button is held.
        /// </summary>
        private void TButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.BtnMouseDown = true;
        }

        /// <summary>
        /// Restores the normal state; MouseUp is raised on the control that received MouseDown,
        /// even when the pointer has left it.
        /// </summary>
        private void TButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.BtnMouseDown = false;
        }

        /// <summary>
        /// One pixel narrower and shorter than the control, because GDI+ DrawRectangle covers
        /// width+1 by height+1 pixels. This keeps the border's right and bottom edges inside the
        /// bitmap. The same rectangle is also the area given to WyrownajBlok for the text.
        /// </summary>
        private Rectangle MyRect()
        {
            return new Rectangle(0, 0, this.Width - 1, this.Height - 1);
        }

        /// <summary>
        /// Repaints so the Disabled colours and image take effect; the Enabled check runs at every
        /// paint.
        /// </summary>
        private void TButton_EnabledChanged(object sender, EventArgs e)
        {
            Odswiez();
        }
        #endregion ----------------------------------------------------------  ZDARZENIA
        #region -------------------------------------------------------------  INITIALIZE
        /// <summary>
        /// Designer container for child components; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard disposal: managed components are released only when disposing is true, and the
        /// base class is always called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "TButton";
            this.Size = new System.Drawing.Size(82, 80);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TButton_MouseDown);
            this.Resize += new System.EventHandler(this.TButton_Resize);
            this.LostFocus += new System.EventHandler(this.TButton_LostFocus);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TButton_MouseUp);
            this.EnabledChanged += new System.EventHandler(this.TButton_EnabledChanged);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion ----------------------------------------------------------  INITIALIZE
    }
}
