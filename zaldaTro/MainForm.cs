/*
 * Runs a stopwatch form with Start, Stop and Zero buttons, a running-time label and a list of
 * recorded laps that can be saved to a text file. FStoper holds the running TStoper, and null
 * means stopped; every button handler branches on that. While running, Start records a lap, Stop
 * discards the stopper and Zero calls its Zero. While stopped, Start creates a stopper, Stop
 * resets the label, and Zero also clears the laps. Ticks are marshalled to the form's thread by
 * Invoke and shown only while the form is active. After each state change, the Close menu item is
 * enabled or disabled according to the shared configuration.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using solnevo.Forms;
using solnevo;
using System.IO;

namespace zaldaTro
{
	public partial class MainForm : System.Windows.Forms.Form
	{
	    /// <summary>
	    /// Text shown whenever the display is reset.
	    /// </summary>
	    const string sWartDf = "00:00:00.000";

      System.Windows.Forms.MainMenu mainMenu1;
      System.Windows.Forms.MenuItem miZamknij;
      System.Windows.Forms.MenuItem miMenu;
      System.Windows.Forms.MenuItem miZapiszCzasy;
      System.Windows.Forms.MenuItem miAbout;
      System.Windows.Forms.MenuItem miKonfig;
      System.Windows.Forms.MenuItem menuItem1;
      System.Windows.Forms.MenuItem menuItem2;

		/// <summary>
		/// Null whenever the stopwatch is stopped, and Stoper_Dziala tests only this.
		/// </summary>
		TStoper FStoper;
    /// <summary>
    /// Created once in the constructor so each tick reuses the same delegate for Invoke.
    /// </summary>
    TStoper.TOnStoperTick FOnStoperTick;

    private System.Windows.Forms.Panel PanelBtn;
    private System.Windows.Forms.Panel PanelBiez;
    private System.Windows.Forms.SaveFileDialog sd;
    private System.Windows.Forms.Panel PanelLista;

    /// <summary>
    /// False while the form is deactivated, which suspends label updates.
    /// </summary>
    bool OknoWidoczne;
    double scFactorX, scFactorY;
    
    private solnevo.Forms.TLabel lBiez;
    private solnevo.Forms.TButton btnStart;
    private solnevo.Forms.TButton btnZero;
    private solnevo.Forms.TButton btnStop;
    private solnevo.Forms.TListBox lbLista;

    public MainForm()
    {
      InitializeComponent();

      // Scale factors compare the screen DPI with the 96 DPI the layout was designed at; at 192
      // DPI both are 2, so the list's scroll width doubles.
      Graphics Grph;
      Grph = this.CreateGraphics();
      scFactorX = Grph.DpiX / 96f;
      scFactorY = Grph.DpiY / 96f;
      Grph.Dispose();
      lbLista.Scroll_Width = (int)(lbLista.Scroll_Width * scFactorX);

      FOnStoperTick = new TStoper.TOnStoperTick(this.Stoper_OnTick);

      // Konfig must exist before Stoper_Stop below, which reads it through OdswiezPoZmianieStanu.
      TGlobal.Konfig = new TKonfig();
      
      OknoWidoczne = true;
      FStoper = null;
      
      lBiez.Caption = sWartDf;
      // Lays out the buttons once for the initial panel width.
      PanelBtn_Resize( null,null );

      // With FStoper still null, this resets the label and sets the Close item's state.
      Stoper_Stop();
    }

    private void Stoper_Start()
    {
      if ( Stoper_Dziala() )
      {
        // Records a lap numbered from one with two digits, so the third entry reads "03. "
        // followed by the current display, and then selects it.
        lbLista.Items.Add( String.Format("{0}. {1}",
                   (lbLista.Items.Count + 1).ToString("D2"), lBiez.Caption));
        lbLista.SelectedIndex = lbLista.Items.Count-1;
        lbLista.Odswiez();
        // Optionally restarts timing from zero after each lap.
        if ( TGlobal.Konfig.ZerujPrzyStart )
        {
          FStoper.Zero();
        }
      }
      else
      {
        FStoper = new TStoper( new TStoper.TOnStoperTick(this.Stoper_OnTick_Th) );
      }
      OdswiezPoZmianieStanu();
    }
    
    private void Stoper_Stop()
    {
      if ( Stoper_Dziala() )
      {
        FStoper.Stop();
        FStoper = null;
      }
      else
      {
        // Pressing Stop again while already stopped resets the display.
        lBiez.Caption = sWartDf;
      }
      OdswiezPoZmianieStanu();
    }

    private void Stoper_Zero()
    {
      if ( Stoper_Dziala() )
      {
        FStoper.Zero();
      }
      else
      {
        // When stopped, Zero also clears the recorded laps and the display.
        lbLista.Items.Clear();
        lbLista.Odswiez();
        lBiez.Caption = sWartDf;
      }
      OdswiezPoZmianieStanu();
    }

    private bool Stoper_Dziala()
    {
			return FStoper != null;
    }

    private void Stoper_OnTick_Th()
    {
      // Invoke runs the tick handler on the form's thread, where the label may be updated.
      this.Invoke( FOnStoperTick );
    }

    private void Stoper_OnTick()
    {
			// While the form is inactive, the label keeps its last value until the next tick after
			// reactivation.
			if ( this.Stoper_Dziala() )
  			if ( OknoWidoczne )
    			lBiez.Caption = FStoper.PodajBiez();
		}

		private void MainForm_Closing(object sender, CancelEventArgs e)
		{
      // Stops the stopwatch whenever the form closes.
      Stoper_Stop();
    }

    private void MainForm_Activated(object sender, System.EventArgs e)
    {
      OknoWidoczne=true;
    }

    private void MainForm_Deactivate(object sender, System.EventArgs e)
    {
      OknoWidoczne=false;
    }

    private void miKonfig_Click(object sender, System.EventArgs e)
    {
      if ( TGlobal.Konfig.Edytuj() )
      {
        OdswiezPoZmianieStanu();
      }
    }

    private void OdswiezPoZmianieStanu()
    {
      // With this option set, Close is disabled while the stopwatch runs.
      if ( TGlobal.Konfig.BlokujCloseJesliDziala )
      {
        miZamknij.Enabled = !Stoper_Dziala();
      }
      else
      {
        miZamknij.Enabled = true;
      }
    }

    private void OProgramie()
    {
      TAboutForm form = new TAboutForm();
      try
      {
        form.ShowDialog();
      }
      finally
      {
        form.Dispose();
      }
    }

    private void miAbout_Click(object sender, System.EventArgs e)
    {
      OProgramie();
    }

    private void PanelBtn_Resize(object sender, System.EventArgs e)
    {
      int w;
      // Splits the width in three, and Zero takes the remainder, so a 241-pixel panel gives widths
      // of 80, 80 and 81.
      w = this.PanelBtn.ClientSize.Width / 3;
      this.btnStart.Left = 0;
      this.btnStart.Width = w;
      this.btnStop.Left = this.btnStart.Left+ this.btnStart.Width;
      this.btnStop.Width = w;
      this.btnZero.Left = this.btnStop.Left + this.btnStop.Width;
      this.btnZero.Width = this.PanelBtn.ClientSize.Width-2*w;
    }

    private void miZapiszCzasy_Click(object sender, System.EventArgs e)
    {
      EksportujListeDoTxt();
    }

    private void EksportujListeDoTxt()
    {
      FileStream   fs;
      StreamWriter sw;
      int i, il;

      // Cancelling the dialog writes nothing.
      if ( sd.ShowDialog() != System.Windows.Forms.DialogResult.OK )
        return;

      // FileMode.Create overwrites an existing file, and closing the writer in finally also closes
      // this stream.
      fs = new FileStream(sd.FileName, FileMode.Create);
      sw = new StreamWriter(fs);
      try
      {
        il = lbLista.Items.Count;
        for( i = 0; i < il; i++ )
        {
          sw.WriteLine( lbLista.Items[i] );
        }
      }
      finally
      {
        sw.Close();
      }
    }

    private void miZamknij_Click(object sender, System.EventArgs e)
    {
      Stoper_Stop();
      this.Close();
    }

    private void lBiez_Click(object sender, System.EventArgs e)
    {
      // Tapping the time display acts like Start, so it records a lap while running.
      Stoper_Start();
    }

    private void btnStart_Click(object sender, System.EventArgs e)
    {
      Stoper_Start();
    }

    private void btnStop_Click(object sender, System.EventArgs e)
    {
      Stoper_Stop();
    }

    private void btnZero_Click(object sender, System.EventArgs e)
    {
      Stoper_Zero();
    }

    private void lbLista_OnDrawItem(object sender, System.Drawing.Graphics g, System.Drawing.Rectangle Rect, int Index, bool Selected)
    {
      string st;
      st = (string)(lbLista.Items [ Index ]);
      Rectangle rw;

      // Owner-draws each entry at the position WyrownajTekst returns for left and vertically
      // centred alignment, in the list's colour.
      rw = Proc.WyrownajTekst( g, st, this.lbLista.Font, Rect,
                              Proc.THorizontalTextAlign.Left, Proc.TVerticalTextAlign.Center,
                              2, 2);
      using ( SolidBrush pedzel = new SolidBrush( lbLista.ForeColor ) )
        g.DrawString( st, this.lbLista.Font,
               pedzel,
               rw.X, rw.Y );
    }
  }
}
