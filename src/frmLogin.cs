/*
 * Runs the login window for an Access database over the Jet OLE DB provider and keeps its settings
 * in the current user's registry. On load, it first checks a trial expiry date that is stored
 * DES-encrypted under a License key. It then reads the database path, database password and
 * auto-login settings from a Config key and tests a connection, which swaps the configuration
 * panel for the login panel. Loading the shop-group list, refilling the user list when a group is
 * chosen, and the login query all go through the shared conn field that conectAcessDB replaces. A
 * successful login stores the user's authority value, hides this form and opens frmMain, while the
 * static instance keeps the entered values readable.
 */
namespace CustomerManager
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// The two panels share the same location; pnlConfig is added to Controls first, so it sits in
    /// front and covers pnlLogin until it is hidden after a successful connection test.
    /// </summary>
    public class frmLogin : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel pnlLogin;
        private ComboBox cmbUserID;
        private Label label267;
        private ComboBox cmbShopGroup;
        private Label label9;
        private Label label2;
        private TextBox txtPassword;
        private CheckBox chkAutoLogin;
        private Button btnCancel2;
        private Button btnOk;
        private Panel pnlConfig;
        private Label label1;
        private Button btnRef;
        private TextBox txtDBPath;
        private Label label3;
        private Button btnRegist;
        private Button btnCancel;
        private TextBox txtDBPassword;
        private Label label4;
        private Timer timer1;
        /// <summary>
        /// Authority value taken from the matched user's row by Login; it stays 0 until a login
        /// succeeds.
        /// </summary>
        public int intAuth = 0;
        /// <summary>
        /// Backing field for frmLoginInstance, assigned this form during Load.
        /// </summary>
        public static frmLogin _frmLoginInstance;
        /// <summary>
        /// Logo image loaded in Load and drawn in Paint; Paint relies on Load having created it.
        /// </summary>
        private Bitmap _frmBitmap;
        /// <summary>
        /// Replaced by every conectAcessDB call and used by getDbTableSQL, so the newest connection
        /// attempt decides which database queries hit.
        /// </summary>
        private System.Data.OleDb.OleDbConnection conn;
        /// <summary>
        /// dtUser and dtShop are reassigned by getDbTableSQL on each query and disposed by their
        /// callers once the combo boxes are filled.
        /// </summary>
        private DataTable dtUser;
        private DataTable dtShop;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer gets no interval here; Load sets 1000 ms and enables it only for auto-login.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.pnlLogin = new Panel();
            this.btnCancel2 = new Button();
            this.btnOk = new Button();
            this.chkAutoLogin = new CheckBox();
            this.label2 = new Label();
            this.txtPassword = new TextBox();
            this.cmbShopGroup = new ComboBox();
            this.label9 = new Label();

            this.cmbUserID = new ComboBox();
            this.label267 = new Label();
            this.pnlConfig = new Panel();
            this.txtDBPassword = new TextBox();
            this.label4 = new Label();
            this.btnCancel = new Button();
            this.btnRegist = new Button();
            this.label1 = new Label();
            this.btnRef = new Button();
            this.txtDBPath = new TextBox();
            this.label3 = new Label();
            this.timer1 = new Timer(this.components);
            this.pnlLogin.SuspendLayout();
            this.pnlConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = Color.White;
            this.pnlLogin.BorderStyle = BorderStyle.Fixed3D;
            this.pnlLogin.Controls.Add(this.btnCancel2);
            this.pnlLogin.Controls.Add(this.btnOk);
            this.pnlLogin.Controls.Add(this.chkAutoLogin);
            this.pnlLogin.Controls.Add(this.label2);
            this.pnlLogin.Controls.Add(this.txtPassword);
            this.pnlLogin.Controls.Add(this.cmbShopGroup);
            this.pnlLogin.Controls.Add(this.label9);
            this.pnlLogin.Controls.Add(this.cmbUserID);
            this.pnlLogin.Controls.Add(this.label267);
            this.pnlLogin.Location = new System.Drawing.Point(23, 96);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(352, 102);
            this.pnlLogin.TabIndex = 0;
            // 
            // btnCancel2
            // 
            this.btnCancel2.Location = new System.Drawing.Point(277, 52);
            this.btnCancel2.Name = "btnCancel2";
            this.btnCancel2.Size = new System.Drawing.Size(68, 39);
            this.btnCancel2.TabIndex = 10;
            this.btnCancel2.Text = "ｷｬﾝｾﾙ";
            this.btnCancel2.UseVisualStyleBackColor = true;
            this.btnCancel2.Click += new System.EventHandler(this.btnCancel2_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(277, 7);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(68, 42);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.AutoSize = true;
            this.chkAutoLogin.Location = new System.Drawing.Point(9, 75);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Size = new System.Drawing.Size(240, 16);
            this.chkAutoLogin.TabIndex = 11;
            this.chkAutoLogin.Text = "次回から上記のユーザーIDで自動ログインする";
            this.chkAutoLogin.UseVisualStyleBackColor = true;
            this.chkAutoLogin.Click += new System.EventHandler(this.chkAutoLogin_Click);
            // 
            // label2
            // 
            this.label2.BackColor = Color.DimGray;
            this.label2.BorderStyle = BorderStyle.Fixed3D;
            this.label2.Font = new Font("ＭＳ ゴシック", 9.75f);
            this.label2.ForeColor = Color.White;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(6, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 20);
            this.label2.TabIndex = 135;
            this.label2.Text = "パスワード(*)";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = Color.FromArgb(192, 255, 255);
            this.txtPassword.Location = new System.Drawing.Point(130, 52);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(143, 19);
            this.txtPassword.TabIndex = 8;
            // 
            // cmbShopGroup
            // 
            this.cmbShopGroup.AutoCompleteCustomSource.AddRange(new string[] { "システム管理者", "一般ユーザー", "監査責任者" });
            this.cmbShopGroup.BackColor = Color.FromArgb(192, 255, 255);
            this.cmbShopGroup.FormattingEnabled = true;
            this.cmbShopGroup.Location = new System.Drawing.Point(129, 6);
            this.cmbShopGroup.Name = "cmbShopGroup";
            this.cmbShopGroup.Size = new System.Drawing.Size(142, 20);
            this.cmbShopGroup.TabIndex = 6;
            this.cmbShopGroup.Validated += new System.EventHandler(this.cmbShopGroup_Validated);
            // 
            // label9
            // 
            this.label9.BackColor = Color.DimGray;
            this.label9.BorderStyle = BorderStyle.Fixed3D;
            this.label9.Font = new Font("ＭＳ ゴシック", 9.75f);
            this.label9.ForeColor = Color.White;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(6, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(122, 20);
            this.label9.TabIndex = 132;
            this.label9.Text = "店舗・グループ(*)";
            this.label9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmbUserID
            // 
            this.cmbUserID.BackColor = Color.FromArgb(192, 255, 255);
            this.cmbUserID.FormattingEnabled = true;
            this.cmbUserID.Location = new System.Drawing.Point(130, 29);
            this.cmbUserID.Name = "cmbUserID";
            this.cmbUserID.Size = new System.Drawing.Size(143, 20);
            this.cmbUserID.TabIndex = 7;
            // 
            // label267
            // 
            this.label267.BackColor = Color.DimGray;
            this.label267.BorderStyle = BorderStyle.Fixed3D;
            this.label267.Font = new Font("ＭＳ ゴシック", 9.75f);
            this.label267.ForeColor = Color.White;
            this.label267.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label267.Location = new System.Drawing.Point(6, 29);
            this.label267.Name = "label267";
            this.label267.Size = new System.Drawing.Size(122, 20);
            this.label267.TabIndex = 93;
            this.label267.Text = "ユーザーID";
            this.label267.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlConfig
            // 
            this.pnlConfig.BackColor = Color.FromArgb(224, 224, 224);
            this.pnlConfig.BorderStyle = BorderStyle.Fixed3D;
            this.pnlConfig.Controls.Add(this.txtDBPassword);
            this.pnlConfig.Controls.Add(this.label4);
            this.pnlConfig.Controls.Add(this.btnCancel);
            this.pnlConfig.Controls.Add(this.btnRegist);
            this.pnlConfig.Controls.Add(this.label1);
            this.pnlConfig.Controls.Add(this.btnRef);
            this.pnlConfig.Controls.Add(this.txtDBPath);
            this.pnlConfig.Controls.Add(this.label3);
            this.pnlConfig.Location = new System.Drawing.Point(23, 96);
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.Size = new System.Drawing.Size(352, 104);
            this.pnlConfig.TabIndex = 1;
            // 
            // txtDBPassword
            // 
            this.txtDBPassword.Location = new System.Drawing.Point(83, 65);
            this.txtDBPassword.Name = "txtDBPassword";
            this.txtDBPassword.PasswordChar = '*';
            this.txtDBPassword.Size = new System.Drawing.Size(99, 19);
            this.txtDBPassword.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "DBパスワード：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(275, 69);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRegist
            // 
            this.btnRegist.Location = new System.Drawing.Point(208, 69);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(66, 27);
            this.btnRegist.TabIndex = 4;
            this.btnRegist.Text = "登録";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "わからない場合は管理者にご相談下さい。";
            // 
            // btnRef
            // 
            this.btnRef.Location = new System.Drawing.Point(304, 43);
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new System.Drawing.Size(38, 19);
            this.btnRef.TabIndex = 2;
            this.btnRef.Text = "参照";
            this.btnRef.UseVisualStyleBackColor = true;
            this.btnRef.Click += new System.EventHandler(this.btnRef_Click);
            // 
            // txtDBPath
            // 
            this.txtDBPath.Location = new System.Drawing.Point(14, 43);
            this.txtDBPath.Name = "txtDBPath";
            this.txtDBPath.Size = new System.Drawing.Size(287, 19);
            this.txtDBPath.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(282, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "データベース(customer.mdb)の所在パスを指定して下さい。";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = SystemColors.ScrollBar;
            this.ClientSize = new System.Drawing.Size(401, 248);
            this.Controls.Add(this.pnlConfig);
            this.Controls.Add(this.pnlLogin);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ログイン";
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.Paint += new PaintEventHandler(this.frmLogin_Paint);
            this.pnlLogin.ResumeLayout(false);
            this.pnlLogin.PerformLayout();
            this.pnlConfig.ResumeLayout(false);
            this.pnlConfig.PerformLayout();
            this.ResumeLayout(false);
        }
        public frmLogin()
        {
            this.InitializeComponent();
        }

        #region プロパティ：フォーム自己参照

        /// <summary>
        /// Null until Load runs; other forms can read DBPath, UserID, ShopName and AuthID through
        /// it after this form is hidden.
        /// </summary>
        public static frmLogin frmLoginInstance
        {
            get { return _frmLoginInstance; }
            set { _frmLoginInstance = value; }
        }
        #endregion

        #region プロパティ：frmConfig

        public string DBPath
        {
            get { return txtDBPath.Text; }
        }

        public string DBPassword
        {
            get { return txtDBPassword.Text; }
        }
        #endregion

        #region プロパティ：frmMenu

        /// <summary>
        /// Meaningful only after Login has matched a user.
        /// </summary>
        public int AuthID
        {
            get { return intAuth; }
        }

        public string UserID
        {
            get { return cmbUserID.Text; }
            set { cmbUserID.Text = value; }
        }

        /// <summary>
        /// Write-only, so callers can fill the password box but never read it back through this
        /// property.
        /// </summary>
        public string Password
        {
            set { txtPassword.Text = value; }
        }

        public string ShopName
        {
            get { return cmbShopGroup.Text; }
        }
        #endregion

        /// <summary>
        /// フォームロードイベント
        /// </summary>
        private void frmLogin_Load(object sender, System.EventArgs e)
        {
            string license_date = "";
            string user_id = "";
            string license = "";
            string cpationTitle = "使用期限のお知らせ";
            string captionMsg = "";
            string sqlStr = "";

            // Hidden while the license and configuration are checked; Visible is set back to true
            // only in the branch where a saved Config key exists.
            this.Visible = false;

            //ライセンス登録が無い場合は60日間利用出来る
            RegistryKey regKeyLicense = Registry.CurrentUser.OpenSubKey(@"Software\CustomerManager\License", false);
            // No license entry yet: the expiry is today plus 60 days, written as a short date,
            // encrypted with "Unknown" as the key and saved next to that user ID, so later runs
            // can decrypt it with the stored ID.
            if (regKeyLicense == null)
            {
                DateTime dt60 = DateTime.Today;
                dt60 = dt60.AddDays(60);
                license_date = dt60.ToShortDateString();
                user_id = "Unknown";
                license = EncryptString(license_date, user_id);
                RegistryKey newKey = Registry.CurrentUser.CreateSubKey(@"Software\CustomerManager\License");
                newKey.SetValue("LicenseKey", license);
                newKey.SetValue("UserID", user_id);

            }
            else
            {
                license = (string)regKeyLicense.GetValue(@"LicenseKey");
                user_id = (string)regKeyLicense.GetValue(@"UserID");
                // The date is parsed with the current culture, matching how ToShortDateString
                // wrote it; a missing value or wrong key makes decryption or parsing throw, and
                // nothing here catches it.
                license_date = DecryptString(license, user_id);
                TimeSpan days = DateTime.Parse(license_date) - DateTime.Today;
                // Example: an expiry 5 days away gives days.Days = 5, which shows the reminder; 30
                // days shows nothing; 0 or fewer goes to the expired branch.
                if (days.Days > 0)
                {
                    if (days.Days < 10)
                    {
                        captionMsg = "使用期限は " + license_date + "迄です。\n";
                        MessageBox.Show(captionMsg, cpationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    captionMsg = "使用期限は終了しました。引き続きご使用になる場合は、ライセンスユーザー登録を申請下さい。";
                    MessageBox.Show(captionMsg, cpationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The version form is shown modally before the application is asked to exit.
                    frmVersion f = new frmVersion();
                    f.ShowDialog(this);
                    Application.Exit();
                }
            }
            frmLoginInstance = this;  // フォームのインスタンスを格納
            // The bitmap is loaded by relative path; blue pixels in the logo and the blue form
            // background both match TransparencyKey, so only the logo's other pixels stay visible
            // and give the window its shape.
            _frmBitmap = new Bitmap("LoginLogo.bmp");
            FormBorderStyle = FormBorderStyle.None;
            Size = new Size(400, 248);
            _frmBitmap.MakeTransparent(Color.Blue);
            BackColor = Color.Blue;
            TransparencyKey = Color.Blue;

            RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\CustomerManager\Config", false);
            // With no Config key this is treated as the first run: OK leaves the configuration
            // panel in front for entry, and Cancel closes the form.
            if (regkey == null)
            {
                // 初期設定
                cpationTitle = "データベースパスの設定";
                captionMsg = "最初の起動です。データベースパスを設定して下さい。";
                if (MessageBox.Show(captionMsg, cpationTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    this.Close();
                    return;
                }
            }
            else
            {
                txtDBPath.Text = (string)regkey.GetValue(@"DBPath");
                txtDBPassword.Text = (string)regkey.GetValue(@"DBPasswd");
                // AutoLogin is stored as the text of a bool; Convert.ToBoolean turns
                // "True"/"False" into a flag, and a missing value gives false.
                chkAutoLogin.Checked = Convert.ToBoolean(regkey.GetValue(@"AutoLogin"));
                // A successful open hides the configuration panel and exposes the login panel.
                if (conectAcessDB(txtDBPath.Text, txtDBPassword.Text, ref conn))
                {
                    pnlConfig.Visible = false;

                    conectAcessDB(txtDBPath.Text, txtDBPassword.Text, ref conn);
                    // 店舗コンボ編集
                    sqlStr = @"select [店舗グループ名] from tb_店舗グループ order by 店舗グループID";
                    // Even if the query fails, getDbTableSQL has already assigned a new empty
                    // table, so Rows.Count is 0 rather than a null reference.
                    getDbTableSQL(sqlStr, ref dtShop);
                    if (dtShop.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtShop.Rows.Count; i++)
                            cmbShopGroup.Items.Add(dtShop.Rows[i][0].ToString());
                    }
                    dtShop.Dispose();

                    // 自動ログイン判定
                    if (chkAutoLogin.Checked == true)
                    {
                        cmbShopGroup.Text = (string)regkey.GetValue(@"ShopGroup");
                        cmbUserID.Text = (string)regkey.GetValue(@"UserID");
                        // The saved password is Base64 text of a DPAPI blob bound to the current
                        // Windows user; it is unprotected back to the original UTF-8 text.
                        txtPassword.Text = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String((string)regkey.GetValue(@"Password")), null, DataProtectionScope.CurrentUser));
                        // Login is deferred by one second through timer1_Tick rather than called
                        // during Load.
                        timer1.Interval = 1000;
                        timer1.Enabled = true;
                    }
                }
                else
                {
                    captionMsg = "データベースパスかDBパスワードに誤りがあります。";
                    MessageBox.Show(captionMsg, cpationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Visible = true;
            }
        }

        /// <summary>
        /// OKボタンイベント
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            Login();
        }
        /// <summary>
        /// ログイン処理
        /// </summary>
        private void Login()
        {
            string captionMsg = "システムログイン";
            string captionOkMsg = "ユーザーIDかパスワードに誤りがあります。";
            // The two ? markers are bound by position, user ID first and then password, because
            // OLE DB ignores parameter names.
            string SqlStr = "SELECT ユーザーID, パスワード, 権限 FROM [tb_ユーザー] WHERE ";

            SqlStr = SqlStr + "(ユーザーID = ?) AND (パスワード = ?)";
            getDbTableSQL(SqlStr, ref dtUser, cmbUserID.Text, txtPassword.Text);
            if (dtUser.Rows.Count > 0)
            {
                // Example: an authority column holding "2" sets intAuth to 2.
                intAuth = Convert.ToInt16(dtUser.Rows[0][2].ToString());
                // The form is hidden rather than closed, so the instance in frmLoginInstance and
                // its properties stay readable for frmMain.
                Hide();
                Form newMenu = new frmMain();
                newMenu.Show();
            }
            else
            {
                MessageBox.Show(captionOkMsg, captionMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            dtUser.Dispose();
        }

        /// <summary>
        /// 起動時画像ロード
        /// </summary>
        private void frmLogin_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawImage(_frmBitmap, 0, 0);
        }
        /// <summary>
        /// データベース接続
        /// </summary>
        private bool conectAcessDB(string strDbPath, string strPasswd, ref System.Data.OleDb.OleDbConnection con)
        {
            // Example: path C:\data\customer.mdb and password pw give
            // "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\data\customer.mdb;Jet
            // OLEDB:Database Password=pw".
            string strdb = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
            strdb = strdb + strDbPath + ";Jet OLEDB:Database Password=" + strPasswd;
            // The new connection is stored through the ref argument whether or not it opens; it is
            // left closed in both cases.
            con = new System.Data.OleDb.OleDbConnection(strdb);
            try
            {
                con.Open();
                con.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// テーブルの取得SQL
        /// </summary>
        /// <param name="strSQL">SQL文</param>
        /// <param name="dt">データテーブル</param>
        /// <param name="parameters">パラメータ値（?の順）</param>
        private bool getDbTableSQL(string strSQL, ref DataTable dt, params object[] parameters)
        {
            // An empty SQL string returns false and leaves dt unchanged. Otherwise dt becomes a
            // new table before Fill, so on failure the caller gets an empty table plus a warning
            // box. Callers here ignore the return value and check Rows.Count instead.
            bool bRet = false;

            if (strSQL != "")
            {
                // データテーブルの取得
                System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(strSQL, conn);
                foreach (object value in parameters)
                    da.SelectCommand.Parameters.AddWithValue("?", value ?? (object)DBNull.Value);
                dt = new DataTable();
                try
                {
                    // Fill opens the closed shared connection itself and closes it again
                    // afterwards.
                    da.Fill(dt);
                    bRet = true;
                }
                catch
                {
                    MessageBox.Show("クエリーに失敗しました。", "選択クエリー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return bRet;
        }

        /// <summary>
        /// DBパスのファイルダイアログ処理
        /// </summary>
        private void btnRef_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.FileName = @"customer.mdb";
            openFileDialog1.InitialDirectory = @"C:\";
            openFileDialog1.Filter = "mdbファイル(*.mdb)|*.mdb";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Title = "customer.mdbのパスを指定してください";
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.CheckPathExists = true;

            // The chosen file only goes into the text box; nothing is saved until the register
            // button is pressed.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtDBPath.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// キャンセルボタンイベント
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 登録ボタンイベント
        /// </summary>
        private void btnRegist_Click(object sender, System.EventArgs e)
        {
            string cpationTitle = "データベースパスの設定";
            string captionMsg = "";
            // If either field is empty, nothing happens and no message is shown.
            if ((txtDBPath.Text != "") && (txtDBPassword.Text != ""))
            {
                // The connection is tested before anything is written, so the registry only
                // receives a path and password that opened successfully.
                if (conectAcessDB(txtDBPath.Text, txtDBPassword.Text, ref conn))
                {
                    try
                    {
                        // This is the same Config key Load reads, so the next start skips
                        // first-run setup.
                        RegistryKey newKey = Registry.CurrentUser.CreateSubKey(@"Software\CustomerManager\Config");
                        newKey.SetValue("DBPath", txtDBPath.Text);
                        newKey.SetValue("DBPasswd", txtDBPassword.Text);
                        newKey.Close();
                        captionMsg = "データベースパスをレジストリに登録しました。";
                        MessageBox.Show(captionMsg, cpationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        conectAcessDB(txtDBPath.Text, txtDBPassword.Text, ref conn);
                        // 店舗コンボ編集
                        string sqlStr = @"select [店舗グループ名] from tb_店舗グループ order by 店舗グループID";
                        getDbTableSQL(sqlStr, ref dtShop);
                        if (dtShop.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtShop.Rows.Count; i++)
                                cmbShopGroup.Items.Add(dtShop.Rows[i][0].ToString());
                        }
                        dtShop.Dispose();
                        // Hiding the configuration panel here brings the login panel, now with its
                        // shop list filled, to the front.
                        pnlConfig.Visible = false;
                    }
                    catch
                    {
                        captionMsg = "データベースパスをレジストリ登録に失敗しました。";
                        MessageBox.Show(captionMsg, cpationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    captionMsg = "データベースパスかDBパスワードに誤りがあります。";
                    MessageBox.Show(captionMsg, cpationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// 取消ボタンイベント
        /// </summary>
        private void btnCancel2_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 店舗グループ選択ユーザー編集
        /// </summary>
        private void cmbShopGroup_Validated(object sender, System.EventArgs e)
        {
            // Joins users to shop groups on the group ID and filters by the typed or chosen group
            // name; an unknown or empty name gives no rows and leaves the user list empty.
            string SqlStr = "SELECT [tb_ユーザー].ユーザーID, [tb_店舗グループ].店舗グループ名 FROM ([tb_ユーザー] ";
            SqlStr += "INNER JOIN [tb_店舗グループ] ON [tb_ユーザー].店舗グループID = [tb_店舗グループ].店舗グループID)";
            SqlStr = SqlStr + "WHERE ([tb_店舗グループ].店舗グループ名 = ?)";

            // The connection is rebuilt from the text boxes before querying, so the query uses the
            // current path and password.
            conectAcessDB(txtDBPath.Text, txtDBPassword.Text, ref conn);
            getDbTableSQL(SqlStr, ref dtUser, cmbShopGroup.Text);
            // The list is cleared before refilling, so switching groups does not mix user IDs.
            cmbUserID.Items.Clear();
            if (dtUser.Rows.Count > 0)
            {
                for (int i = 0; i < dtUser.Rows.Count; i++)
                    cmbUserID.Items.Add(dtUser.Rows[i][0].ToString());
            }
            dtUser.Dispose();
        }

        /// <summary>
        /// 自動ログイン選択
        /// </summary>
        private void chkAutoLogin_Click(object sender, System.EventArgs e)
        {
            string cpationTitle = "自動ログインの設定";
            string captionMsg = "自動ログインの設定を";

            // Click fires after Checked has already toggled, so Checked holds the new state here.
            if ((cmbUserID.Text != "") && (txtPassword.Text != ""))
            {
                RegistryKey newKey = Registry.CurrentUser.CreateSubKey(@"Software\CustomerManager\Config");
                if (chkAutoLogin.Checked == true)
                {
                    captionMsg += "オンにしました。";
                    newKey.SetValue("ShopGroup", cmbShopGroup.Text);
                    newKey.SetValue("UserID", cmbUserID.Text);
                    // The password is kept encrypted for this Windows user (DPAPI), not as text.
                    newKey.SetValue("Password", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(txtPassword.Text), null, DataProtectionScope.CurrentUser)));
                }
                else
                {
                    captionMsg += "オフにしました。";
                    newKey.SetValue("ShopGroup", "");
                    newKey.SetValue("UserID", "");
                    // Turning auto-login off blanks the stored shop group, user ID and password
                    // rather than deleting the values.
                    newKey.SetValue("Password", "");
                }
                newKey.SetValue("AutoLogin", chkAutoLogin.Checked);
                newKey.Close();
                MessageBox.Show(captionMsg, cpationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                captionMsg = "ユーザーIDかパスワードが空白のため自動ログインの設定が出来ません。";
                MessageBox.Show(captionMsg, cpationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting Checked in code does not raise Click again, so this reset does not
                // re-enter the handler.
                chkAutoLogin.Checked = false;
            }
        }

        /// <summary>
        /// 自動ログイン処理
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The timer is disabled first so Login runs only once, even if the form stays open.
            timer1.Enabled = false;
            Login();
        }

        #region 暗号関連
        //パスワードと文字列を暗号化する
        public static string EncryptString(string str, string key)
        {
            //暗号化する文字列をバイト型配列に変換
            byte[] encStrings = System.Text.Encoding.UTF8.GetBytes(str);

            //DES暗号サービスプロバイダ
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            //キーをバイト型配列に変換
            byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);

            //キーとIVの長さをサービスプロバイダのものにしておく
            des.Key = ResizeBytesArray(keyBytes, des.Key.Length);
            // The key and the IV are built from the same resized key bytes; DES uses 8 bytes for
            // each.
            des.IV = ResizeBytesArray(keyBytes, des.IV.Length);

            //暗号化されたデータの書き出し用バイト配列
            using (MemoryStream mStream = new MemoryStream())
            {
                //CryptoStreamの作成
                using (ICryptoTransform encryptor = des.CreateEncryptor())
                using (CryptoStream cStream = new CryptoStream(mStream, encryptor, CryptoStreamMode.Write))
                {
                    //暗号化されたデータを書き出す
                    cStream.Write(encStrings, 0, encStrings.Length);
                    // FlushFinalBlock writes the final padded block; without it the buffer would
                    // lack the last block and decryption would fail.
                    cStream.FlushFinalBlock();

                    byte[] encrypted = mStream.ToArray();
                    return Convert.ToBase64String(encrypted);
                }
            }
        }

        //パスワードと文字列を暗号化したものを、もとに戻す
        public static string DecryptString(string str, string key)
        {
            //DES暗号サービスプロバイダ
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            //キーとIV
            byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);
            // The key and IV must be built exactly as in EncryptString; a different key usually
            // throws on padding when the stream is read.
            des.Key = ResizeBytesArray(keyBytes, des.Key.Length);
            des.IV = ResizeBytesArray(keyBytes, des.IV.Length);

            //暗号化された文字列をバイト型配列に変換
            byte[] encString = Convert.FromBase64String(str);

            //暗号化されたデータの読み込み用ストリーム
            using (MemoryStream mStream = new MemoryStream(encString))
            {
                //CryptoStreamの作成
                using (ICryptoTransform decryptor = des.CreateDecryptor())
                using (CryptoStream cStream = new CryptoStream(mStream, decryptor, CryptoStreamMode.Read))
                using (StreamReader sr = new StreamReader(cStream, System.Text.Encoding.UTF8))
                    return sr.ReadToEnd();
            }
        }

        //配列の長さを変える
        private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            // Short input is copied and the rest is padded with zeros; longer input is XOR-folded.
            // Example: 10 bytes into 8 puts bytes 0–7 in slots 0–7, then XORs bytes 8 and 9 into
            // slots 0 and 1.
            byte[] newBytes = new byte[newSize];
            if (bytes.Length <= newSize)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[i] = bytes[i];
                }
            }
            else
            {
                int pos = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[pos++] ^= bytes[i];
                    if (pos >= newBytes.Length)
                    {
                        // Wrapping to slot 0 lets input of any length fold into the fixed size.
                        pos = 0;
                    }
                }
            }
            return newBytes;
        }
        #endregion		
    }
}
