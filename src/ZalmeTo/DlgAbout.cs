using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeTo
{
	/// <summary>
	/// バージョン情報表示ダイアログ
	/// </summary>
	public class DlgAbout : System.Windows.Forms.Form
	{
        ///////////////////////////////////////////
		// コントロール

		//お知らせ
		private System.Windows.Forms.LinkLabel lnkLblHp;

		//メニュー
		private System.Windows.Forms.MenuItem menuItemOK;
		private System.Windows.Forms.MainMenu mainMenu;
        ///////////////////////////////////////////
        // フィールド

        private string _url              = "";
        /// <summary>
        /// Swipe distance that closes the dialog, fixed at construction. For example, a working
        /// area 240 wide gives 30 pixels.
        /// </summary>
        private int  FRM_MOVE_SIZE       = Screen.PrimaryScreen.WorkingArea.Width / 8;
        private const string  COPY_RIGHT2= "All rights reserved.";
        /// <summary>
        /// Set on MouseDown and cleared on MouseUp or after a closing swipe. MouseMove ignores
        /// motion while it is false.
        /// </summary>
        private bool _frmClickedFlg;
        private int _frmClickedXPos;
        private string _softName;
        private Rectangle _softNameRct;
        private string _ver;
        private Rectangle _verRct;
        private string _copyright = "";
        private Rectangle _copyrightRct;
        private Rectangle _copyrightRct2;
        private string _OS;
        private Rectangle _OSRct;
        private string _OEMName;
        private Rectangle _OEMNameRct;
        private ClsText _text;

		private System.ComponentModel.IContainer components;

		public DlgAbout()
		{
			InitializeComponent();
		}

        ///////////////////////////////////////////
        ///プロパティ

        // ホームページURLを取得/設定するプロパティ
        public string HomePageUrl
		{
			set 
			{
				_url = value;
			}

			get
			{
				return _url;
			}
		}

        ///////////////////////////////////////////
        ///イベント

        // ダイアログロード
        private void DlgAbout_Load(object sender, System.EventArgs e)
		{
			try
			{
                // Created first, so Paint and Closing have it even when a later call throws.
                _text  = new ClsText(Font, ForeColor);

                // ウィンドウハンドル操作
                ClsUtility.SetWindow(this, false);

                //アプリケーション名
                _softName              = ClsSystemInfo.GetAssemblyProduct();

				//アプリケーションバージョン
				_ver                   = "ver." + ClsSystemInfo.GetAssemblyVersion();
                _copyright             = ClsSystemInfo.GetAssemblyCopyright();

                //OS名
                _OS                    = "OS : " + ClsSystemInfo.GetOSInfo();
                _OEMName               = "OEM : " + ClsSystemInfo.GetOEMInfo();

                //ホームページが設定されていない場合は非表示にする
                if (_url.Length == 0)
                {
                    // With the link hidden, its Click handler cannot run with an empty URL.
                    lnkLblHp.Visible = false;
                }
			}
            catch (Exception ex)
            {
                // The dialog stays open. Fields assigned before the exception keep their values.
                ClsUtility.ShowErrorDialogBox( ex.Message );
                return;
            }
            finally
            {
                // Restores the default cursor whether or not loading succeeded.
                Cursor.Current = Cursors.Default;
            }
		}

        // ホームページ
        private void lnkLblHp_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start(_url, "");
        }

        // OK
        private void menuItemOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void DlgAbout_MouseDown(object sender, MouseEventArgs e)
        {
            _frmClickedFlg = true;
            _frmClickedXPos = e.X;
        }

        private void DlgAbout_MouseMove(object sender, MouseEventArgs e)
        {
            if (_frmClickedFlg == false)
            {
                return;
            }

            // Only leftward motion counts. For example, pressed at X=200 with a threshold of 30,
            // the dialog closes once X drops below 170.
            if (e.X < _frmClickedXPos - FRM_MOVE_SIZE)
            {
                menuItemOK_Click(null, null);
                // Cleared so later moves in the same drag do not call Close again.
                _frmClickedFlg = false;
            }
        }

        private void DlgAbout_MouseUp(object sender, MouseEventArgs e)
        {
            _frmClickedFlg = false;
        }

        private void DlgAbout_Paint(object sender, PaintEventArgs e)
        {
            SuspendLayout();

            Graphics g = e.Graphics;
            g.Clear(BackColor);

            //アプリケーション名
            _text.DrawTextCenter(g, _softName, _softNameRct);

            //アプリケーションバージョン
            _text.DrawTextCenter(g, _ver, _verRct);

            //コピーライト
            _text.DrawTextCenter(g, _copyright, _copyrightRct);

			if (_copyright.Length                   != 0)
            {
                _text.DrawTextCenter(g, COPY_RIGHT2 , _copyrightRct2);
            }

            //OS名
            _text.DrawTextCenter(g, _OS         , _OSRct);

            //OEM名
            _text.DrawTextCenter(g, _OEMName    , _OEMNameRct);

            g = null;
            ResumeLayout();
        }

        /// <summary>
        /// Releases the ClsText created in Load.
        /// </summary>
        private void DlgAbout_Closing(object sender, CancelEventArgs e)
        {
            _text.Dispose();
            _text = null;
        }

        private void DlgAbout_Resize(object sender, EventArgs e)
        {
            // Each text row spans the full width and uses the link label's height as its line
            // height.
            int h     = lnkLblHp.Height;

            // Rows sit at fixed fractions of the form height. For example, a Height of 268 puts
            // the name at 34 and the version at 61.
            int h1    = (int)(Height * 0.13);
            _softNameRct = new Rectangle(0,h1,Width, h);

            h1        = (int)(Height * 0.23);
            _verRct = new Rectangle(0,h1,Width, h);

            h1        = (int)(Height * 0.35);
            _copyrightRct = new Rectangle(0, h1, Width, h);

            h1        = (int)(Height * 0.41);
            _copyrightRct2= new Rectangle(0, h1, Width, h);

            h1        = (int)(Height * 0.61);
            _OSRct = new Rectangle(0, h1, Width, h);

            h1        = (int)(Height * 0.76);
            _OEMNameRct = new Rectangle(0, h1, Width, h);

            // Measures the link text to centre it. For example, Width 240 and text width 74 give x
            // = 120 - 37 = 83.
            Graphics g = CreateGraphics();
            SizeF    s = g.MeasureString(lnkLblHp.Text, lnkLblHp.Font);

            h1        = (int)(Height * 0.49);
            lnkLblHp.Location = new Point(Width / 2 - (int)s.Width / 2, h1);
            g.Dispose();
            g = null;
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Builds the designer layout and attaches every event handler above. Resize replaces the
		/// link location set here.
		/// </summary>
		private void InitializeComponent()
		{
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.lnkLblHp = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // menuItemOK
            // 
            this.menuItemOK.Text = "OK";
            this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(
            this.menuItemOK);
            // 
            // lnkLblHp
            // 
            this.lnkLblHp.Location = new System.Drawing.Point(83, 151);
            this.lnkLblHp.Name = "lnkLblHp";
            this.lnkLblHp.Size = new System.Drawing.Size(74, 20);
            this.lnkLblHp.TabIndex = 2;
            this.lnkLblHp.Text = "ホームページ";
            this.lnkLblHp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkLblHp.Click += new System.EventHandler(this.lnkLblHp_Click);
            // 
            // DlgAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.lnkLblHp);
            this.Menu = this.mainMenu;
            this.Name = "DlgAbout";
            this.Text = "バージョン情報";
            this.Load += new System.EventHandler(this.DlgAbout_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DlgAbout_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DlgAbout_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DlgAbout_MouseDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DlgAbout_Closing);
            this.Resize += new System.EventHandler(this.DlgAbout_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DlgAbout_MouseMove);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
