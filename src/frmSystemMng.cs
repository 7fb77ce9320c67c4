/*
 * Provides the system-settings window for the customer database. It lets the user pick the Access
 * file and its password, save them to the current user's registry under
 * Software\CustomerManager\Config, copy the file as a backup, delete every customer row, compact
 * the file, and change its password. Every database action reads the path and password straight
 * from the text boxes, which the Load handler first fills from frmLogin.frmLoginInstance.
 * conectAcessDB both tests a path and password and replaces the shared conn field with a new,
 * closed connection, and the delete handler relies on that. Compacting and changing the password
 * both write a tmp_-prefixed copy beside the file and then swap it in.
 */
#region

using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using JRO;

#endregion

namespace CustomerManager
{
    public class frmSystemMng : Form
    {
        ///<summary>
        ///必要なデザイナ変数です。
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        private Panel panel1;
        private Button btnCancel;
        private GroupBox groupBox1;
        private Button btnRegist;
        private TextBox txtDBPassword;
        private Button btnRef;
        private TextBox txtDBPath;
        private Label label3;
        private Button btnDeleteInfo;
        private Button btnBackup;
        private Button btnOptimizeDB;
        private TextBox txtNewPasswd2;
        private TextBox txtNewPasswd1;
        private Label label1;
        private Label label2;
        private Label label5;
        private Button btnChgPasswd;
        /// <summary>
        /// Shared connection rebuilt by each conectAcessDB call and left closed there. Users of it
        /// must open and close it themselves, as the delete handler does; getDbTableSQL hands it to
        /// a data adapter, whose Fill opens a closed connection on its own.
        /// </summary>
        private OleDbConnection conn;

        ///<summary>
        ///使われているリソースに後処理を実行します。
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            var resources =
                new System.ComponentModel.ComponentResourceManager(typeof (frmSystemMng));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnChgPasswd = new System.Windows.Forms.Button();
            this.txtNewPasswd2 = new System.Windows.Forms.TextBox();
            this.txtNewPasswd1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnRegist = new System.Windows.Forms.Button();
            this.txtDBPassword = new System.Windows.Forms.TextBox();
            this.btnRef = new System.Windows.Forms.Button();
            this.txtDBPath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnDeleteInfo = new System.Windows.Forms.Button();
            this.btnBackup = new System.Windows.Forms.Button();
            this.btnOptimizeDB = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btnDeleteInfo);
            this.panel1.Controls.Add(this.btnBackup);
            this.panel1.Controls.Add(this.btnOptimizeDB);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(369, 316);
            this.panel1.TabIndex = 0;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.btnChgPasswd);
            this.groupBox1.Controls.Add(this.txtNewPasswd2);
            this.groupBox1.Controls.Add(this.txtNewPasswd1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btnRegist);
            this.groupBox1.Controls.Add(this.txtDBPassword);
            this.groupBox1.Controls.Add(this.btnRef);
            this.groupBox1.Controls.Add(this.txtDBPath);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(9, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(345, 145);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "データベース設定";
            //
            // btnChgPasswd
            //
            this.btnChgPasswd.Location = new System.Drawing.Point(238, 97);
            this.btnChgPasswd.Name = "btnChgPasswd";
            this.btnChgPasswd.Size = new System.Drawing.Size(94, 28);
            this.btnChgPasswd.TabIndex = 24;
            this.btnChgPasswd.Text = "パスワード変更";
            this.btnChgPasswd.UseVisualStyleBackColor = true;
            this.btnChgPasswd.Click += new System.EventHandler(this.btnChgPasswd_Click);
            //
            // txtNewPasswd2
            //
            this.txtNewPasswd2.Location = new System.Drawing.Point(99, 114);
            this.txtNewPasswd2.Name = "txtNewPasswd2";
            this.txtNewPasswd2.PasswordChar = '*';
            this.txtNewPasswd2.Size = new System.Drawing.Size(123, 19);
            this.txtNewPasswd2.TabIndex = 23;
            //
            // txtNewPasswd1
            //
            this.txtNewPasswd1.Location = new System.Drawing.Point(99, 89);
            this.txtNewPasswd1.Name = "txtNewPasswd1";
            this.txtNewPasswd1.PasswordChar = '*';
            this.txtNewPasswd1.Size = new System.Drawing.Size(123, 19);
            this.txtNewPasswd1.TabIndex = 22;
            //
            // label1
            //
            this.label1.BackColor = System.Drawing.Color.FromArgb(
                ((int) (((byte) (192)))), ((int) (((byte) (192)))),
                ((int) (((byte) (255)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(8, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 19);
            this.label1.TabIndex = 20;
            this.label1.Text = "新ﾊﾟｽﾜｰﾄﾞ(再)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label2
            //
            this.label2.BackColor = System.Drawing.Color.FromArgb(
                ((int) (((byte) (192)))), ((int) (((byte) (192)))),
                ((int) (((byte) (255)))));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(7, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 19);
            this.label2.TabIndex = 19;
            this.label2.Text = "新ﾊﾟｽﾜｰﾄﾞ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label5
            //
            this.label5.BackColor = System.Drawing.Color.FromArgb(
                ((int) (((byte) (192)))), ((int) (((byte) (192)))),
                ((int) (((byte) (255)))));
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(8, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 19);
            this.label5.TabIndex = 18;
            this.label5.Text = "ﾊﾟｽﾜｰﾄﾞ";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnRegist
            //
            this.btnRegist.Location = new System.Drawing.Point(238, 62);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(94, 26);
            this.btnRegist.TabIndex = 17;
            this.btnRegist.Text = "更新登録";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            //
            // txtDBPassword
            //
            this.txtDBPassword.Location = new System.Drawing.Point(99, 64);
            this.txtDBPassword.Name = "txtDBPassword";
            this.txtDBPassword.PasswordChar = '*';
            this.txtDBPassword.Size = new System.Drawing.Size(123, 19);
            this.txtDBPassword.TabIndex = 15;
            //
            // btnRef
            //
            this.btnRef.Location = new System.Drawing.Point(294, 36);
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new System.Drawing.Size(38, 19);
            this.btnRef.TabIndex = 14;
            this.btnRef.Text = "参照";
            this.btnRef.UseVisualStyleBackColor = true;
            this.btnRef.Click += new System.EventHandler(this.btnRef_Click);
            //
            // txtDBPath
            //
            this.txtDBPath.Location = new System.Drawing.Point(9, 36);
            this.txtDBPath.Name = "txtDBPath";
            this.txtDBPath.Size = new System.Drawing.Size(279, 19);
            this.txtDBPath.TabIndex = 13;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(282, 12);
            this.label3.TabIndex = 12;
            this.label3.Text =
                "データベース(customer.mdb)の所在パスを指定して下さい。";
            //
            // btnDeleteInfo
            //
            this.btnDeleteInfo.Font =
                new System.Drawing.Font(
                "ＭＳ ゴシック", 14.25F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (128)));
            this.btnDeleteInfo.ForeColor = System.Drawing.Color.Red;
            this.btnDeleteInfo.Location = new System.Drawing.Point(10, 210);
            this.btnDeleteInfo.Name = "btnDeleteInfo";
            this.btnDeleteInfo.Size = new System.Drawing.Size(345, 45);
            this.btnDeleteInfo.TabIndex = 16;
            this.btnDeleteInfo.Text = "顧客情報の全削除";
            this.btnDeleteInfo.UseVisualStyleBackColor = true;
            this.btnDeleteInfo.Click += new System.EventHandler(this.btnDeleteInfo_Click);
            //
            // btnBackup
            //
            this.btnBackup.Font =
                new System.Drawing.Font(
                "ＭＳ ゴシック", 14.25F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (128)));
            this.btnBackup.Location = new System.Drawing.Point(9, 163);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(345, 45);
            this.btnBackup.TabIndex = 15;
            this.btnBackup.Text = "データベースのバックアップ";
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            //
            // btnOptimizeDB
            //
            this.btnOptimizeDB.Font =
                new System.Drawing.Font(
                "ＭＳ ゴシック", 14.25F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (128)));
            this.btnOptimizeDB.Location = new System.Drawing.Point(10, 257);
            this.btnOptimizeDB.Name = "btnOptimizeDB";
            this.btnOptimizeDB.Size = new System.Drawing.Size(345, 45);
            this.btnOptimizeDB.TabIndex = 17;
            this.btnOptimizeDB.Text = "データベースの最適化";
            this.btnOptimizeDB.UseVisualStyleBackColor = true;
            this.btnOptimizeDB.Click += new System.EventHandler(this.btnOptimizeDB_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(374, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 30);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "閉じる";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // frmSystemMng
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 319);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSystemMng";
            this.Text = "システム設定";
            this.Load += new System.EventHandler(this.frmSystemMng_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public frmSystemMng()
        {
            //
            // Windows フォーム デザイナ サポートに必要
            //
            this.InitializeComponent();
        }

        #region 入力コントロールの制御

        ///<summary>
        ///カスタベースアクセス設定フォームイベント
        ///</summary>
        private void frmSystemMng_Load(object sender, System.EventArgs e)
        {
            // Starts from the values the login form holds, so edits here begin from the path and
            // password currently in use.
            txtDBPassword.Text = frmLogin.frmLoginInstance.DBPassword;
            txtDBPath.Text = frmLogin.frmLoginInstance.DBPath;

            //レジストリー取得
            RegistryKey regKey =
                Registry.CurrentUser.OpenSubKey(@"Software\CustomerManager\MainForm",
                                                false);
            // The window reuses the position stored under the MainForm key, opened read-only so
            // this handler never writes it; with no such key the form is centred instead.
            if (regKey == null)
            {
                StartPosition = FormStartPosition.CenterScreen;
                return;
            }
            // The values are cast straight to int, so they must be stored as DWORD values.
            this.Left = (int) regKey.GetValue("Left");
            this.Top = (int) regKey.GetValue("Top");
            regKey.Close();
        }

        ///<summary>
        ///customer.mdbパス参照イベント
        ///</summary>
        private void btnRef_Click(object sender, System.EventArgs e)
        {
            var openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            openFileDialog1.FileName = "customer.mdb";
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so browsing here does not change how relative paths resolve elsewhere.
            openFileDialog1.InitialDirectory = @"C:\";
            openFileDialog1.Filter = "mdbファイル(*.mdb)|*.mdb";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Title = "customer.mdbのパスを指定してください";
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.CheckPathExists = true;

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The dialog only fills the path box; nothing is tested or saved until 更新登録 is
                // pressed.
                this.txtDBPath.Text = openFileDialog1.FileName;
            }
        }

        ///<summary>
        /// データベースパスと管理者パスワード設定イベント
        ///</summary>
        private void btnRegist_Click(object sender, System.EventArgs e)
        {
            string strCap = "データベースパスの設定";
            string strMsg = "";

            // Both boxes must be non-empty; if either is empty the click does nothing and shows no
            // message.
            if (txtDBPath.Text != "" && txtDBPassword.Text != "")
            {
                // Values reach the registry only after a test connection with them succeeds; the
                // call also replaces conn with a connection for these values.
                if (conectAcessDB(txtDBPath.Text, txtDBPassword.Text, ref conn))
                {
                    try
                    {
                        // CreateSubKey opens the key if it exists and creates it otherwise, so
                        // first and later saves take the same path; any registry exception lands
                        // in the catch below.
                        RegistryKey regKey = Registry.CurrentUser.CreateSubKey(
                            @"Software\CustomerManager\Config");
                        regKey.SetValue("DBPath", txtDBPath.Text);
                        regKey.SetValue("DBPasswd", txtDBPassword.Text);
                        regKey.Close();

                        strMsg = "データベースパスをレジストリに登録しました。";
                        System.Windows.Forms.MessageBox.Show(strMsg, strCap,
                                                             MessageBoxButtons.OK,
                                                             MessageBoxIcon.Information);
                    }
                    catch
                    {
                        strMsg = "データベースパスをレジストリ登録に失敗しました。";
                        System.Windows.Forms.MessageBox.Show(strMsg, strCap,
                                                             MessageBoxButtons.OK,
                                                             MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    strMsg = "データベースパスかDBパスワードに誤りがあります。";
                    System.Windows.Forms.MessageBox.Show(strMsg, strCap,
                                                         MessageBoxButtons.OK,
                                                         MessageBoxIcon.Warning);
                }
            }
        }

        ///<summary>
        /// バックアップイベント
        ///</summary>
        private void btnBackup_Click(object sender, System.EventArgs e)
        {
            //データベースのバックアップ

            string strCap = "データベースのバックアップ";
            string strMsg = "";

            var sfd = new SaveFileDialog();
            sfd.Title = "";
            // Suggests a name carrying today's date in yyyyMMdd form, so backups made on different
            // days get different names and sort by date.
            sfd.FileName = "customer_" + System.DateTime.Today.ToString("yyyyMMdd") + ".mdb";
            sfd.InitialDirectory = System.IO.Path.GetDirectoryName(txtDBPath.Text);
            sfd.Filter = "mdbファイル(*.mdb)|*.mdb";
            sfd.FilterIndex = 1;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Overwrite is true, so an existing target is replaced; the save dialog asks
                    // before overwriting by default. A missing or locked source ends in the
                    // warning below.
                    File.Copy(txtDBPath.Text, sfd.FileName, true);

                    strMsg = "データベースをバックアップしました。";
                    MessageBox.Show(strMsg, strCap, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                }
                catch
                {
                    strMsg = "データベースのバックアップに失敗しました。";
                    MessageBox.Show(strMsg, strCap, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
        }

        ///<summary>
        /// 顧客情報全削除イベント
        ///</summary>
        private void btnDeleteInfo_Click(object sender, System.EventArgs e)
        {
            OleDbCommand objCmd;
            OleDbTransaction objTrn;
            string strCap = "顧客情報の全削除";
            string strMsg1 = "顧客情報を全削除します。本当によろしいですか？";
            string strMsg = "";

            // A path or password that does not connect stops here, before anything is asked.
            if (!conectAcessDB(txtDBPath.Text, txtDBPassword.Text, ref conn))
            {
                MessageBox.Show("データベースパスかDBパスワードに誤りがあります。", strCap,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The deletion needs an explicit OK; Cancel or closing the box leaves the table
            // untouched.
            if (MessageBox.Show(strMsg1, strCap, MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question) == DialogResult.OK)
            {
                // conectAcessDB leaves conn closed, so it is opened here and closed again after
                // the commit or rollback.
                conn.Open();
                objTrn = conn.BeginTransaction();

                try
                {
                    // With no where clause every row of tb_顧客情報 is removed; the transaction lets a
                    // failure roll back to the state before the click.
                    strMsg = "delete from [tb_顧客情報] ";
                    objCmd = new OleDbCommand(strMsg,
                                              conn);
                    // OleDb requires a command on a connection with a pending transaction to carry
                    // that transaction, or ExecuteNonQuery throws.
                    objCmd.Transaction = objTrn;
                    objCmd.ExecuteNonQuery();
                    objTrn.Commit();
                    MessageBox.Show("顧客情報を全削除しました。", strCap,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                }
                catch
                {
                    objTrn.Rollback();
                    MessageBox.Show("顧客情報の全削除に失敗しました。", strCap,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
                conn.Close();
            }
        }

        ///<summary>
        /// DB最適化イベント
        ///</summary>
        private void btnOptimizeDB_Click(object sender, System.EventArgs e)
        {
            string strCap = "データベースの最適化";
            string strMsg =
                "データベースを最適化します。よろしいですか？";

            string strDBPath = txtDBPath.Text;
            string strTmpFilename = "tmp_" + System.IO.Path.GetFileName(strDBPath);
            // Example: C:\data\customer.mdb gives C:\data\tmp_customer.mdb, so the copy sits in
            // the same folder as the file it will replace.
            string strTmpDBPath = System.IO.Path.GetDirectoryName(strDBPath) +
                                  @"\" + strTmpFilename;

            if (MessageBox.Show(strMsg, strCap, MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question) == DialogResult.OK)
            {
                // CompactDatabase refuses to write over an existing file, so a temp file left from
                // an earlier run is removed first.
                if (File.Exists(strTmpDBPath))
                {
                    File.Delete(strTmpDBPath);
                }

                try
                {
                    var jro = new JetEngine();

                    string strSrcDbStr = "Provider=" +
                                         "Microsoft.Jet.OLEDB.4.0;" +
                                         "Data Source=" + strDBPath +
                                         ";Jet OLEDB:Database Password=" +
                                         txtDBPassword.Text;
                    string strDestDbStr = "Provider=" +
                                          "Microsoft.Jet.OLEDB.4.0;;" + "Data Source=" +
                                          strTmpDBPath +
                                          ";Jet OLEDB:Database Password=" +
                                          txtDBPassword.Text;

                    // Writes a compacted copy of the source to the temp path under the same
                    // password; the source file itself is only read here.
                    jro.CompactDatabase(strSrcDbStr, strDestDbStr);

                    // The original is deleted only after the compacted copy exists, then the copy
                    // takes its name; an exception in either step jumps to the error message.
                    File.Delete(strDBPath);
                    File.Move(strTmpDBPath, strDBPath);

                    MessageBox.Show("データーベースの最適化を完了しました。",
                                    strCap, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                }
                catch
                {
                    MessageBox.Show("データーベースの最適化に失敗しました。",
                                    strCap, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
        }

        ///<summary>
        /// 新管理者パスワード設定イベント
        ///</summary>
        private void btnChgPasswd_Click(object sender, System.EventArgs e)
        {
            string strCap = "ﾃﾞｰﾀﾍﾞｰｽﾊﾟｽﾜｰﾄﾞ設定";
            string strMsg =
                "データベースのパスワードを変更します。よろしいですか？";
            string strDBPath = txtDBPath.Text;
            string strTmpFilename = "tmp_" + System.IO.Path.GetFileName(strDBPath);
            string strTmpDBPath = System.IO.Path.GetDirectoryName(strDBPath) +
                                  @"\" + strTmpFilename;
            MessageBoxIcon msgIcon = MessageBoxIcon.None;

            if (MessageBox.Show(strMsg, strCap, MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (File.Exists(strTmpDBPath))
                {
                    File.Delete(strTmpDBPath);
                }

                // The new password must be typed the same twice; on a mismatch the database and
                // registry are left as they were and a warning is shown.
                if (txtNewPasswd1.Text == txtNewPasswd2.Text)
                {
                    try
                    {
                        var jro = new JetEngine();

                        string strSrcDbStr = "Provider=" +
                                             "Microsoft.Jet.OLEDB.4.0;" +
                                             "Data Source=" + strDBPath +
                                             ";Jet OLEDB:Database Password=" +
                                             txtDBPassword.Text;
                        // The password change comes from this pair: the source opens with the
                        // current password and the compacted temp copy is created under
                        // txtNewPasswd1.
                        string strDestDbStr = "Provider=" +
                                              "Microsoft.Jet.OLEDB.4.0;" +
                                              "Data Source=" + strTmpDBPath +
                                              ";Jet OLEDB:Database Password=" +
                                              txtNewPasswd1.Text;

                        jro.CompactDatabase(strSrcDbStr, strDestDbStr);

                        File.Delete(strDBPath);
                        File.Move(strTmpDBPath, strDBPath);

                        // The registry is written only after the file swap, so the stored password
                        // matches the file now at the path.
                        RegistryKey regKey = Registry.CurrentUser.CreateSubKey(
                            @"Software\CustomerManager\Config");
                        regKey.SetValue("DBPath", txtDBPath.Text);
                        regKey.SetValue("DBPasswd", txtNewPasswd1.Text);
                        regKey.Close();
                        // Later connections of this screen use the new password.
                        txtDBPassword.Text = txtNewPasswd1.Text;

                        strMsg = "管理者パスワードの変更を完了しました。";

                        msgIcon = MessageBoxIcon.Information;
                    }
                    catch
                    {
                        strMsg = "管理者パスワードの変更に失敗しました。";

                        msgIcon = MessageBoxIcon.Error;
                    }
                }
                else
                {
                    strMsg = "新パスワードが合致していません。";

                    msgIcon = MessageBoxIcon.Warning;
                }
                // One message box serves all three outcomes, with strMsg and msgIcon set by
                // whichever branch ran.
                MessageBox.Show(strMsg, strCap, MessageBoxButtons.OK, msgIcon);
            }
        }

        ///<summary>
        /// キャンセルイベント
        ///</summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #endregion

        #region 独自関数

        ///<summary>
        /// customer.mdbコネクト（conにコネクト可)
        ///</summary>
        private bool conectAcessDB(string strDbPath, string strPasswd,
                                   ref OleDbConnection con)
        {
            string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";

            // Example: path C:\data\customer.mdb with password abc gives
            // Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\data\customer.mdb;Jet OLEDB:Database
            // Password=abc.
            strCon = strCon + strDbPath + ";Jet OLEDB:Database Password=" + strPasswd;
            //ｺﾈｸｼｮﾝ作成
            con = new OleDbConnection(strCon);
            // A successful open and close is the whole test. The caller's reference receives the
            // new connection even when the test fails, because the assignment comes before the
            // try.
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

        ///<summary>
        /// customer.mdbよりテーブルをdt格納する
        ///</summary>
        private bool getDbTableSQL(string strSQL, ref DataTable dt)
        {
            // With an empty strSQL it returns false and leaves dt untouched. Otherwise dt is
            // replaced by a new table before the query runs, so on failure the caller gets an
            // empty table and false after a warning.
            bool bolcheck = false;

            if (strSQL != "")
            {
                // Queries through the shared conn, so it reads whichever database the latest
                // conectAcessDB call pointed it at.
                var cmd = new OleDbDataAdapter(strSQL, conn);
                dt = new DataTable();
                try
                {
                    cmd.Fill(dt);
                    bolcheck = true;
                }
                catch
                {
                    MessageBox.Show("クエリーに失敗しました。", "選択クエリー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
            return bolcheck;
        }

        #endregion
    }
}
