/*
 * Works solnevo's colour dialog and helpers. Each TColorDialog.Show call gets a Pomoc.Odpowiedz
 * answer queued beforehand, which works the dialog's controls by name; the returned flag and the
 * ref colour are then checked. Proc's helpers for layout, text, numbers, XML, grid columns,
 * scaling and the program are checked against worked values, some under two cultures. Win32's
 * device calls are checked against fixed results.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using solnevo;
using solnevo.Dialogs;
using Xunit;

namespace zaldaTro.Tests
{
  /// <summary>
  /// solnevo: the colour dialog, Proc's helpers and the device calls through the stand-in.
  /// </summary>
  public class SolnevoTests
  {
    /// <summary>
    /// Searches child controls at every depth; Single throws unless exactly one has the name.
    /// </summary>
    static Control Kontrolka( Form f, string nazwa )
    {
      return f.Controls.Find( nazwa, true ).Single();
    }

    static void MenuKlik( Form f, string tekst )
    {
      // Looks only at top-level menu items and needs exactly one item with that text.
      f.Menu.MenuItems.Cast<MenuItem>().Single( m => m.Text == tekst ).PerformClick();
    }

    [Fact]
    public void KolorZTabeliZamykaDialogZTymKolorem()
    {
      Color k = Color.Black;
      Pomoc.Odpowiedz( f =>
      {
        // Column 2, row 2 of the 8x6 grid over the swatch area, laid out column by column:
        // swatch 14.
        Control pb = Kontrolka( f, "pbKolory" );
        // Integer cell sizes from the 8x6 grid; the click lands in the centre of the cell at
        // column 2, row 2.
        int szer = pb.Width / 8, wys = pb.Height / 6;
        Pomoc.Wywolaj( pb, "OnMouseDown",
          new MouseEventArgs( MouseButtons.Left, 1, 2 * szer + szer / 2, 2 * wys + wys / 2, 0 ) );
      } );
      Assert.True( TColorDialog.Show( ref k ) );
      // The chosen swatch is returned through the ref parameter, and Show reports true.
      Assert.Equal( Color.FromArgb( 0, 128, 255 ).ToArgb(), k.ToArgb() );
    }

    [Fact]
    public void TrybRGBUstawiaKolorSuwakamiIPolamiLiczbowymi()
    {
      Color k = Color.FromArgb( 1, 2, 3 );
      Pomoc.Odpowiedz( f =>
      {
        // Zmień tryb switches the dialog to its RGB controls.
        MenuKlik( f, "Zmień tryb" );
        ((TrackBar)Kontrolka( f, "tbR" )).Value = 10;
        ((NumericUpDown)Kontrolka( f, "nG" )).Value = 20;
        NumericUpDown nB = (NumericUpDown)Kontrolka( f, "nB" );
        nB.Focus();
        // The up button raises blue from its starting 3 to 4, while R and G are set directly to 10
        // and 20.
        nB.UpButton();
        Pomoc.Przycisk( f, "Wybierz" );
      } );
      Assert.True( TColorDialog.Show( ref k ) );
      Assert.Equal( Color.FromArgb( 10, 20, 4 ).ToArgb(), k.ToArgb() );

      Pomoc.Odpowiedz( f =>
      {
        MenuKlik( f, "Zmień tryb" );
        ((TrackBar)Kontrolka( f, "tbG" )).Value = 200;
        // This round starts from the colour the first round returned, so R 10 and B 4 carry over.
        // Clicking the colour panel accepts the colour without the Wybierz button.
        Pomoc.Klik( Kontrolka( f, "PanelRGB_Kolor" ) );
      } );
      Assert.True( TColorDialog.Show( ref k ) );
      Assert.Equal( Color.FromArgb( 10, 200, 4 ).ToArgb(), k.ToArgb() );
    }

    [Fact]
    public void AnulujZostawiaKolor()
    {
      Color k = Color.FromArgb( 5, 6, 7 );
      Pomoc.Odpowiedz( f =>
      {
        MenuKlik( f, "Zmień tryb" );
        ((TrackBar)Kontrolka( f, "tbR" )).Value = 100;
        // Anuluj makes Show return false, and the slider change never reaches k.
        MenuKlik( f, "Anuluj" );
      } );
      Assert.False( TColorDialog.Show( ref k ) );
      Assert.Equal( Color.FromArgb( 5, 6, 7 ).ToArgb(), k.ToArgb() );
    }

    [Fact]
    public void UkladTekstu()
    {
      Rectangle r = Proc.WyrownajTekst( null, 60, 10, null, new Rectangle( 0, 0, 100, 50 ),
        Proc.THorizontalTextAlign.Center, Proc.TVerticalTextAlign.Center, 5, 5 );
      // Centred: (100-60)/2 = 20 and (50-10)/2 = 20; the 5-pixel margins don't move a centred
      // block.
      Assert.Equal( new Rectangle( 20, 20, 60, 10 ), r );
      r = Proc.WyrownajTekst( null, 60, 10, null, new Rectangle( 0, 0, 100, 50 ),
        Proc.THorizontalTextAlign.Right, Proc.TVerticalTextAlign.Bottom, 5, 5 );
      // Right and bottom: 100-5-60 = 35 and 50-5-10 = 35.
      Assert.Equal( new Rectangle( 35, 35, 60, 10 ), r );

      using ( Bitmap b = new Bitmap( 10, 10 ) )
      using ( Graphics g = Graphics.FromImage( b ) )
      using ( Font font = new Font( FontFamily.GenericSansSerif, 12F ) )
      {
        SizeF s1 = g.MeasureString( "a", font ), s2 = g.MeasureString( "bbbb", font );
        // The box is 30 pixels wider than the measured "a", so right alignment with no margin
        // places the text at x=30, y=0, at its measured size.
        Assert.Equal( new Rectangle( 30, 0, (int)s1.Width, (int)s1.Height ),
          Proc.WyrownajTekst( g, "a", font, new Rectangle( 0, 0, 30 + (int)s1.Width, 100 ),
            Proc.THorizontalTextAlign.Right, Proc.TVerticalTextAlign.Top, 0, 0 ) );

        Rectangle blok;
        Rectangle[] linie = Proc.WyrownajBlok( g, new[] { "a", "bbbb" }, font, new Rectangle( 0, 0, 200, 100 ),
          Proc.THorizontalTextAlign.Right, Proc.TVerticalTextAlign.Bottom, 4, 4,
          Proc.THorizontalTextAlign.Right, out blok );
        // With margins of 4, the block ends at 200-4 = 196 and 100-4 = 96. Right-aligned lines
        // both end at the block's right edge, and the second line starts where the first ends.
        Assert.Equal( 196, blok.Right );
        Assert.Equal( 96, blok.Bottom );
        Assert.Equal( new[] { blok.Right, blok.Right }, linie.Select( l => l.Right ) );
        Assert.Equal( blok.Top, linie[0].Top );
        Assert.Equal( linie[0].Bottom, linie[1].Top );
      }

      // A trailing separator adds no empty last piece. Pieces in the middle may be empty, and
      // leading spaces stay. By default the last piece " b " loses its trailing space, while
      // passing false keeps " b ".
      Assert.Equal( new[] { "a", "b" }, Proc.RozdzielTekst( "a;b;", ";" ) );
      Assert.Equal( new[] { " a", "", "b" }, Proc.RozdzielTekst( " a;;b ", ";" ) );
      Assert.Equal( new[] { " a", " b " }, Proc.RozdzielTekst( " a; b ", ";", false ) );

      // Pads to length 3 with "0", on the left when true and on the right when false. The pad "ab"
      // is added whole while the result is shorter than 4 ("7", then "ab7", then "abab7"), so the
      // result can run past the length. An empty pad leaves the text unchanged.
      Assert.Equal( "007", Proc.Dopisz( "7", "0", 3, true ) );
      Assert.Equal( "700", Proc.Dopisz( "7", "0", 3, false ) );
      Assert.Equal( "abab7", Proc.Dopisz( "7", "ab", 4, true ) );
      Assert.Equal( "7", Proc.Dopisz( "7", "", 3, true ) );
    }

    [Fact]
    public void LiczbyIXml()
    {
      CultureInfo bylo = Thread.CurrentThread.CurrentCulture;
      try
      {
        // Runs once under pl-PL and once under the invariant culture, with Init rerun after each
        // switch.
        foreach ( string kultura in new[] { "pl-PL", "" } )
        {
          Thread.CurrentThread.CurrentCulture = new CultureInfo( kultura );
          Proc.Init();
          // Comma and dot are both read as the decimal mark, whatever the culture.
          Assert.Equal( 1.5, Proc.StrToExtDef( "1,5", 0 ) );
          Assert.Equal( 1.5, Proc.StrToExtDef( "1.5", 0 ) );
          // "1,234.5" isn't read as a number, so the default of 2 comes back.
          Assert.Equal( 2.0, Proc.StrToExtDef( "1,234.5", 2 ) );

          XmlDocument doc = new XmlDocument();
          XmlElement n = doc.CreateElement( "dane" );
          doc.AppendChild( n );
          Proc.XmlElementAdd( n, "d", 2.25 );
          Proc.XmlElementAdd( n, "i", 7 );
          Proc.XmlElementAdd( n, "b", true );
          Proc.XmlElementAdd( n, "s", "tekst" );
          // An element with no content reads back as an empty string, not as the default.
          Proc.XmlElementAdd( n, "pusty" );
          Assert.Equal( 2.25, Proc.XmlNodeToValueDef( n["d"], 0.0 ) );
          Assert.Equal( 7, Proc.XmlNodeToValueDef( n["i"], 0 ) );
          Assert.True( Proc.XmlNodeToValueDef( n["b"], false ) );
          Assert.Equal( "tekst", Proc.XmlNodeToValueDef( n["s"], "x" ) );
          Assert.Equal( "", Proc.XmlNodeToValueDef( n["pusty"], "x" ) );
          // n["brak"] has no such child and is null, so the default of 5 is returned.
          Assert.Equal( 5, Proc.XmlNodeToValueDef( n["brak"], 5 ) );
        }
      }
      finally
      {
        Thread.CurrentThread.CurrentCulture = bylo;
      }
      Assert.Equal( 12, Proc.StrToIntDef( "12", 0 ) );
      // "1.5" isn't an integer, so the default of 3 is returned.
      Assert.Equal( 3, Proc.StrToIntDef( "1.5", 3 ) );

      DataGridTableStyle ts = new DataGridTableStyle();
      ts.GridColumnStyles.Add( new DataGridTextBoxColumn() );
      ts.GridColumnStyles.Add( new DataGridTextBoxColumn() );
      ts.GridColumnStyles[0].Width = 50;
      ts.GridColumnStyles[1].Width = 80;
      XmlDocument d = new XmlDocument();
      XmlElement kol = d.CreateElement( "kolumny" );
      d.AppendChild( kol );
      // Widths saved to XML are read back over the changed values, restoring 50 and 80 in column
      // order.
      Proc.DataGrid_ColWidths_Zapisz( kol, ts.GridColumnStyles );
      ts.GridColumnStyles[0].Width = 1;
      ts.GridColumnStyles[1].Width = 1;
      Proc.DataGrid_ColWidths_Czytaj( kol, ts.GridColumnStyles );
      Assert.Equal( new[] { 50, 80 }, new[] { ts.GridColumnStyles[0].Width, ts.GridColumnStyles[1].Width } );

      // 5 lies halfway from 0 to 10, and halfway from 100 to 200 is 150. With the empty input
      // range 3..3, the lower output, 100, is returned.
      Assert.Equal( 150, Proc.SkalujExt( 5, 0, 10, 100, 200 ) );
      Assert.Equal( 100, Proc.SkalujExt( 5, 3, 3, 100, 200 ) );
      Assert.Equal( Math.PI / 2, Proc.DegToRad( 90 ), 10 );
      Assert.Equal( 180, Proc.RadianToDegree( Math.PI ), 10 );
    }

    [Fact]
    public void PomocnikiProgramu()
    {
      string katalog = Proc.PodajKatalogProgramu();
      // The program directory is the folder holding solnevo's assembly.
      Assert.Equal( Path.GetDirectoryName( typeof(Proc).Assembly.Location ), katalog );

      // Afterwards every .dll in that folder must be loaded, matched by file name against assembly
      // names.
      Proc.ZaladujAssemblies();
      string[] zaladowane = AppDomain.CurrentDomain.GetAssemblies().Select( a => a.GetName().Name ).ToArray();
      Assert.All( Directory.GetFiles( katalog, "*.dll" ),
        p => Assert.Contains( Path.GetFileNameWithoutExtension( p ), zaladowane ) );

      Proc.Hourglass( true );
      Assert.Equal( Cursors.WaitCursor, Cursor.Current );
      Proc.Hourglass( false );
      Assert.Equal( Cursors.Default, Cursor.Current );

      string tytul = null;
      // The queued answer presses Yes; the title shown is the default, Pytanie.
      Pomoc.Odpowiedz( f => { tytul = f.Text; Pomoc.Przycisk( f, "Yes" ); } );
      Assert.True( Proc.Pytanie( "Na pewno?" ) );
      Assert.Equal( "Pytanie", tytul );
      Pomoc.Odpowiedz( f => Pomoc.Przycisk( f, "No" ) );
      Assert.False( Proc.Pytanie( "Na pewno?", "Tytuł" ) );
    }

    [Fact]
    public void WywolaniaUrzadzenia()
    {
      using ( Form f = new Form() )
      {
        f.Show();
        // pf_FullScreen reports true both for a shown form and for a zero handle with false.
        Assert.True( Win32.pf_FullScreen( f, true ) );
      }
      Assert.True( Win32.pf_FullScreen( IntPtr.Zero, false ) );

      Win32.SYSTEM_POWER_STATUS_EX2 sps = new Win32.SYSTEM_POWER_STATUS_EX2();
      Assert.True( Win32.pf_GetSystemPowerStatus( sps ) );
      Assert.Equal( new byte[] { 1, 128, 255, 255 },
        new[] { sps.ACLineStatus, sps.BatteryFlag, sps.BatteryLifePercent, sps.BackupBatteryLifePercent } );

      // ForcePower and SoftReset both return 0 here.
      Assert.Equal( 0u, Proc.ForcePower() );
      Assert.Equal( 0u, Proc.SoftReset() );
    }
  }
}
