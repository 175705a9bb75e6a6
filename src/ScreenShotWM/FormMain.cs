/*
 * Lets the user capture the whole primary screen or the foreground window to BMP, PNG or JPEG
 * files in a chosen folder, one shot or several. The start button sets the remaining-shot counter
 * and enables one of two timers, then hides the form. The time timer saves on every tick, and the
 * key timer saves only on a tick where a key is down. Each save builds a timestamped file name,
 * captures through GetCapture and writes the file in SaveGrpFile. Every save lowers the shared
 * counter, and when it reaches zero that tick handler stops its timer and shows the form again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalmeTo;

namespace ScreenShotWM {
  public class FormMain : System.Windows.Forms.Form {
    #region "主なメソッド"
    private void FormMain_Load(object sender, System.EventArgs e) {
      try {
        Cursor.Current = Cursors.WaitCursor;
        // The remaining-shot counter and the time timer are reset here, so no capture runs until
        // the start button is pressed.
        ClsUtility.SetWindow(this, false);
        _saveCount = 0;
        // The default folder ends in the platform's directory separator because the file name is
        // appended to it directly.
        txbFolderName.Text = ClsSystemInfo.GetPersonalDirectory() + System.IO.Path.DirectorySeparatorChar;
        timerSaveByTime.Enabled = false;
      } catch(Exception ex) {
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        return;
      } finally {
        Cursor.Current = Cursors.Default;
      }
    }
    /// <summary>
    /// 画像を指定のフォルダに保存を行う
    /// </summary>
    private void SaveGrpFile(string aFileName) {
      // The Bitmap is created by GetCapture through the ref parameter and is owned here until the
      // finally block disposes it.
      Bitmap bmp = null;                             // ビットマップ
      System.Drawing.Imaging.ImageFormat svFormat = null;
      String sFileName = String.Empty;               // フルパスのファイル名

      // The capture is taken before the format is checked, so the image reflects the screen at the
      // moment of the tick.
      GetCapture(ref bmp);

      // ファイル形式の判断
      if (rBtnBmp.Checked) {
        sFileName = aFileName + FILE_EXTENSION_BMP;
        svFormat = System.Drawing.Imaging.ImageFormat.Bmp;

      } else if (rBtnPng.Checked) {
        sFileName = aFileName + FILE_EXTENSION_PNG;
        svFormat = System.Drawing.Imaging.ImageFormat.Png;

      } else if (rBtnJpg.Checked) {
        sFileName = aFileName + FILE_EXTENSION_JPG;
        svFormat = System.Drawing.Imaging.ImageFormat.Jpeg;

      } else {
        MessageBox.Show("出力形式が選択されていません", "Error");
        return;
      }
      
      // 画像ファイルの出力
      try {
        // A save error is shown; the Bitmap is disposed in finally on both success and failure.
        bmp.Save(sFileName, svFormat);
      } catch(Exception ex) {
        ClsUtility.ShowErrorDialogBox(ex.Message);
      }finally{
        bmp.Dispose();
        bmp = null; //現在のBitmapを開放
      }
    }
    /// <summary>
    /// ビットマップを生成して返す
    /// </summary>
    /// <param name="aBmp"></param>
    private void GetCapture(ref Bitmap aBmp) {
      // Both sizes stay 0 unless one of the two area options is checked.
      Int32 width = 0, height = 0;               // アクティブブタンのウインドウのサイズ
      IntPtr hActWnd = IntPtr.Zero;              // アクティブブタンのウインドウ
      IntPtr hSrcDC = IntPtr.Zero;               // 対象とするウインドウのデバイスコンテキスト
      IntPtr hDestDC = IntPtr.Zero;              // Bitmapのデバイスコンテキスト

      if (rBtnFormArea.Checked) {
        hActWnd = Wrapper.GetForegroundWindow();
        hSrcDC = Wrapper.GetWindowDC(hActWnd);

        //ウィンドウのサイズ取得
        Wrapper.Rect rc = new Wrapper.Rect();
        Wrapper.GetWindowRect(hActWnd, ref rc);
        // The window rectangle is in screen coordinates, so the size is the difference of its
        // edges, e.g. Left 10 and Right 250 give a width of 240.
        width = rc.Right - rc.Left;
        height = rc.Bottom - rc.Top;

      } else if (rBtnAllArea.Checked) {
        Rectangle rec = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
        width = rec.Width;
        height = rec.Height;
        hActWnd = IntPtr.Zero;
        // Passing a zero window handle gets a device context for the whole screen, sized here by
        // the primary screen bounds.
        hSrcDC  = Wrapper.GetDC(hActWnd);

      } else {
        MessageBox.Show("保存対象範囲が選択されていません");
        
      }

      //撮影サイズをセット
      this.Text = width.ToString() + " " + height.ToString();

      //Bitmapの初期化
      aBmp = new Bitmap(width, height);
      // The bitmap's device context is borrowed from the Graphics object and must be released
      // before the Graphics is disposed and before the Bitmap is saved.
      Graphics destGG = Graphics.FromImage(aBmp);
      hDestDC = destGG.GetHdc();
 
      // メモリにビットマップ保存
      Wrapper.BitBlt(hDestDC, 0, 0, width, height, hSrcDC, 0, 0, Wrapper.ROP.SRCCOPY);
 
      if (destGG != null) {
        destGG.ReleaseHdc(hDestDC);
        destGG.Dispose();
        destGG = null;
      }

      //対象ウィンドウのデバイスコンテキストの解放
      if (IntPtr.Zero != hSrcDC) {
        // The DC from GetWindowDC or GetDC is released with the window handle it was taken for;
        // the all-area branch took it for IntPtr.Zero.
        Wrapper.ReleaseDC(hActWnd, hSrcDC);
        hSrcDC = IntPtr.Zero;
      }
    }
    /// <summary>
    /// 保存ディレクトリの指定
    /// </summary>
    private void buttonSave_Click(object sender, System.EventArgs e) {
      SetSaveDirectory();
    }
    /// <summary>
    /// 保存ディレクトリの指定
    /// </summary>
    private void SetSaveDirectory() {
      // An empty return is treated as a cancelled dialog and leaves the current folder unchanged.
      String retPath = ClsUtility.GetSelectFolder(this.txbFolderName.Text);
      if (retPath.Length != 0) {
        this.txbFolderName.Text = retPath;
      }
    }
    /// <summary>
    /// 経過時間による撮影
    /// </summary>
    private void timerSaveByTime_Tick(object sender, System.EventArgs e) {
      //保存ファイル名の組み立て
      string sFileName = "";
      // The folder text is used as a plain prefix, so it needs a trailing separator, or the
      // timestamp is glued onto the last folder name.
      sFileName = txbFolderName.Text;                                       //ディレクトリ           

      DateTime nowDateTime = System.DateTime.Now;                           //ファイル名
      // The name has the form yyyyMMdd_HHmmss followed by three millisecond digits, e.g. 7 ms
      // gives "007". The extension is added later in SaveGrpFile.
      sFileName += nowDateTime.ToString("yyyyMMdd_HHmmss")
                + nowDateTime.Millisecond.ToString("000");

      //１枚保存を行う
      SaveGrpFile(sFileName);

      _saveCount--;
      // A single shot starts the counter at 1, so the first tick brings it to 0, stops this timer
      // and brings the form back.
      if (0 >= _saveCount) {
        this.WindowState = FormWindowState.Normal;
        this.timerSaveByTime.Enabled = false;
        this.Show();
      }
    }
    /// <summary>
    /// キー押下による撮影
    /// この処理は、モニタの状態までは取れない
    /// </summary>
    private void timerSaveByKey_Tick(object sender, System.EventArgs e) {
      bool brKeyIn = false;                                   //キー押下の有無
      // Polls virtual key codes 5 through 254, and any nonzero GetAsyncKeyState result counts as a
      // press, so the first hit ends the scan.
      for (int i = 5; i < 255; i++) {
        if (i != 242 && i != 243 && i != 244) {               //かな、カナ、コードの場合は無視する
          if (0 != Wrapper.GetAsyncKeyState(i)) {
            brKeyIn = true;
            break;
          }
        }
      }

      //キー入力が無い場合は、何もしない
      if (false == brKeyIn) {
        return;
      }

      //保存ファイル名の組み立て
      string sFileName = "";
      sFileName = txbFolderName.Text;                                       //ディレクトリ           

      DateTime nowDateTime = System.DateTime.Now;                           //ファイル名
      sFileName += nowDateTime.ToString("yyyyMMdd_HHmmss")
                + nowDateTime.Millisecond.ToString("000");

      //１枚保存を行う
      SaveGrpFile(sFileName);

      // Only ticks that saw a key press reach this line, so the counter counts saved images and
      // not ticks.
      _saveCount--;
      if (0 >= _saveCount) {
        this.WindowState = FormWindowState.Normal;
        this.timerSaveByKey.Enabled = false;
        this.Show();
      }
    }
    /// <summary>
    /// 撮影の開始
    /// </summary>
    private void buttonStart_Click(object sender, System.EventArgs e) {

      //撮影回数の確認
      if (rBtnOneShot.Checked) {
        _saveCount = DEFAULT_SHOT_1;
      } else if (rBtnShots.Checked) {
        // The counter is a decimal copied from the up-down control, whose minimum of 2 separates
        // it from the single-shot case.
        _saveCount = numericUpDownCount.Value;
      } else {
        MessageBox.Show("保存回数が選択されていません", "Error");
        return;
      }

      //撮影設定
      if (rBtnTimer.Checked) { //タイマ
        // Converts seconds to milliseconds, e.g. 3 gives "3000", so the allowed range of 1 to 120
        // seconds gives 1000 to 120000 ms.
        string strSec = (this.numericUpDownTimer.Value * 1000).ToString();
        timerSaveByTime.Interval = int.Parse(strSec);
        this.timerSaveByTime.Enabled = true;
        this.Hide();
      } else if (rBtnKey.Checked) { //キー入力
        // The key timer polls every 100 ms, so a press shorter than that may be missed.
        timerSaveByKey.Interval = 100;
        this.timerSaveByKey.Enabled = true;
        this.Hide();
      } else {
        MessageBox.Show("保存トリガが選択されていません", "Error");
        return;
      }
    }
    #endregion

    #region "メニュー"
    private void menuItemEnd_Click(object sender, System.EventArgs e) {
      //アプリの終了
      this.Close();
    }
    private void menuItemAbout_Click(object sender, System.EventArgs e) {
      Cursor.Current = Cursors.WaitCursor;

      //[About]ダイアログを表示する
      DlgAbout dlg = new DlgAbout();
      dlg.BackColor = Color.PeachPuff;
      dlg.HomePageUrl = HOMEPAGE;
      dlg.ShowDialog();
      dlg.Dispose();
      dlg = null;

      Cursor.Current = Cursors.Default;
    }
    #endregion

    #region "Windows Form デザイナで生成されたコード"
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if(components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent() {
      this.mainMenu = new System.Windows.Forms.MainMenu();
      this.menuItemEnd = new System.Windows.Forms.MenuItem();
      this.menuItemAbout = new System.Windows.Forms.MenuItem();
      this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.panel1 = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.rBtnJpg = new System.Windows.Forms.RadioButton();
      this.rBtnPng = new System.Windows.Forms.RadioButton();
      this.rBtnBmp = new System.Windows.Forms.RadioButton();
      this.txbFolderName = new System.Windows.Forms.TextBox();
      this.lblFolderName = new System.Windows.Forms.Label();
      this.buttonSave = new System.Windows.Forms.Button();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.panel3 = new System.Windows.Forms.Panel();
      this.rBtnKey = new System.Windows.Forms.RadioButton();
      this.rBtnTimer = new System.Windows.Forms.RadioButton();
      this.numericUpDownTimer = new System.Windows.Forms.NumericUpDown();
      this.lblSaveTrg = new System.Windows.Forms.Label();
      this.lblTimerSec = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.lblCount = new System.Windows.Forms.Label();
      this.lblSaveCount = new System.Windows.Forms.Label();
      this.numericUpDownCount = new System.Windows.Forms.NumericUpDown();
      this.rBtnShots = new System.Windows.Forms.RadioButton();
      this.rBtnOneShot = new System.Windows.Forms.RadioButton();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.rBtnAllArea = new System.Windows.Forms.RadioButton();
      this.rBtnFormArea = new System.Windows.Forms.RadioButton();
      this.lblTarget = new System.Windows.Forms.Label();
      this.timerSaveByTime = new System.Windows.Forms.Timer();
      this.buttonStart = new System.Windows.Forms.Button();
      this.timerSaveByKey = new System.Windows.Forms.Timer();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.panel3.SuspendLayout();
      this.panel2.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainMenu
      // 
      this.mainMenu.MenuItems.Add(this.menuItemEnd);
      this.mainMenu.MenuItems.Add(this.menuItemAbout);
      // 
      // menuItemEnd
      // 
      this.menuItemEnd.Text = "終了";
      this.menuItemEnd.Click += new System.EventHandler(this.menuItemEnd_Click);
      // 
      // menuItemAbout
      // 
      this.menuItemAbout.Text = "About";
      this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(240, 229);
      this.tabControl1.TabIndex = 11;
      // 
      // tabPage1
      // 
      this.tabPage1.BackColor = System.Drawing.Color.PeachPuff;
      this.tabPage1.Controls.Add(this.panel1);
      this.tabPage1.Controls.Add(this.txbFolderName);
      this.tabPage1.Controls.Add(this.lblFolderName);
      this.tabPage1.Controls.Add(this.buttonSave);
      this.tabPage1.Location = new System.Drawing.Point(0, 0);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Size = new System.Drawing.Size(240, 206);
      this.tabPage1.Text = "保存形式";
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.PeachPuff;
      this.panel1.Controls.Add(this.label1);
      this.panel1.Controls.Add(this.rBtnJpg);
      this.panel1.Controls.Add(this.rBtnPng);
      this.panel1.Controls.Add(this.rBtnBmp);
      this.panel1.Location = new System.Drawing.Point(3, 7);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(228, 113);
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
      this.label1.Location = new System.Drawing.Point(4, 7);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(100, 20);
      this.label1.Text = "ファイル形式";
      // 
      // rBtnJpg
      // 
      this.rBtnJpg.Location = new System.Drawing.Point(14, 82);
      this.rBtnJpg.Name = "rBtnJpg";
      this.rBtnJpg.Size = new System.Drawing.Size(100, 20);
      this.rBtnJpg.TabIndex = 19;
      this.rBtnJpg.TabStop = false;
      this.rBtnJpg.Text = "JPGイメージ";
      // 
      // rBtnPng
      // 
      this.rBtnPng.Location = new System.Drawing.Point(14, 56);
      this.rBtnPng.Name = "rBtnPng";
      this.rBtnPng.Size = new System.Drawing.Size(100, 20);
      this.rBtnPng.TabIndex = 18;
      this.rBtnPng.TabStop = false;
      this.rBtnPng.Text = "PNGイメージ";
      // 
      // rBtnBmp
      // 
      this.rBtnBmp.Checked = true;
      this.rBtnBmp.Location = new System.Drawing.Point(14, 30);
      this.rBtnBmp.Name = "rBtnBmp";
      this.rBtnBmp.Size = new System.Drawing.Size(100, 20);
      this.rBtnBmp.TabIndex = 17;
      this.rBtnBmp.Text = "ビットマップ";
      // 
      // txbFolderName
      // 
      this.txbFolderName.Location = new System.Drawing.Point(3, 146);
      this.txbFolderName.MaxLength = 255;
      this.txbFolderName.Name = "txbFolderName";
      this.txbFolderName.Size = new System.Drawing.Size(228, 21);
      this.txbFolderName.TabIndex = 12;
      // 
      // lblFolderName
      // 
      this.lblFolderName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
      this.lblFolderName.Location = new System.Drawing.Point(7, 123);
      this.lblFolderName.Name = "lblFolderName";
      this.lblFolderName.Size = new System.Drawing.Size(100, 20);
      this.lblFolderName.Text = "保存フォルダ名";
      // 
      // buttonSave
      // 
      this.buttonSave.Location = new System.Drawing.Point(156, 173);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size(75, 20);
      this.buttonSave.TabIndex = 11;
      this.buttonSave.Text = "参照";
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      // 
      // tabPage2
      // 
      this.tabPage2.BackColor = System.Drawing.Color.PeachPuff;
      this.tabPage2.Controls.Add(this.panel3);
      this.tabPage2.Controls.Add(this.panel2);
      this.tabPage2.Controls.Add(this.textBox1);
      this.tabPage2.Location = new System.Drawing.Point(0, 0);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Size = new System.Drawing.Size(232, 203);
      this.tabPage2.Text = "保存条件";
      // 
      // panel3
      // 
      this.panel3.BackColor = System.Drawing.Color.PeachPuff;
      this.panel3.Controls.Add(this.rBtnKey);
      this.panel3.Controls.Add(this.rBtnTimer);
      this.panel3.Controls.Add(this.numericUpDownTimer);
      this.panel3.Controls.Add(this.lblSaveTrg);
      this.panel3.Controls.Add(this.lblTimerSec);
      this.panel3.Location = new System.Drawing.Point(7, 7);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(224, 94);
      // 
      // rBtnKey
      // 
      this.rBtnKey.Location = new System.Drawing.Point(22, 60);
      this.rBtnKey.Name = "rBtnKey";
      this.rBtnKey.Size = new System.Drawing.Size(77, 20);
      this.rBtnKey.TabIndex = 20;
      this.rBtnKey.TabStop = false;
      this.rBtnKey.Text = "キー入力";
      // 
      // rBtnTimer
      // 
      this.rBtnTimer.Checked = true;
      this.rBtnTimer.Location = new System.Drawing.Point(22, 28);
      this.rBtnTimer.Name = "rBtnTimer";
      this.rBtnTimer.Size = new System.Drawing.Size(67, 20);
      this.rBtnTimer.TabIndex = 17;
      this.rBtnTimer.TabStop = false;
      this.rBtnTimer.Text = "タイマ";
      // 
      // numericUpDownTimer
      // 
      this.numericUpDownTimer.Location = new System.Drawing.Point(95, 28);
      this.numericUpDownTimer.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
      this.numericUpDownTimer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownTimer.Name = "numericUpDownTimer";
      this.numericUpDownTimer.Size = new System.Drawing.Size(74, 22);
      this.numericUpDownTimer.TabIndex = 16;
      this.numericUpDownTimer.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
      // 
      // lblSaveTrg
      // 
      this.lblSaveTrg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
      this.lblSaveTrg.Location = new System.Drawing.Point(12, 5);
      this.lblSaveTrg.Name = "lblSaveTrg";
      this.lblSaveTrg.Size = new System.Drawing.Size(109, 16);
      this.lblSaveTrg.Text = "保存トリガ";
      // 
      // lblTimerSec
      // 
      this.lblTimerSec.Location = new System.Drawing.Point(175, 30);
      this.lblTimerSec.Name = "lblTimerSec";
      this.lblTimerSec.Size = new System.Drawing.Size(30, 20);
      this.lblTimerSec.Text = "秒";
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.PeachPuff;
      this.panel2.Controls.Add(this.lblCount);
      this.panel2.Controls.Add(this.lblSaveCount);
      this.panel2.Controls.Add(this.numericUpDownCount);
      this.panel2.Controls.Add(this.rBtnShots);
      this.panel2.Controls.Add(this.rBtnOneShot);
      this.panel2.Location = new System.Drawing.Point(7, 117);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(225, 82);
      // 
      // lblCount
      // 
      this.lblCount.Location = new System.Drawing.Point(175, 55);
      this.lblCount.Name = "lblCount";
      this.lblCount.Size = new System.Drawing.Size(30, 20);
      this.lblCount.Text = "回";
      // 
      // lblSaveCount
      // 
      this.lblSaveCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
      this.lblSaveCount.Location = new System.Drawing.Point(12, 8);
      this.lblSaveCount.Name = "lblSaveCount";
      this.lblSaveCount.Size = new System.Drawing.Size(109, 16);
      this.lblSaveCount.Text = "保存回数";
      // 
      // numericUpDownCount
      // 
      this.numericUpDownCount.Location = new System.Drawing.Point(95, 55);
      this.numericUpDownCount.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
      this.numericUpDownCount.Name = "numericUpDownCount";
      this.numericUpDownCount.Size = new System.Drawing.Size(74, 22);
      this.numericUpDownCount.TabIndex = 29;
      this.numericUpDownCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
      // 
      // rBtnShots
      // 
      this.rBtnShots.Location = new System.Drawing.Point(22, 55);
      this.rBtnShots.Name = "rBtnShots";
      this.rBtnShots.Size = new System.Drawing.Size(67, 20);
      this.rBtnShots.TabIndex = 28;
      this.rBtnShots.TabStop = false;
      this.rBtnShots.Text = "複数回";
      // 
      // rBtnOneShot
      // 
      this.rBtnOneShot.Checked = true;
      this.rBtnOneShot.Location = new System.Drawing.Point(22, 29);
      this.rBtnOneShot.Name = "rBtnOneShot";
      this.rBtnOneShot.Size = new System.Drawing.Size(67, 20);
      this.rBtnOneShot.TabIndex = 27;
      this.rBtnOneShot.TabStop = false;
      this.rBtnOneShot.Text = "1回";
      // 
      // textBox1
      // 
      this.textBox1.BackColor = System.Drawing.SystemColors.WindowFrame;
      this.textBox1.Location = new System.Drawing.Point(3, 107);
      this.textBox1.Multiline = true;
      this.textBox1.Name = "textBox1";
      this.textBox1.ReadOnly = true;
      this.textBox1.Size = new System.Drawing.Size(230, 1);
      this.textBox1.TabIndex = 18;
      this.textBox1.Text = "textBox1";
      // 
      // tabPage3
      // 
      this.tabPage3.BackColor = System.Drawing.Color.PeachPuff;
      this.tabPage3.Controls.Add(this.rBtnAllArea);
      this.tabPage3.Controls.Add(this.rBtnFormArea);
      this.tabPage3.Controls.Add(this.lblTarget);
      this.tabPage3.Location = new System.Drawing.Point(0, 0);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Size = new System.Drawing.Size(240, 206);
      this.tabPage3.Text = "対象領域";
      // 
      // rBtnAllArea
      // 
      this.rBtnAllArea.Checked = true;
      this.rBtnAllArea.Location = new System.Drawing.Point(48, 55);
      this.rBtnAllArea.Name = "rBtnAllArea";
      this.rBtnAllArea.Size = new System.Drawing.Size(105, 20);
      this.rBtnAllArea.TabIndex = 29;
      this.rBtnAllArea.Text = "全画面";
      // 
      // rBtnFormArea
      // 
      this.rBtnFormArea.Location = new System.Drawing.Point(48, 81);
      this.rBtnFormArea.Name = "rBtnFormArea";
      this.rBtnFormArea.Size = new System.Drawing.Size(156, 20);
      this.rBtnFormArea.TabIndex = 28;
      this.rBtnFormArea.TabStop = false;
      this.rBtnFormArea.Text = "アクティブなウィンドウ";
      // 
      // lblTarget
      // 
      this.lblTarget.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
      this.lblTarget.Location = new System.Drawing.Point(25, 19);
      this.lblTarget.Name = "lblTarget";
      this.lblTarget.Size = new System.Drawing.Size(109, 16);
      this.lblTarget.Text = "保存対象の画面領域";
      // 
      // timerSaveByTime
      // 
      this.timerSaveByTime.Tick += new System.EventHandler(this.timerSaveByTime_Tick);
      // 
      // buttonStart
      // 
      this.buttonStart.Location = new System.Drawing.Point(7, 235);
      this.buttonStart.Name = "buttonStart";
      this.buttonStart.Size = new System.Drawing.Size(89, 20);
      this.buttonStart.TabIndex = 12;
      this.buttonStart.Text = "撮影開始";
      this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
      // 
      // timerSaveByKey
      // 
      this.timerSaveByKey.Tick += new System.EventHandler(this.timerSaveByKey_Tick);
      // 
      // FormMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.Color.PeachPuff;
      this.ClientSize = new System.Drawing.Size(240, 268);
      this.Controls.Add(this.buttonStart);
      this.Controls.Add(this.tabControl1);
      this.Menu = this.mainMenu;
      this.Name = "FormMain";
      this.Text = "ScreenShotWM";
      this.Load += new System.EventHandler(this.FormMain_Load);
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.tabPage3.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region コンストラクション/デストラクタ
    private const string FILE_EXTENSION_PNG = ".png";
    private const string FILE_EXTENSION_JPG = ".jpg";
    private const string FILE_EXTENSION_BMP = ".bmp";
    private const int DEFAULT_SHOT_1 = 1;    // 単発撮影回数のデフォルト値
    private const string HOMEPAGE
      = "http://homepage.example/";
    /// <summary>
    /// InitializeComponent wires the Load handler, so the defaults in FormMain_Load are applied
    /// after the controls exist.
    /// </summary>
    public FormMain() {
      InitializeComponent();
    }
    #endregion

    #region メンバ変数定義
    private System.ComponentModel.IContainer components; // 必須のデザイナ変数
    #endregion

    #region Windows フォーム デザイナで生成されたコントロールおよび変数
    private MainMenu mainMenu;
    private SaveFileDialog saveFileDlg;
    private MenuItem menuItemEnd;
    private MenuItem menuItemAbout;
    /// <summary>
    /// Shared by the start button and both tick handlers as the number of images still to save.
    /// </summary>
    private decimal _saveCount;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private TextBox txbFolderName;
    private Label lblFolderName;
    private Button buttonSave;
    private TabPage tabPage2;
    private RadioButton rBtnTimer;
    private Label lblTimerSec;
    private NumericUpDown numericUpDownTimer;
    private TextBox textBox1;
    private Label lblSaveCount;
    private Label lblSaveTrg;
    private Panel panel1;
    private RadioButton rBtnJpg;
    private RadioButton rBtnPng;
    private RadioButton rBtnBmp;
    private Panel panel2;
    private Label lblCount;
    private NumericUpDown numericUpDownCount;
    private RadioButton rBtnShots;
    private RadioButton rBtnOneShot;
    private Label label1;
    private Timer timerSaveByTime;
    private Button buttonStart;
    private TabPage tabPage3;
    private RadioButton rBtnFormArea;
    private Label lblTarget;
    private RadioButton rBtnAllArea;
    private Timer timerSaveByKey;
    private Panel panel3;
    private RadioButton rBtnKey;
    #endregion

  }
}
