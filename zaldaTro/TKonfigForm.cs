/*
 * Two-checkbox settings dialog; Enter or OK closes it with DialogResult.OK, and Esc or Anuluj
 * closes it with Cancel.
 */
namespace zaldaTro
{
  /// <summary>
  /// Okno ustawień, pokazywane przez TKonfig.Edytuj.
  /// </summary>
  public class TKonfigForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// These are internal rather than private so TKonfig.Edytuj can set them before ShowDialog and
    /// read them back after OK.
    /// </summary>
    internal System.Windows.Forms.CheckBox cbZerujPrzyStart;
    internal System.Windows.Forms.CheckBox cbBlokujCloseJesliDziala;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnAnuluj;

    public TKonfigForm()
    {
      InitializeComponent();
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.cbZerujPrzyStart = new System.Windows.Forms.CheckBox();
      this.cbBlokujCloseJesliDziala = new System.Windows.Forms.CheckBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnAnuluj = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // cbZerujPrzyStart
      // 
      this.cbZerujPrzyStart.Location = new System.Drawing.Point( 8, 8 );
      this.cbZerujPrzyStart.Name = "cbZerujPrzyStart";
      this.cbZerujPrzyStart.Size = new System.Drawing.Size( 224, 24 );
      this.cbZerujPrzyStart.TabIndex = 0;
      this.cbZerujPrzyStart.Text = "Zeruj czas przy międzyczasie";
      // 
      // cbBlokujCloseJesliDziala
      // 
      this.cbBlokujCloseJesliDziala.Location = new System.Drawing.Point( 8, 40 );
      this.cbBlokujCloseJesliDziala.Name = "cbBlokujCloseJesliDziala";
      this.cbBlokujCloseJesliDziala.Size = new System.Drawing.Size( 224, 24 );
      this.cbBlokujCloseJesliDziala.TabIndex = 1;
      this.cbBlokujCloseJesliDziala.Text = "Blokuj Zamknij, gdy stoper działa";
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point( 40, 80 );
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size( 72, 28 );
      this.btnOK.TabIndex = 2;
      this.btnOK.Text = "OK";
      // 
      // btnAnuluj
      // 
      this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAnuluj.Location = new System.Drawing.Point( 128, 80 );
      this.btnAnuluj.Name = "btnAnuluj";
      this.btnAnuluj.Size = new System.Drawing.Size( 72, 28 );
      this.btnAnuluj.TabIndex = 3;
      this.btnAnuluj.Text = "Anuluj";
      // 
      // TKonfigForm
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.btnAnuluj;
      this.ClientSize = new System.Drawing.Size( 240, 120 );
      this.Controls.Add( this.btnAnuluj );
      this.Controls.Add( this.btnOK );
      this.Controls.Add( this.cbBlokujCloseJesliDziala );
      this.Controls.Add( this.cbZerujPrzyStart );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TKonfigForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Ustawienia";
      this.ResumeLayout( false );

    }

    #endregion
  }
}
