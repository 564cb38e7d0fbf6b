using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zaldaTro.Tests
{
  /// <summary>
  /// Drives forms as a user would: finds controls by their designer names, clicks them and
  /// answers modal dialogs from a timer.
  /// </summary>
  static class Pomoc
  {
    public static T Znajdz<T>( Control root, string nazwa ) where T : Control
    {
      return (T)root.Controls.Find( nazwa, true ).Single();
    }

    public static IEnumerable<Control> Wszystkie( Control c )
    {
      foreach ( Control x in c.Controls )
      {
        yield return x;
        foreach ( Control y in Wszystkie( x ) )
          yield return y;
      }
    }

    /// <summary>
    /// Calls a control's protected handler, such as OnMouseDown, with its event arguments.
    /// </summary>
    public static void Wywolaj( Control c, string metoda, object arg )
    {
      c.GetType().GetMethod( metoda, BindingFlags.NonPublic | BindingFlags.Instance, null,
        new[] { arg.GetType() }, null ).Invoke( c, new[] { arg } );
    }

    /// <summary>
    /// Raises the control's protected OnClick, as a tap does.
    /// </summary>
    public static void Klik( Control c )
    {
      Wywolaj( c, "OnClick", EventArgs.Empty );
    }

    /// <summary>
    /// Waits while pumping messages, so ticks marshalled by Invoke are handled.
    /// </summary>
    public static void Czekaj( int ms )
    {
      DateTime koniec = DateTime.Now.AddMilliseconds( ms );
      while ( DateTime.Now < koniec )
      {
        Application.DoEvents();
        Thread.Sleep( 10 );
      }
    }

    /// <summary>
    /// Hands the next modal dialog to akcja, from a timer that ticks inside its message loop.
    /// </summary>
    public static void Odpowiedz( Action<Form> akcja )
    {
      System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
      t.Interval = 100;
      t.Tick += delegate
      {
        Form f = Application.OpenForms.Cast<Form>().LastOrDefault( x => x.Modal );
        if ( f == null )
          return;
        t.Stop();
        t.Dispose();
        akcja( f );
      };
      t.Start();
    }

    public static void Przycisk( Form f, string tekst )
    {
      Wszystkie( f ).OfType<Button>().First( b => b.Text.Contains( tekst ) ).PerformClick();
    }
  }
}
