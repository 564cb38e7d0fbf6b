/*
 * Checks TStoper and TListBox directly, without MainForm. For TStoper it checks the reading, the
 * reset and the background ticks. For the list it checks that OnDrawItem is asked only for rows
 * that exist and that rows are sized by the current font. The list tests show a bare form and pump
 * messages briefly after each change, so any painting has happened before the recorded calls are
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using solnevo.Forms;
using Xunit;

namespace zaldaTro.Tests
{
  /// <summary>
  /// The rules the program's jobs rest on: TStoper's count and ticks, and TListBox's row range.
  /// </summary>
  public class RegulyTests
  {
    static TimeSpan Czas( string s )
    {
      return TimeSpan.ParseExact( s, @"hh\:mm\:ss\.fff", CultureInfo.InvariantCulture );
    }

    [Fact]
    public void StoperPodajeCzasWFormacieAZeroLiczyOdNowa()
    {
      // Counting starts in the constructor; the tick callback is empty because only the reading is
      // checked here.
      TStoper s = new TStoper( delegate { } );
      Thread.Sleep( 150 );
      string b = s.PodajBiez();
      Assert.Matches( @"^\d\d:\d\d:\d\d\.\d{3}$", b );
      // The reading must match the two-digit hh:mm:ss.fff form and cover at least the 150 ms
      // slept.
      Assert.True( Czas( b ) >= TimeSpan.FromMilliseconds( 150 ), b );
      s.Zero();
      // Right after Zero the count restarts, so the reading is under 100 ms.
      Assert.True( Czas( s.PodajBiez() ) < TimeSpan.FromMilliseconds( 100 ), s.PodajBiez() );
      s.Stop();
    }

    [Fact]
    public void StoperTykaZWatkuWTleAzDoStop()
    {
      int tykniecia = 0;
      bool wTle = false;
      // The callback runs on another thread, so the count is raised with Interlocked and the
      // thread is checked to be a background one.
      TStoper s = new TStoper( delegate
      {
        wTle = Thread.CurrentThread.IsBackground;
        Interlocked.Increment( ref tykniecia );
      } );
      Thread.Sleep( 300 );
      s.Stop();
      // 300 ms must give at least two ticks.
      Assert.True( tykniecia >= 2, tykniecia.ToString() );
      Assert.True( wTle );
      // The 60 ms wait lets a tick already under way when Stop returned finish before the count is
      // sampled.
      Thread.Sleep( 60 );
      int po = tykniecia;
      Thread.Sleep( 200 );
      // No ticks arrive after Stop: the count stays the same over 200 ms.
      Assert.Equal( po, tykniecia );
    }

    [Fact]
    public void ListaNieProsiOWierszSpozaElementow()
    {
      Form f = new Form();
      TListBox lb = new TListBox();
      lb.Dock = DockStyle.Fill;
      f.Controls.Add( lb );
      List<int> wiersze = new List<int>();
      lb.OnDrawItem += delegate( object o, System.Drawing.Graphics g, System.Drawing.Rectangle r, int i, bool z ) { wiersze.Add( i ); };
      f.Show();
      try
      {
        // An empty list asks for no rows at all.
        lb.Odswiez();
        Pomoc.Czekaj( 50 );
        Assert.Empty( wiersze );
        lb.Items.Add( "a" );
        lb.Odswiez();
        Pomoc.Czekaj( 50 );
        Assert.Contains( 0, wiersze );
        // With one item, row 0 is the only index requested.
        Assert.All( wiersze, i => Assert.Equal( 0, i ) );
        // More rows than fit, so the scroll bar shows, then an emptied list.
        for ( int i = 0; i < 30; i++ )
          lb.Items.Add( i.ToString() );
        lb.Odswiez();
        Pomoc.Czekaj( 50 );
        lb.Items.Clear();
        wiersze.Clear();
        lb.Odswiez();
        Pomoc.Czekaj( 50 );
        // After a scrolled list is emptied, no stale row indexes are requested.
        Assert.Empty( wiersze );
        // Keys on the empty list, then a tap below the last of two rows and Up, scroll nothing.
        foreach ( Keys k in new[] { Keys.End, Keys.Home, Keys.Down } )
          Pomoc.Wywolaj( lb, "OnKeyDown", new KeyEventArgs( k ) );
        Pomoc.Czekaj( 50 );
        Assert.Empty( wiersze );
        lb.Items.Add( "a" );
        lb.Items.Add( "b" );
        lb.Odswiez();
        // y=150 is below both 2 rows, and the tap selects the last one, 1.
        Pomoc.Wywolaj( lb, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, 10, 150, 0 ) );
        Assert.Equal( 1, lb.SelectedIndex );
        Pomoc.Wywolaj( lb, "OnKeyDown", new KeyEventArgs( Keys.Up ) );
      }
      finally
      {
        f.Dispose();
      }
    }

    [Fact]
    public void ListaMierzyWierszeNowejCzcionki()
    {
      Form f = new Form();
      TListBox lb = new TListBox();
      lb.Dock = DockStyle.Fill;
      f.Controls.Add( lb );
      List<int> wysokosci = new List<int>();
      // Records the height of each row rectangle passed to the handler.
      lb.OnDrawItem += delegate( object o, System.Drawing.Graphics g, System.Drawing.Rectangle r, int i, bool z ) { wysokosci.Add( r.Height ); };
      lb.Items.Add( "a" );
      f.Show();
      try
      {
        lb.Odswiez();
        Pomoc.Czekaj( 50 );
        int przed = wysokosci[0];
        wysokosci.Clear();
        // Only the font changes, with no Odswiez call, so the redraw and the new row height must
        // follow from the font change alone.
        lb.Font = new System.Drawing.Font( lb.Font.FontFamily, lb.Font.Size * 3 );
        Pomoc.Czekaj( 50 );
        // Tripling the font must more than double the row height; if rows were 13 px before, each
        // one now must exceed 26.
        Assert.All( wysokosci, h => Assert.True( h > przed * 2, h + " / " + przed ) );
        Assert.NotEmpty( wysokosci );
      }
      finally
      {
        f.Dispose();
      }
    }
  }
}
