/*
 * Runs a MainForm on an STA thread until that form closes.
 */
using System;
using System.Windows.Forms;

namespace zaldaTro
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.Run( new MainForm() );
    }
  }
}
