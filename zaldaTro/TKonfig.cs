using System.Windows.Forms;

namespace zaldaTro
{
  /// <summary>
  /// Ustawienia programu, trzymane tylko w pamięci (TGlobal.Konfig).
  /// </summary>
  public class TKonfig
  {
    /// <summary>
    /// Each lap (Start while running) also restarts the count.
    /// </summary>
    public bool ZerujPrzyStart;
    /// <summary>
    /// Zamknij is disabled while the stopwatch runs.
    /// </summary>
    public bool BlokujCloseJesliDziala;

    /// <summary>
    /// Shows the settings dialog; OK writes the values back and returns true, cancel changes
    /// nothing and returns false.
    /// </summary>
    public bool Edytuj()
    {
      TKonfigForm form = new TKonfigForm();
      try
      {
        form.cbZerujPrzyStart.Checked = ZerujPrzyStart;
        form.cbBlokujCloseJesliDziala.Checked = BlokujCloseJesliDziala;
        if ( form.ShowDialog() != DialogResult.OK )
          return false;
        ZerujPrzyStart = form.cbZerujPrzyStart.Checked;
        BlokujCloseJesliDziala = form.cbBlokujCloseJesliDziala.Checked;
        return true;
      }
      finally
      {
        form.Dispose();
      }
    }
  }
}
