using System;
using System.Drawing;
using solnevo.Dialogs;

namespace WyborKoloru
{
  /// <summary>
  /// Opens TColorDialog with a starting colour and prints what came back.
  /// </summary>
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Color kolor = Color.FromArgb( 0, 128, 255 );
      if ( TColorDialog.Show( ref kolor ) )
        Console.WriteLine( "Wybrano kolor R={0} G={1} B={2}", kolor.R, kolor.G, kolor.B );
      else
        Console.WriteLine( "Anulowano, kolor bez zmian R={0} G={1} B={2}", kolor.R, kolor.G, kolor.B );
    }
  }
}
