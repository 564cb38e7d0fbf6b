/*
 * Shows the running assembly's name and version in a fixed-size dialog; Enter, Esc and OK all
 * close it with DialogResult.OK.
 */
using System.Reflection;

namespace zaldaTro
{
  /// <summary>
  /// Okno "O programie": nazwa i wersja programu z jego assembly.
  /// </summary>
  public class TAboutForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Label lNazwa;
    private System.Windows.Forms.Label lWersja;
    private System.Windows.Forms.Button btnOK;

    public TAboutForm()
    {
      InitializeComponent();

      AssemblyName an = Assembly.GetExecutingAssembly().GetName();
      lNazwa.Text = an.Name;
      lWersja.Text = "Wersja " + an.Version.ToString();
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.lNazwa = new System.Windows.Forms.Label();
      this.lWersja = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lNazwa
      // 
      this.lNazwa.Font = new System.Drawing.Font( "Tahoma", 14F, System.Drawing.FontStyle.Bold );
      this.lNazwa.Location = new System.Drawing.Point( 8, 8 );
      this.lNazwa.Name = "lNazwa";
      this.lNazwa.Size = new System.Drawing.Size( 224, 32 );
      this.lNazwa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lWersja
      // 
      this.lWersja.Location = new System.Drawing.Point( 8, 44 );
      this.lWersja.Name = "lWersja";
      this.lWersja.Size = new System.Drawing.Size( 224, 24 );
      this.lWersja.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point( 84, 80 );
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size( 72, 28 );
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "OK";
      // 
      // TAboutForm
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.btnOK;
      this.ClientSize = new System.Drawing.Size( 240, 120 );
      this.Controls.Add( this.btnOK );
      this.Controls.Add( this.lWersja );
      this.Controls.Add( this.lNazwa );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TAboutForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "O programie";
      this.ResumeLayout( false );

    }

    #endregion
  }
}
