namespace zaldaTro
{
  partial class MainForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.miZamknij = new System.Windows.Forms.MenuItem();
      this.miMenu = new System.Windows.Forms.MenuItem();
      this.miAbout = new System.Windows.Forms.MenuItem();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.miZapiszCzasy = new System.Windows.Forms.MenuItem();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.miKonfig = new System.Windows.Forms.MenuItem();
      this.PanelBtn = new System.Windows.Forms.Panel();
      this.btnZero = new solnevo.Forms.TButton();
      this.btnStop = new solnevo.Forms.TButton();
      this.btnStart = new solnevo.Forms.TButton();
      this.PanelBiez = new System.Windows.Forms.Panel();
      this.lBiez = new solnevo.Forms.TLabel();
      this.sd = new System.Windows.Forms.SaveFileDialog();
      this.PanelLista = new System.Windows.Forms.Panel();
      this.lbLista = new solnevo.Forms.TListBox();
      this.PanelBtn.SuspendLayout();
      this.PanelBiez.SuspendLayout();
      this.PanelLista.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
            this.miZamknij,
            this.miMenu} );
      // 
      // miZamknij
      // 
      this.miZamknij.Text = "Zamknij";
      this.miZamknij.Click += new System.EventHandler(this.miZamknij_Click);
      // 
      // miMenu
      // 
      this.miMenu.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
            this.miAbout,
            this.menuItem1,
            this.miZapiszCzasy,
            this.menuItem2,
            this.miKonfig} );
      this.miMenu.Text = "Menu";
      // 
      // miAbout
      // 
      this.miAbout.Text = "O programie";
      this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
      // 
      // menuItem1
      // 
      this.menuItem1.Text = "-";
      // 
      // miZapiszCzasy
      // 
      this.miZapiszCzasy.Text = "Zapisz listę";
      this.miZapiszCzasy.Click += new System.EventHandler(this.miZapiszCzasy_Click);
      // 
      // menuItem2
      // 
      this.menuItem2.Text = "-";
      // 
      // miKonfig
      // 
      this.miKonfig.Text = "Ustawienia";
      this.miKonfig.Click += new System.EventHandler(this.miKonfig_Click);
      // 
      // PanelBtn
      // 
      this.PanelBtn.BackColor = System.Drawing.Color.Black;
      this.PanelBtn.Controls.Add( this.btnZero );
      this.PanelBtn.Controls.Add( this.btnStop );
      this.PanelBtn.Controls.Add( this.btnStart );
      this.PanelBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.PanelBtn.Location = new System.Drawing.Point( 0, 212 );
      this.PanelBtn.Name = "PanelBtn";
      this.PanelBtn.Size = new System.Drawing.Size( 240, 56 );
      this.PanelBtn.Resize += new System.EventHandler(this.PanelBtn_Resize);
      // 
      // btnZero
      // 
      this.btnZero.BackColor = System.Drawing.Color.Black;
      this.btnZero.BorderColor = System.Drawing.Color.Black;
      this.btnZero.BorderWidth = 3;
      this.btnZero.Caption = "Zero";
      this.btnZero.DisabledBackColor = System.Drawing.SystemColors.Control;
      this.btnZero.DisabledBorderColor = System.Drawing.Color.Black;
      this.btnZero.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnZero.DisabledImage = null;
      this.btnZero.DownBackColor = System.Drawing.Color.Black;
      this.btnZero.DownBorderColor = System.Drawing.Color.Cyan;
      this.btnZero.DownForeColor = System.Drawing.Color.Cyan;
      this.btnZero.DownImage = null;
      this.btnZero.Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Bold );
      this.btnZero.ForeColor = System.Drawing.Color.Cyan;
      this.btnZero.HorizontalTextAlign = solnevo.Proc.THorizontalTextAlign.Center;
      this.btnZero.HorizontalTextLinesAlign = solnevo.Proc.THorizontalTextAlign.Center;
      this.btnZero.Image = null;
      this.btnZero.ImagePosition = solnevo.Forms.TButton.TImagePosition.Left;
      this.btnZero.ImageSpacing = 4;
      this.btnZero.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.btnZero.ImageTransparentColorMode = solnevo.Forms.TButton.TImageTransparentColorMode.IgnoreTransparency;
      this.btnZero.Location = new System.Drawing.Point( 144, 0 );
      this.btnZero.MarginH = 4;
      this.btnZero.MarginV = 4;
      this.btnZero.Name = "btnZero";
      this.btnZero.Size = new System.Drawing.Size( 64, 56 );
      this.btnZero.TabIndex = 2;
      this.btnZero.UseImageIfNull = true;
      this.btnZero.VerticalTextAlign = solnevo.Proc.TVerticalTextAlign.Center;
      this.btnZero.Click += new System.EventHandler(this.btnZero_Click);
      // 
      // btnStop
      // 
      this.btnStop.BackColor = System.Drawing.Color.Black;
      this.btnStop.BorderColor = System.Drawing.Color.Black;
      this.btnStop.BorderWidth = 3;
      this.btnStop.Caption = "Stop";
      this.btnStop.DisabledBackColor = System.Drawing.SystemColors.Control;
      this.btnStop.DisabledBorderColor = System.Drawing.Color.Black;
      this.btnStop.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnStop.DisabledImage = null;
      this.btnStop.DownBackColor = System.Drawing.Color.Black;
      this.btnStop.DownBorderColor = System.Drawing.Color.Red;
      this.btnStop.DownForeColor = System.Drawing.Color.Red;
      this.btnStop.DownImage = null;
      this.btnStop.Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Bold );
      this.btnStop.ForeColor = System.Drawing.Color.Red;
      this.btnStop.HorizontalTextAlign = solnevo.Proc.THorizontalTextAlign.Center;
      this.btnStop.HorizontalTextLinesAlign = solnevo.Proc.THorizontalTextAlign.Center;
      this.btnStop.Image = null;
      this.btnStop.ImagePosition = solnevo.Forms.TButton.TImagePosition.Left;
      this.btnStop.ImageSpacing = 4;
      this.btnStop.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.btnStop.ImageTransparentColorMode = solnevo.Forms.TButton.TImageTransparentColorMode.IgnoreTransparency;
      this.btnStop.Location = new System.Drawing.Point( 64, 0 );
      this.btnStop.MarginH = 4;
      this.btnStop.MarginV = 4;
      this.btnStop.Name = "btnStop";
      this.btnStop.Size = new System.Drawing.Size( 64, 56 );
      this.btnStop.TabIndex = 1;
      this.btnStop.UseImageIfNull = true;
      this.btnStop.VerticalTextAlign = solnevo.Proc.TVerticalTextAlign.Center;
      this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
      // 
      // btnStart
      // 
      this.btnStart.BackColor = System.Drawing.Color.Black;
      this.btnStart.BorderColor = System.Drawing.Color.Black;
      this.btnStart.BorderWidth = 3;
      this.btnStart.Caption = "Start";
      this.btnStart.DisabledBackColor = System.Drawing.SystemColors.Control;
      this.btnStart.DisabledBorderColor = System.Drawing.Color.Black;
      this.btnStart.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnStart.DisabledImage = null;
      this.btnStart.DownBackColor = System.Drawing.Color.Black;
      this.btnStart.DownBorderColor = System.Drawing.Color.Lime;
      this.btnStart.DownForeColor = System.Drawing.Color.Lime;
      this.btnStart.DownImage = null;
      this.btnStart.Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Bold );
      this.btnStart.ForeColor = System.Drawing.Color.Lime;
      this.btnStart.HorizontalTextAlign = solnevo.Proc.THorizontalTextAlign.Center;
      this.btnStart.HorizontalTextLinesAlign = solnevo.Proc.THorizontalTextAlign.Center;
      this.btnStart.Image = null;
      this.btnStart.ImagePosition = solnevo.Forms.TButton.TImagePosition.Left;
      this.btnStart.ImageSpacing = 4;
      this.btnStart.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.btnStart.ImageTransparentColorMode = solnevo.Forms.TButton.TImageTransparentColorMode.IgnoreTransparency;
      this.btnStart.Location = new System.Drawing.Point( 0, 0 );
      this.btnStart.MarginH = 4;
      this.btnStart.MarginV = 4;
      this.btnStart.Name = "btnStart";
      this.btnStart.Size = new System.Drawing.Size( 64, 56 );
      this.btnStart.TabIndex = 0;
      this.btnStart.UseImageIfNull = true;
      this.btnStart.VerticalTextAlign = solnevo.Proc.TVerticalTextAlign.Center;
      this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
      // 
      // PanelBiez
      // 
      this.PanelBiez.BackColor = System.Drawing.Color.Black;
      this.PanelBiez.Controls.Add( this.lBiez );
      this.PanelBiez.Dock = System.Windows.Forms.DockStyle.Top;
      this.PanelBiez.Location = new System.Drawing.Point( 0, 0 );
      this.PanelBiez.Name = "PanelBiez";
      this.PanelBiez.Size = new System.Drawing.Size( 240, 48 );
      // 
      // lBiez
      // 
      this.lBiez.BackColor = System.Drawing.Color.Black;
      this.lBiez.BorderColor = System.Drawing.Color.Black;
      this.lBiez.BorderWidth = 0;
      this.lBiez.Caption = "";
      this.lBiez.DisabledBackColor = System.Drawing.Color.White;
      this.lBiez.DisabledBorderColor = System.Drawing.Color.Black;
      this.lBiez.DisabledForeColor = System.Drawing.Color.Gray;
      this.lBiez.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lBiez.Font = new System.Drawing.Font( "Courier New", 22F, System.Drawing.FontStyle.Bold );
      this.lBiez.ForeColor = System.Drawing.Color.White;
      this.lBiez.HorizontalTextAlign = solnevo.Proc.THorizontalTextAlign.Center;
      this.lBiez.HorizontalTextLinesAlign = solnevo.Proc.THorizontalTextAlign.Center;
      this.lBiez.Location = new System.Drawing.Point( 0, 0 );
      this.lBiez.MarginH = 0;
      this.lBiez.MarginV = 0;
      this.lBiez.Name = "lBiez";
      this.lBiez.Size = new System.Drawing.Size( 240, 48 );
      this.lBiez.TabIndex = 0;
      this.lBiez.VerticalTextAlign = solnevo.Proc.TVerticalTextAlign.Center;
      this.lBiez.Click += new System.EventHandler(this.lBiez_Click);
      // 
      // sd
      // 
      this.sd.Filter = "Pliki tekstowe|*.txt|Wszystkie pliki|*.*";
      // 
      // PanelLista
      // 
      this.PanelLista.BackColor = System.Drawing.Color.Black;
      this.PanelLista.Controls.Add( this.lbLista );
      this.PanelLista.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PanelLista.Location = new System.Drawing.Point( 0, 48 );
      this.PanelLista.Name = "PanelLista";
      this.PanelLista.Size = new System.Drawing.Size( 240, 164 );
      // 
      // lbLista
      // 
      this.lbLista.BackColor = System.Drawing.Color.Black;
      this.lbLista.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lbLista.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Bold );
      this.lbLista.ForeColor = System.Drawing.Color.Yellow;
      this.lbLista.Location = new System.Drawing.Point( 0, 0 );
      this.lbLista.Name = "lbLista";
      this.lbLista.SelectedIndex = -1;
      this.lbLista.Size = new System.Drawing.Size( 240, 164 );
      this.lbLista.TabIndex = 0;
      this.lbLista.OnDrawItem += new solnevo.Forms.TListBox.TOnDrawItem(this.lbLista_OnDrawItem);
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size( 240, 268 );
      this.Controls.Add( this.PanelLista );
      this.Controls.Add( this.PanelBiez );
      this.Controls.Add( this.PanelBtn );
      this.Menu = this.mainMenu1;
      this.Name = "MainForm";
      this.Text = "zaldaTro";
      this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
      this.Activated += new System.EventHandler(this.MainForm_Activated);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
      this.PanelBtn.ResumeLayout( false );
      this.PanelBiez.ResumeLayout( false );
      this.PanelLista.ResumeLayout( false );
      this.ResumeLayout( false );

    }

    #endregion
  }
}
