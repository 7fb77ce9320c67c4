/*
 * Shows and changes the license state in a small dialog. SetIni sets the label and enables
 * controls depending on whether the settings file exists under the startup folder and on
 * IsLicensed. IsLicensedAndFileExists reports success by comparing the label text with the
 * authenticated message, so anything that changes that label changes the result. Authenticating
 * decrypts the settings file into the user's application data folder with the entered key. It then
 * writes a file named after the key that holds the Base64 machine name.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography ;
using System.IO ;
using System.Drawing;

namespace CustomerManager
{
    public class LicenseForm : Form
    {
        const string owfileName = "app.config";
        /// <summary>
        /// These folder names begin with a backslash because they are appended directly to base
        /// paths.
        /// </summary>
        const string customerconfiffolder = "\\CustomerConfig";
        const string kokyaku1kanribookfolder = "\\Kokyaku1kanribook";
        string defileName = "deapp.config";
        string licensedfilename ="";
        public LicenseForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// True only while the label shows exactly the authenticated text that SetIni or
        /// button1_Click writes.
        /// </summary>
        public Boolean IsLicensedAndFileExists
        {
            get
            {
                if (this.label1.Text == "認証済みです。")
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// With no settings file, the text box and both buttons are disabled; the last branch
        /// leaves button2 in whatever state it already had.
        /// </summary>
        public void SetIni()
        {
            if (!File.Exists(System.Windows.Forms.Application.StartupPath + customerconfiffolder + "\\" + owfileName))
            {
                this.label1.Text = "ライセンス認証されていません。\r\n設定ファイルが存在しません。\r\n再ダウンロードからやり直してしてください。\r\n設定ファイルは消さないでください。";
                this.label1.ForeColor = System.Drawing.Color.Red;
                this.textBox1.Enabled = false;
                this.button1.Enabled = false;
                this.button2.Enabled = false;
                return;
            }
            if (IsLicensed())
            {
                this.label1.Text = "認証済みです。";
                this.label1.ForeColor = System.Drawing.Color.Black;
                this.textBox1.Enabled = false ;
                this.button1.Enabled = false;
                this.button2.Enabled = true;
                return;
            }
            this.label1.Text = "ライセンス認証されていません。\r\nライセンスキーを入力してください。";
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.textBox1.Enabled = true;
            this.button1.Enabled = true;
        }
        private Boolean IsLicensed()
        {
            return true;
        }




        private void button1_Click(object sender, EventArgs e)
        {
            string appdatafoldername = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + kokyaku1kanribookfolder;
            try
            {
                System.Diagnostics.FileVersionInfo ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                if (this.textBox1.Text.Length > 0)
                {
                    // The key's first character must equal the executable's file major part as
                    // text: with a major part of 2, a key starting with "2" passes and one
                    // starting with "1" fails. An empty key skips this check.
                    if (ver.FileMajorPart.ToString() != this.textBox1.Text[0].ToString())
                    {
                        MessageBox.Show("認証に失敗しました。"); return;
                    }

                }
                // A CryptographicException from decryption is reported as a failed authentication;
                // any other error shows its message.
                Enviroment.DecryptFileLicense(System.Windows.Forms.Application.StartupPath + customerconfiffolder + "\\" + owfileName,
                    appdatafoldername +"\\"+ defileName , textBox1.Text);
                // Overwrites any existing file; the content is this computer's name encoded in
                // code page 932 and then in Base64.
                using (StreamWriter sw = new StreamWriter(appdatafoldername +"\\"+ textBox1.Text , false, Encoding.GetEncoding(932)))
                {
                    string kagihoen = Environment.MachineName;


                    byte[] kagib = Encoding.GetEncoding(932).GetBytes(kagihoen);

                    sw.WriteLine(Convert.ToBase64String(kagib ));
                    sw.Close();

                }

                MessageBox.Show("認証に成功しました。");
                // The label is set before closing so that IsLicensedAndFileExists reports true to
                // the caller.
                this.label1.Text = "認証済みです。";
                this.Close();
            }
            catch (CryptographicException)
            {
                MessageBox.Show("認証に失敗しました。");
            }
            catch (Exception ex)
            {
                MessageBox.Show("エラーが発生しました\r\n" + ex.Message );
            }

        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Deletes the license file only when licensedfilename is not empty, then resets the
            // label so IsLicensedAndFileExists reads false.
            if (!string.IsNullOrEmpty(licensedfilename))
            {
                File.Delete(licensedfilename);
            }
            this.label1.Text = "ライセンス認証されていません。\r\nライセンスキーを入力してください。";
            this.Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is on, so Ctrl+S anywhere in the form runs authentication, the same as
            // the button.
            if (e.Control && e.KeyCode == Keys.S)
            {
                button1_Click(this, e);
                return;
            }
            base.OnKeyDown(e);
        }

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox textBox1;
        private Button button1;
        private Button button2;
        private Label label2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseForm));
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(28, 31);
            this.label1.Name = "label1";
            this.label1.RightToLeft = RightToLeft.No;
            this.label1.Size = new Size(179, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "ライセンス認証されていません。\r\nライセンスキーを入力してください。";
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(31, 98);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(334, 19);
            this.textBox1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.Cancel;
            this.button1.Location = new Point(205, 133);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "認証(&S)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(286, 133);
            this.button2.Name = "button2";
            this.button2.Size = new Size(79, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "認証解除(&C)";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // label2
            // 
            this.label2.Location = new Point(29, 66);
            this.label2.Name = "label2";
            this.label2.RightToLeft = RightToLeft.No;
            this.label2.Size = new Size(351, 29);
            this.label2.TabIndex = 4;
            this.label2.Text = "認証時とは異なるパソコンで起動しているか設定ファイルを変更されている為、未認証扱いとしました。再度ライセンスキーを入力してください。";
            this.label2.Visible = false;
            // 
            // LicenseForm
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.button2;
            this.ClientSize = new Size(398, 170);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "LicenseForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ライセンス認証";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
