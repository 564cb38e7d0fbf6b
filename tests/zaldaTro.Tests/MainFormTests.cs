/*
 * Runs the program's real MainForm and drives it through its own label, list, buttons and menu,
 * using Pomoc's clicks, message-pumping waits and timed answers to modal dialogs. Elapsed time is
 * read only from the lBiez caption, which Czas parses. Menu items are found by their text. Timing
 * checks leave wide margins, because ticks reach the label only while messages are pumped.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using solnevo.Forms;
using Xunit;

namespace zaldaTro.Tests
{
  /// <summary>
  /// Each job of the program, run on the real MainForm through its own controls and menu.
  /// </summary>
  public class MainFormTests : IDisposable
  {
    /// <summary>
    /// Set by the constructor from the controls' designer names; a missing or duplicated name makes
    /// the constructor throw.
    /// </summary>
    MainForm Fm;
    TLabel lBiez;
    TListBox lbLista;
    TButton btnStart, btnStop, btnZero;

    public MainFormTests()
    {
      // xUnit builds a new instance for each test, so every test gets its own shown form, which
      // Dispose closes afterwards.
      Fm = new MainForm();
      Fm.Show();
      // Pumps messages briefly so the form finishes showing before any test acts on it.
      Pomoc.Czekaj( 50 );
      lBiez = Pomoc.Znajdz<TLabel>( Fm, "lBiez" );
      lbLista = Pomoc.Znajdz<TListBox>( Fm, "lbLista" );
      btnStart = Pomoc.Znajdz<TButton>( Fm, "btnStart" );
      btnStop = Pomoc.Znajdz<TButton>( Fm, "btnStop" );
      btnZero = Pomoc.Znajdz<TButton>( Fm, "btnZero" );
    }

    public void Dispose()
    {
      Fm.Dispose();
    }

    /// <summary>
    /// Searches submenus depth first and returns the first item whose text matches exactly, or null
    /// if none does.
    /// </summary>
    MenuItem Pozycja( Menu m, string tekst )
    {
      foreach ( MenuItem mi in m.MenuItems )
      {
        if ( mi.Text == tekst )
          return mi;
        MenuItem w = Pozycja( mi, tekst );
        if ( w != null )
          return w;
      }
      return null;
    }

    MenuItem Pozycja( string tekst )
    {
      return Pozycja( Fm.Menu, tekst );
    }

    TimeSpan Czas()
    {
      // Throws FormatException if the caption isn't in hh:mm:ss.fff form, so a change to the
      // display format fails every timing check.
      return TimeSpan.ParseExact( lBiez.Caption, @"hh\:mm\:ss\.fff", CultureInfo.InvariantCulture );
    }

    /// <summary>
    /// Asks the form to close with a handler that cancels after the form's own ones, so the
    /// test can look at what closing left behind.
    /// </summary>
    void ZamknijIZatrzymaj( Action zamknij )
    {
      bool zamykany = false;
      // Subscribed after the form was built, so this handler runs after the form's own FormClosing
      // handlers. Cancelling keeps the form open for the checks that follow.
      Fm.FormClosing += delegate( object s, FormClosingEventArgs e ) { zamykany = true; e.Cancel = true; };
      Pomoc.Klik( btnStart );
      Pomoc.Czekaj( 200 );
      // The stopwatch must be running before the close is requested, or the frozen-caption check
      // below would prove nothing.
      Assert.NotEqual( "00:00:00.000", lBiez.Caption );
      zamknij();
      Assert.True( zamykany );
      string c = lBiez.Caption;
      Pomoc.Czekaj( 200 );
      // A caption that stays the same for 200 ms shows that closing stopped the count, even though
      // the close itself was cancelled.
      Assert.Equal( c, lBiez.Caption );
    }

    [Fact]
    public void Start_PokazujeZeroPustaListePrzyciskiIMenu()
    {
      Assert.Equal( "00:00:00.000", lBiez.Caption );
      Assert.Empty( lbLista.Items );
      Assert.Equal( new[] { "Start", "Stop", "Zero" },
                    new[] { btnStart.Caption, btnStop.Caption, btnZero.Caption } );
      Assert.Equal( new[] { "Zamknij", "Menu" },
                    Fm.Menu.MenuItems.Cast<MenuItem>().Select( m => m.Text ) );
      Assert.Equal( new[] { "O programie", "-", "Zapisz listę", "-", "Ustawienia" },
                    Fm.Menu.MenuItems[1].MenuItems.Cast<MenuItem>().Select( m => m.Text ) );
      Assert.True( Pozycja( "Zamknij" ).Enabled );
    }

    [Theory]
    [InlineData( "btnStart" )]
    [InlineData( "lBiez" )]
    public void StartLiczyCzas( string kontrolka )
    {
      // Clicking the time label starts the count just as the Start button does.
      Pomoc.Klik( Fm.Controls.Find( kontrolka, true ).Single() );
      Pomoc.Czekaj( 300 );
      TimeSpan t1 = Czas();
      Pomoc.Czekaj( 200 );
      // After a 300 ms wait, the reading must be at least 150 ms; the margin covers tick spacing.
      Assert.True( t1 >= TimeSpan.FromMilliseconds( 150 ), lBiez.Caption );
      Assert.True( Czas() > t1, lBiez.Caption );
    }

    [Fact]
    public void StartWTrakcieDodajeNumerowaneMiedzyczasy()
    {
      Pomoc.Klik( btnStart );
      Pomoc.Czekaj( 300 );
      Pomoc.Klik( btnStart );
      Assert.Single( lbLista.Items );
      // The first lap is numbered with two digits and a dot, and becomes the selected row.
      Assert.Matches( @"^01\. 00:00:00\.\d{3}$", (string)lbLista.Items[0] );
      Assert.Equal( 0, lbLista.SelectedIndex );
      Pomoc.Czekaj( 100 );
      Pomoc.Klik( btnStart );
      // The lap text is "02. " followed by the label's reading at that moment; no messages are
      // pumped in between, so the caption can't change.
      Assert.Equal( "02. " + lBiez.Caption, lbLista.Items[1] );
      Assert.Equal( 1, lbLista.SelectedIndex );
      // Without ZerujPrzyStart the count goes on past the laps.
      Pomoc.Czekaj( 100 );
      // About 500 ms have passed in all; the 450 ms bound leaves room for timing slack.
      Assert.True( Czas() >= TimeSpan.FromMilliseconds( 450 ), lBiez.Caption );
    }

    [Fact]
    public void MiedzyczasZZerujPrzyStartRestartujeLicznik()
    {
      // TGlobal.Konfig is static, so the setting takes effect on this form without opening the
      // settings dialog.
      TGlobal.Konfig.ZerujPrzyStart = true;
      Pomoc.Klik( btnStart );
      Pomoc.Czekaj( 500 );
      Pomoc.Klik( btnStart );
      Pomoc.Czekaj( 100 );
      // The lap restarted the count, so about 100 ms show instead of 600, and the lap is still
      // recorded.
      Assert.True( Czas() < TimeSpan.FromMilliseconds( 400 ), lBiez.Caption );
      Assert.Single( lbLista.Items );
    }

    [Fact]
    public void StopZatrzymujeADrugiStopCzysci()
    {
      Pomoc.Klik( btnStart );
      Pomoc.Czekaj( 200 );
      Pomoc.Klik( btnStop );
      string c = lBiez.Caption;
      Pomoc.Czekaj( 200 );
      Assert.Equal( c, lBiez.Caption );
      Assert.NotEqual( "00:00:00.000", c );
      // A second Stop while already stopped resets the display to zero.
      Pomoc.Klik( btnStop );
      Assert.Equal( "00:00:00.000", lBiez.Caption );
    }

    [Fact]
    public void ZeroRestartujeWTrakcieACzysciPoStopie()
    {
      Pomoc.Klik( btnStart );
      Pomoc.Czekaj( 500 );
      Pomoc.Klik( btnStart );
      // Zero while running restarts the count but keeps the one lap. After Stop, Zero clears both
      // the list and the display.
      Pomoc.Klik( btnZero );
      Pomoc.Czekaj( 100 );
      Assert.True( Czas() < TimeSpan.FromMilliseconds( 400 ), lBiez.Caption );
      Assert.Single( lbLista.Items );
      Pomoc.Klik( btnStop );
      Pomoc.Klik( btnZero );
      Assert.Empty( lbLista.Items );
      Assert.Equal( "00:00:00.000", lBiez.Caption );
    }

    [Fact]
    public void ZapiszListeZapisujeMiedzyczasyAAnulujNic()
    {
      Pomoc.Klik( btnStart );
      Pomoc.Czekaj( 100 );
      Pomoc.Klik( btnStart );
      Pomoc.Klik( btnStart );
      Pomoc.Klik( btnStop );
      Assert.Equal( 2, lbLista.Items.Count );
      // A GUID-named file in the temp folder keeps runs from colliding with each other or with
      // existing files.
      string plik = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".txt" );
      Action<Form> wpisz = delegate( Form f )
      {
        // The file name is typed into the save dialog's editable combo box, the only one with
        // DropDown style.
        Pomoc.Wszystkie( f ).OfType<ComboBox>().Single( c => c.DropDownStyle == ComboBoxStyle.DropDown ).Text = plik;
      };

      // The answer is queued before the menu click, because the dialog is modal and blocks until
      // the timer handler presses a button.
      Pomoc.Odpowiedz( f => { wpisz( f ); Pomoc.Przycisk( f, "Cancel" ); } );
      Pozycja( "Zapisz listę" ).PerformClick();
      Assert.False( File.Exists( plik ) );

      Pomoc.Odpowiedz( f => { wpisz( f ); Pomoc.Przycisk( f, "Save" ); } );
      Pozycja( "Zapisz listę" ).PerformClick();
      try
      {
        // The saved file holds the list's rows in order, one per line.
        Assert.Equal( lbLista.Items.Cast<string>(), File.ReadAllLines( plik ) );
      }
      finally
      {
        File.Delete( plik );
      }
    }

    [Fact]
    public void UstawieniaZmieniajaZachowanieAAnulujNic()
    {
      Pomoc.Odpowiedz( f =>
      {
        Pomoc.Znajdz<CheckBox>( f, "cbZerujPrzyStart" ).Checked = true;
        Pomoc.Znajdz<CheckBox>( f, "cbBlokujCloseJesliDziala" ).Checked = true;
        Pomoc.Przycisk( f, "OK" );
      } );
      Pozycja( "Ustawienia" ).PerformClick();
      Assert.True( TGlobal.Konfig.ZerujPrzyStart );
      Assert.True( TGlobal.Konfig.BlokujCloseJesliDziala );

      Pomoc.Klik( btnStart );
      // With BlokujCloseJesliDziala set, Zamknij is disabled while the stopwatch runs and enabled
      // again after Stop.
      Assert.False( Pozycja( "Zamknij" ).Enabled );
      Pomoc.Klik( btnStop );
      Assert.True( Pozycja( "Zamknij" ).Enabled );

      bool pokazane = false;
      Pomoc.Odpowiedz( f =>
      {
        CheckBox cb = Pomoc.Znajdz<CheckBox>( f, "cbZerujPrzyStart" );
        // The dialog opens showing the current settings; this is checked after the dialog closes.
        pokazane = cb.Checked;
        cb.Checked = false;
        Pomoc.Znajdz<CheckBox>( f, "cbBlokujCloseJesliDziala" ).Checked = false;
        Pomoc.Przycisk( f, "Anuluj" );
      } );
      Pozycja( "Ustawienia" ).PerformClick();
      Assert.True( pokazane );
      // Anuluj discards the changes made in the dialog, so both settings stay on.
      Assert.True( TGlobal.Konfig.ZerujPrzyStart );
      Assert.True( TGlobal.Konfig.BlokujCloseJesliDziala );
    }

    [Fact]
    public void OProgramiePokazujeNazweIWersje()
    {
      string teksty = null;
      Pomoc.Odpowiedz( f =>
      {
        // Collects the text of every label in the dialog so the name and version can be searched
        // anywhere in it.
        teksty = String.Join( " ", Pomoc.Wszystkie( f ).OfType<Label>().Select( l => l.Text ) );
        Pomoc.Przycisk( f, "OK" );
      } );
      Pozycja( "O programie" ).PerformClick();
      Assert.Contains( "zaldaTro", teksty );
      // The expected version comes from the MainForm assembly itself.
      Assert.Contains( typeof(MainForm).Assembly.GetName().Version.ToString(), teksty );
    }

    [Fact]
    public void ZamknijZatrzymujeStoperIZamykaOkno()
    {
      // Both close paths, the menu item here and Close below, go through ZamknijIZatrzymaj's
      // checks.
      ZamknijIZatrzymaj( () => Pozycja( "Zamknij" ).PerformClick() );
    }

    [Fact]
    public void ZamkniecieOknaZatrzymujeStoper()
    {
      ZamknijIZatrzymaj( () => Fm.Close() );
    }
  }
}
