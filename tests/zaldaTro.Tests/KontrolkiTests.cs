/*
 * Paints TButton and TLabel into bitmaps and checks them pixel by pixel: Obszar finds where a
 * colour lies and Linie counts its text lines, both matching through Blisko's tolerance. TListBox
 * is tested on a shown form instead, with mouse handlers raised directly and keys sent through
 * Wcisnij. Each test changes a few properties on the same control and repaints, so earlier
 * settings carry into later checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using solnevo;
using solnevo.Forms;
using Xunit;

namespace zaldaTro.Tests
{
  /// <summary>
  /// solnevo.Forms' controls, drawn through their own paint code into a bitmap, and TListBox
  /// driven by the mouse and the keys.
  /// </summary>
  public class KontrolkiTests
  {
    /// <summary>
    /// Calls the background handler before the paint handler, as WinForms does, so text and image
    /// land on a filled background. The controls are painted without being placed on any form.
    /// </summary>
    static Bitmap Rysuj( Control c )
    {
      Bitmap b = new Bitmap( c.Width, c.Height );
      using ( Graphics g = Graphics.FromImage( b ) )
      {
        PaintEventArgs pe = new PaintEventArgs( g, new Rectangle( 0, 0, c.Width, c.Height ) );
        Pomoc.Wywolaj( c, "OnPaintBackground", pe );
        Pomoc.Wywolaj( c, "OnPaint", pe );
      }
      return b;
    }

    static bool Blisko( Color a, Color b )
    {
      // Sums the per-channel differences, so anti-aliased pixels close to the wanted colour still
      // count. Black against yellow differs by 255+255+0=510 and never matches.
      return Math.Abs( a.R - b.R ) + Math.Abs( a.G - b.G ) + Math.Abs( a.B - b.B ) < 60;
    }

    /// <summary>
    /// The bounding box of the pixels near colour k, inside the 1-pixel border; empty if none.
    /// </summary>
    static Rectangle Obszar( Bitmap b, Color k )
    {
      // The bounds start inverted so the first match sets all four; x1 still at -1 afterwards
      // means no pixel matched.
      int x0 = int.MaxValue, y0 = int.MaxValue, x1 = -1, y1 = -1;
      // Skips the outer one-pixel ring, where the border is drawn, so a border in the sought
      // colour can't widen the box.
      for ( int y = 1; y < b.Height - 1; y++ )
        for ( int x = 1; x < b.Width - 1; x++ )
          if ( Blisko( b.GetPixel( x, y ), k ) )
          {
            x0 = Math.Min( x0, x ); y0 = Math.Min( y0, y );
            x1 = Math.Max( x1, x ); y1 = Math.Max( y1, y );
          }
      // The +1 makes Right and Bottom exclusive: a single match at (5,7) gives a 1x1 rectangle at
      // (5,7).
      return x1 < 0 ? Rectangle.Empty : Rectangle.FromLTRB( x0, y0, x1 + 1, y1 + 1 );
    }

    /// <summary>
    /// Rows of pixels near colour k, grouped into runs: one run per line of text.
    /// </summary>
    static int Linie( Bitmap b, Color k )
    {
      int linie = 0;
      bool poprz = false;
      for ( int y = 1; y < b.Height - 1; y++ )
      {
        bool jest = false;
        // Scanning the row stops at the first matching pixel.
        for ( int x = 1; x < b.Width - 1 && !jest; x++ )
          jest = Blisko( b.GetPixel( x, y ), k );
        // A line is counted on a matching row that follows a non-matching one; two captions
        // separated by a blank gap give 2.
        if ( jest && !poprz )
          linie++;
        poprz = jest;
      }
      return linie;
    }

    [Fact]
    public void PrzyciskRysujeLinieWKolorachStanu()
    {
      TButton b = new TButton();
      b.Size = new Size( 120, 100 );
      b.Font = new Font( FontFamily.GenericSansSerif, 16F );
      b.Caption = "a\nb";
      b.BackColor = Color.White;
      b.ForeColor = Color.Black;
      b.DownBackColor = Color.Black;
      b.DownForeColor = Color.Yellow;
      b.DisabledBackColor = Color.Blue;
      b.DisabledForeColor = Color.Red;
      b.BorderColor = Color.Green;

      Bitmap bmp = Rysuj( b );
      // (3,3) lies just inside the border and shows the background; (0,0) is the border itself.
      Assert.Equal( Color.White.ToArgb(), bmp.GetPixel( 3, 3 ).ToArgb() );
      Assert.Equal( Color.Green.ToArgb(), bmp.GetPixel( 0, 0 ).ToArgb() );
      Assert.Equal( 2, Linie( bmp, Color.Black ) );

      // A press switches to the Down colours. The check counts yellow lines, because on the black
      // pressed background every row would match black.
      Pomoc.Wywolaj( b, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, 5, 5, 0 ) );
      bmp = Rysuj( b );
      Assert.Equal( Color.Black.ToArgb(), bmp.GetPixel( 3, 3 ).ToArgb() );
      Assert.Equal( 2, Linie( bmp, Color.Yellow ) );

      // The button is released before it is disabled, so the Disabled colours are seen without the
      // pressed state.
      Pomoc.Wywolaj( b, "OnMouseUp", new MouseEventArgs( MouseButtons.Left, 1, 5, 5, 0 ) );
      b.Enabled = false;
      bmp = Rysuj( b );
      Assert.Equal( Color.Blue.ToArgb(), bmp.GetPixel( 3, 3 ).ToArgb() );
      Assert.Equal( 2, Linie( bmp, Color.Red ) );
    }

    [Fact]
    public void PrzyciskUkladaObrazekIKluczPrzezroczystosci()
    {
      // An all-blue image with one lime corner pixel can be told apart from the black caption and
      // shows which colour was keyed out.
      Bitmap img = new Bitmap( 12, 12 );
      using ( Graphics g = Graphics.FromImage( img ) )
        g.Clear( Color.Blue );
      img.SetPixel( 0, 0, Color.Lime );

      TButton b = new TButton();
      b.Size = new Size( 160, 120 );
      b.Font = new Font( FontFamily.GenericSansSerif, 14F );
      b.Caption = "X";
      b.BackColor = Color.White;
      b.ForeColor = Color.Black;
      b.Image = img;

      b.ImagePosition = TButton.TImagePosition.Left;
      Bitmap bmp = Rysuj( b );
      // Blue's bounding box is the image and Black's is the caption; each position is checked on
      // the edge facing the text.
      Assert.True( Obszar( bmp, Color.Blue ).Right <= Obszar( bmp, Color.Black ).Left );
      b.ImagePosition = TButton.TImagePosition.Right;
      bmp = Rysuj( b );
      Assert.True( Obszar( bmp, Color.Blue ).Left >= Obszar( bmp, Color.Black ).Right );
      b.ImagePosition = TButton.TImagePosition.Top;
      bmp = Rysuj( b );
      Assert.True( Obszar( bmp, Color.Blue ).Bottom <= Obszar( bmp, Color.Black ).Top );
      b.ImagePosition = TButton.TImagePosition.Bottom;
      bmp = Rysuj( b );
      Assert.True( Obszar( bmp, Color.Blue ).Top >= Obszar( bmp, Color.Black ).Bottom );

      // Auto keys on the top-left pixel, Fixed on ImageTransparentColor, IgnoreTransparency on
      // nothing.
      b.ImageTransparentColorMode = TButton.TImageTransparentColorMode.Auto;
      bmp = Rysuj( b );
      // Auto keys out only the lime corner pixel, so the blue body is still drawn.
      Assert.True( Obszar( bmp, Color.Lime ).IsEmpty );
      Assert.False( Obszar( bmp, Color.Blue ).IsEmpty );
      b.ImageTransparentColorMode = TButton.TImageTransparentColorMode.Fixed;
      // Keying blue hides the whole image except the lime corner pixel.
      b.ImageTransparentColor = Color.Blue;
      bmp = Rysuj( b );
      Assert.False( Obszar( bmp, Color.Lime ).IsEmpty );
      Assert.True( Obszar( bmp, Color.Blue ).IsEmpty );
      // With nothing keyed, both colours of the image appear.
      b.ImageTransparentColorMode = TButton.TImageTransparentColorMode.IgnoreTransparency;
      bmp = Rysuj( b );
      Assert.False( Obszar( bmp, Color.Lime ).IsEmpty );
      Assert.False( Obszar( bmp, Color.Blue ).IsEmpty );
    }

    [Fact]
    public void EtykietaWyrownujeLinieZMarginesamiRamkaIStanem()
    {
      TLabel l = new TLabel();
      l.Size = new Size( 160, 120 );
      l.Font = new Font( FontFamily.GenericSansSerif, 14F );
      l.Caption = "a\nbbbb";
      l.BorderWidth = 1;
      l.BorderColor = Color.Red;

      l.HorizontalTextAlign = Proc.THorizontalTextAlign.Left;
      l.VerticalTextAlign = Proc.TVerticalTextAlign.Top;
      // Margins of 20 and 16 put the text at or just past (20,16). The upper bounds of 40 allow
      // for spacing inside the measured glyph box.
      l.MarginH = 20;
      l.MarginV = 16;
      Bitmap bmp = Rysuj( l );
      Rectangle t = Obszar( bmp, Color.Black );
      Assert.Equal( 2, Linie( bmp, Color.Black ) );
      Assert.InRange( t.Left, 20, 40 );
      Assert.InRange( t.Top, 16, 40 );
      // With BorderWidth 1, the border colour reaches both the first and the last corner pixel of
      // the 160x120 label.
      Assert.Equal( Color.Red.ToArgb(), bmp.GetPixel( 0, 0 ).ToArgb() );
      Assert.Equal( Color.Red.ToArgb(), bmp.GetPixel( 159, 119 ).ToArgb() );

      l.HorizontalTextAlign = Proc.THorizontalTextAlign.Right;
      l.VerticalTextAlign = Proc.TVerticalTextAlign.Bottom;
      l.HorizontalTextLinesAlign = Proc.THorizontalTextAlign.Right;
      bmp = Rysuj( l );
      t = Obszar( bmp, Color.Black );
      // On a 160x120 label, margins of 20 and 16 end the block by 140 and 104. The lower bounds
      // allow for spacing inside the glyph box.
      Assert.InRange( t.Right, 100, 140 );
      Assert.InRange( t.Bottom, 80, 104 );
      // The short first line is aligned to the right edge of the block.
      Rectangle pierwsza = Obszar( bmp.Clone( new Rectangle( 0, 0, 160, t.Top + t.Height / 2 ), bmp.PixelFormat ), Color.Black );
      // The crop keeps only rows down to the middle of the text block, which holds the first line
      // alone. Its left edge must sit well right of the block's left edge, which is set by the
      // wider bbbb.
      Assert.True( pierwsza.Left > t.Left + 10 );

      // Once Enabled is false, the three Disabled colours replace the background, text and border
      // colours.
      l.DisabledBackColor = Color.Yellow;
      l.DisabledForeColor = Color.Blue;
      l.DisabledBorderColor = Color.Green;
      l.Enabled = false;
      bmp = Rysuj( l );
      Assert.Equal( Color.Yellow.ToArgb(), bmp.GetPixel( 3, 3 ).ToArgb() );
      Assert.Equal( Color.Green.ToArgb(), bmp.GetPixel( 0, 0 ).ToArgb() );
      Assert.Equal( 2, Linie( bmp, Color.Blue ) );
    }

    /// <summary>
    /// A key as the message loop hands it on: dialog keys are taken by PreProcessControlMessage,
    /// the rest reach the control's WndProc.
    /// </summary>
    static void Wcisnij( Control c, Keys k )
    {
      // The message is addressed to the control's window handle; reading Handle creates the window
      // if it doesn't exist yet.
      Message m = Message.Create( c.Handle, 0x0100, (IntPtr)k, IntPtr.Zero );
      // WndProc is protected and reached by reflection; the virtual call still runs the control's
      // own override.
      if ( c.PreProcessControlMessage( ref m ) != PreProcessControlState.MessageProcessed )
        typeof(Control).GetMethod( "WndProc", BindingFlags.NonPublic | BindingFlags.Instance )
          .Invoke( c, new object[] { m } );
      // Pumps any messages posted in response to the key before the caller checks the result.
      Application.DoEvents();
    }

    [Fact]
    public void ListaRysujeWierszePrzewijaIZaznaczaMyszaIKlawiszami()
    {
      Form f = new Form();
      Button inny = new Button();
      TListBox lb = new TListBox();
      // Fixed 20-pixel rows in a list 102 pixels tall leave room for 5 whole rows (102/20 = 5,
      // remainder 2).
      lb.ItemHeightMode = TListBox.TItemHeightMode.ihFixed;
      lb.ItemHeightFixed = 20;
      lb.Bounds = new Rectangle( 0, 30, 120, 102 );
      // The plain button gives focus another place to go, so the final Focused check shows the
      // list kept the arrow and paging keys instead of letting them move focus.
      f.Controls.Add( inny );
      f.Controls.Add( lb );
      List<int> wiersze = new List<int>();
      // Records the index of every row the list asks to have drawn.
      lb.OnDrawItem += delegate( object o, Graphics g, Rectangle r, int i, bool z ) { wiersze.Add( i ); };
      int zmiany = 0;
      lb.SelectedIndexChanged += delegate { zmiany++; };
      f.Show();
      try
      {
        // The list's own scroll bar child; Single throws unless there is exactly one.
        VScrollBar vs = lb.Controls.OfType<VScrollBar>().Single();
        lb.Items.AddRange( new[] { "a", "b", "c" } );
        lb.Odswiez();
        // Three rows fit within the five visible ones, so the scroll bar stays hidden.
        Assert.False( vs.Visible );
        for ( int i = 3; i < 20; i++ )
          lb.Items.Add( i.ToString() );
        wiersze.Clear();
        lb.Odswiez();
        Assert.True( vs.Visible );
        // With 20 items, only the five visible rows, 0 to 4, are drawn.
        Assert.Equal( new[] { 0, 1, 2, 3, 4 }, wiersze.Distinct().OrderBy( i => i ) );

        // Mouse coordinates are relative to the list, so y=45 gives 45/20 = 2, the third row.
        Pomoc.Wywolaj( lb, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, 10, 45, 0 ) );
        Assert.Equal( 2, lb.SelectedIndex );
        Assert.Equal( 1, zmiany );

        lb.Focus();
        Keys[] klawisze = { Keys.Down, Keys.Up, Keys.PageDown, Keys.PageUp, Keys.End, Keys.Home };
        // Starting from row 2: Down gives 3, Up 2, PageDown 7 (a page of 5 rows), PageUp 2, End 19
        // (the last of 20) and Home 0.
        int[] oczekiwane = { 3, 2, 7, 2, 19, 0 };
        for ( int i = 0; i < klawisze.Length; i++ )
        {
          int przed = zmiany;
          Wcisnij( lb, klawisze[i] );
          Assert.Equal( oczekiwane[i], lb.SelectedIndex );
          // Each key must raise SelectedIndexChanged at least once; the key name is shown if it
          // doesn't.
          Assert.True( zmiany > przed, klawisze[i].ToString() );
        }
        Assert.True( lb.Focused );
      }
      finally
      {
        // Disposing the form also disposes the list and the button it contains.
        f.Dispose();
      }
    }
  }
}
