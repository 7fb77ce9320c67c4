namespace CustomerManager
{
    partial class mainForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.新規データ作成ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.開くToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.名前をつけて保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.終了ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.インポートToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.エクスポートToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.一覧印刷ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.タックッシール印刷ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.年代別対応回数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.郵便番号別対応回数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.対応時期別対応回数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.対応回数別KToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton5 = new System.Windows.Forms.ToolStripDropDownButton();
            this.表示列設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.テーブルステータス対応者設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.お知らせ設定ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.環境設定ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton6 = new System.Windows.Forms.ToolStripDropDownButton();
            this.ライセンス認証ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.機能紹介ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.最新情報確認ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.バージョンToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.面2列5段ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.面2列6段ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.新規追加NToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.編集EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.削除DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.すべての行選択AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.検索実行FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.表示リセットRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.kokyakuTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.furiganaTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.telTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.sutatusComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.sexComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.postnumberTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.birthdayMonthTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.mailTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.memoTextBox = new System.Windows.Forms.TextBox();
            this.taiounitijilabel = new System.Windows.Forms.Label();
            this.taiouminDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.taioumaxDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.taiousubjectlabel = new System.Windows.Forms.Label();
            this.taiousubjectTextBox = new System.Windows.Forms.TextBox();
            this.taiousyalabel = new System.Windows.Forms.Label();
            this.taiousyaComboBox = new System.Windows.Forms.ComboBox();
            this.taiounumberlabel = new System.Windows.Forms.Label();
            this.taiounumberTextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.kanrenTextBox = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.kaisuuminTextBox = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.kaisuumaxTextBox = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.detailsearchCheckBox = new System.Windows.Forms.CheckBox();
            this.taiounaiyoulabel = new System.Windows.Forms.Label();
            this.taiounaiyouTextBox = new System.Windows.Forms.TextBox();
            this.searchButton1 = new System.Windows.Forms.Button();
            this.searchClearButton1 = new System.Windows.Forms.Button();
            this.newButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.dataGridView1 = new CustomerManager.DataGridViewEx();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripDropDownButton2,
            this.toolStripDropDownButton3,
            this.toolStripDropDownButton4,
            this.toolStripDropDownButton5,
            this.toolStripDropDownButton6,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1006, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新規データ作成ToolStripMenuItem1,
            this.開くToolStripMenuItem1,
            this.保存ToolStripMenuItem1,
            this.名前をつけて保存ToolStripMenuItem,
            this.toolStripSeparator1,
            this.終了ToolStripMenuItem1});
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Text = "ファイル(&F)";
            // 
            // 新規データ作成ToolStripMenuItem1
            // 
            this.新規データ作成ToolStripMenuItem1.Name = "新規データ作成ToolStripMenuItem1";
            this.新規データ作成ToolStripMenuItem1.Text = "新規データ作成(&N)...";
            this.新規データ作成ToolStripMenuItem1.Click += new System.EventHandler(this.新規データ作成ToolStripMenuItem1_Click);
            // 
            // 開くToolStripMenuItem1
            // 
            this.開くToolStripMenuItem1.Name = "開くToolStripMenuItem1";
            this.開くToolStripMenuItem1.Text = "開く(&O)...";
            this.開くToolStripMenuItem1.Click += new System.EventHandler(this.開くToolStripMenuItem1_Click);
            // 
            // 保存ToolStripMenuItem1
            // 
            this.保存ToolStripMenuItem1.Name = "保存ToolStripMenuItem1";
            this.保存ToolStripMenuItem1.Text = "保存(&S)";
            this.保存ToolStripMenuItem1.Click += new System.EventHandler(this.保存ToolStripMenuItem1_Click);
            // 
            // 名前をつけて保存ToolStripMenuItem
            // 
            this.名前をつけて保存ToolStripMenuItem.Name = "名前をつけて保存ToolStripMenuItem";
            this.名前をつけて保存ToolStripMenuItem.Text = "名前をつけて保存(&A)...";
            this.名前をつけて保存ToolStripMenuItem.Click += new System.EventHandler(this.名前をつけて保存ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // 終了ToolStripMenuItem1
            // 
            this.終了ToolStripMenuItem1.Name = "終了ToolStripMenuItem1";
            this.終了ToolStripMenuItem1.Text = "終了(&X)";
            this.終了ToolStripMenuItem1.Click += new System.EventHandler(this.終了ToolStripMenuItem1_Click);
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.インポートToolStripMenuItem,
            this.エクスポートToolStripMenuItem});
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Text = "インポート・エクスポート(&I)";
            // 
            // インポートToolStripMenuItem
            // 
            this.インポートToolStripMenuItem.Name = "インポートToolStripMenuItem";
            this.インポートToolStripMenuItem.Text = "インポート(&I)...";
            this.インポートToolStripMenuItem.Click += new System.EventHandler(this.インポートToolStripMenuItem_Click);
            // 
            // エクスポートToolStripMenuItem
            // 
            this.エクスポートToolStripMenuItem.Name = "エクスポートToolStripMenuItem";
            this.エクスポートToolStripMenuItem.Text = "エクスポート(&E)...";
            this.エクスポートToolStripMenuItem.Click += new System.EventHandler(this.エクスポートToolStripMenuItem_Click);
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.一覧印刷ToolStripMenuItem1,
            this.タックッシール印刷ToolStripMenuItem});
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.Text = "印刷(&P)";
            // 
            // 一覧印刷ToolStripMenuItem1
            // 
            this.一覧印刷ToolStripMenuItem1.Name = "一覧印刷ToolStripMenuItem1";
            this.一覧印刷ToolStripMenuItem1.Text = "一覧印刷(&L)...";
            this.一覧印刷ToolStripMenuItem1.Click += new System.EventHandler(this.一覧印刷ToolStripMenuItem1_Click);
            // 
            // タックッシール印刷ToolStripMenuItem
            // 
            this.タックッシール印刷ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.面2列5段ToolStripMenuItem1,
            this.面2列6段ToolStripMenuItem1});
            this.タックッシール印刷ToolStripMenuItem.Name = "タックッシール印刷ToolStripMenuItem";
            this.タックッシール印刷ToolStripMenuItem.Text = "タックシール印刷(&T)";
            // 
            // toolStripDropDownButton4
            // 
            this.toolStripDropDownButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.年代別対応回数ToolStripMenuItem,
            this.郵便番号別対応回数ToolStripMenuItem,
            this.対応時期別対応回数ToolStripMenuItem,
            this.対応回数別KToolStripMenuItem});
            this.toolStripDropDownButton4.Name = "toolStripDropDownButton4";
            this.toolStripDropDownButton4.Text = "集計(&T)";
            // 
            // 年代別対応回数ToolStripMenuItem
            // 
            this.年代別対応回数ToolStripMenuItem.Name = "年代別対応回数ToolStripMenuItem";
            this.年代別対応回数ToolStripMenuItem.Text = "年代別(&O)...";
            this.年代別対応回数ToolStripMenuItem.Click += new System.EventHandler(this.年代別対応回数ToolStripMenuItem_Click);
            // 
            // 郵便番号別対応回数ToolStripMenuItem
            // 
            this.郵便番号別対応回数ToolStripMenuItem.Name = "郵便番号別対応回数ToolStripMenuItem";
            this.郵便番号別対応回数ToolStripMenuItem.Text = "郵便番号別(&P)...";
            this.郵便番号別対応回数ToolStripMenuItem.Click += new System.EventHandler(this.郵便番号別対応回数ToolStripMenuItem_Click);
            // 
            // 対応時期別対応回数ToolStripMenuItem
            // 
            this.対応時期別対応回数ToolStripMenuItem.Name = "対応時期別対応回数ToolStripMenuItem";
            this.対応時期別対応回数ToolStripMenuItem.Text = "対応時期別(&D)...";
            this.対応時期別対応回数ToolStripMenuItem.Click += new System.EventHandler(this.対応時期別対応回数ToolStripMenuItem_Click);
            // 
            // 対応回数別KToolStripMenuItem
            // 
            this.対応回数別KToolStripMenuItem.Name = "対応回数別KToolStripMenuItem";
            this.対応回数別KToolStripMenuItem.Text = "対応回数別(&K)...";
            this.対応回数別KToolStripMenuItem.Click += new System.EventHandler(this.対応回数別KToolStripMenuItem_Click);
            // 
            // toolStripDropDownButton5
            // 
            this.toolStripDropDownButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.表示列設定ToolStripMenuItem,
            this.テーブルステータス対応者設定ToolStripMenuItem,
            this.お知らせ設定ToolStripMenuItem1,
            this.環境設定ToolStripMenuItem1});
            this.toolStripDropDownButton5.Name = "toolStripDropDownButton5";
            this.toolStripDropDownButton5.Text = "設定(&S)";
            // 
            // 表示列設定ToolStripMenuItem
            // 
            this.表示列設定ToolStripMenuItem.Name = "表示列設定ToolStripMenuItem";
            this.表示列設定ToolStripMenuItem.Text = "表示列設定(&C)...";
            this.表示列設定ToolStripMenuItem.Click += new System.EventHandler(this.表示列設定ToolStripMenuItem_Click);
            // 
            // テーブルステータス対応者設定ToolStripMenuItem
            // 
            this.テーブルステータス対応者設定ToolStripMenuItem.Name = "テーブルステータス対応者設定ToolStripMenuItem";
            this.テーブルステータス対応者設定ToolStripMenuItem.Text = "テーブル ステータス・対応者設定(&T)...";
            this.テーブルステータス対応者設定ToolStripMenuItem.Click += new System.EventHandler(this.テーブルステータス対応者設定ToolStripMenuItem_Click);
            // 
            // お知らせ設定ToolStripMenuItem1
            // 
            this.お知らせ設定ToolStripMenuItem1.Name = "お知らせ設定ToolStripMenuItem1";
            this.お知らせ設定ToolStripMenuItem1.Text = "お知らせ設定(&U)...";
            this.お知らせ設定ToolStripMenuItem1.Click += new System.EventHandler(this.お知らせ設定ToolStripMenuItem1_Click);
            // 
            // 環境設定ToolStripMenuItem1
            // 
            this.環境設定ToolStripMenuItem1.Name = "環境設定ToolStripMenuItem1";
            this.環境設定ToolStripMenuItem1.Text = "環境設定(&E)...";
            this.環境設定ToolStripMenuItem1.Click += new System.EventHandler(this.環境設定ToolStripMenuItem1_Click);
            // 
            // toolStripDropDownButton6
            // 
            this.toolStripDropDownButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ライセンス認証ToolStripMenuItem1,
            this.機能紹介ToolStripMenuItem1,
            this.最新情報確認ToolStripMenuItem,
            this.toolStripSeparator2,
            this.バージョンToolStripMenuItem1});
            this.toolStripDropDownButton6.Name = "toolStripDropDownButton6";
            this.toolStripDropDownButton6.Text = "ヘルプ(&H)";
            // 
            // ライセンス認証ToolStripMenuItem1
            // 
            this.ライセンス認証ToolStripMenuItem1.Name = "ライセンス認証ToolStripMenuItem1";
            this.ライセンス認証ToolStripMenuItem1.Text = "ライセンス認証(&L)...";
            this.ライセンス認証ToolStripMenuItem1.Click += new System.EventHandler(this.ライセンス認証ToolStripMenuItem1_Click);
            // 
            // 機能紹介ToolStripMenuItem1
            // 
            this.機能紹介ToolStripMenuItem1.Name = "機能紹介ToolStripMenuItem1";
            this.機能紹介ToolStripMenuItem1.Text = "機能紹介(&F)";
            this.機能紹介ToolStripMenuItem1.Click += new System.EventHandler(this.機能紹介ToolStripMenuItem1_Click);
            // 
            // 最新情報確認ToolStripMenuItem
            // 
            this.最新情報確認ToolStripMenuItem.Name = "最新情報確認ToolStripMenuItem";
            this.最新情報確認ToolStripMenuItem.Text = "最新情報確認(&N)";
            this.最新情報確認ToolStripMenuItem.Click += new System.EventHandler(this.最新情報確認ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // バージョンToolStripMenuItem1
            // 
            this.バージョンToolStripMenuItem1.Name = "バージョンToolStripMenuItem1";
            this.バージョンToolStripMenuItem1.Text = "バージョン(&V)";
            this.バージョンToolStripMenuItem1.Click += new System.EventHandler(this.バージョンToolStripMenuItem1_Click);
            // 
            // 面2列5段ToolStripMenuItem1
            // 
            this.面2列5段ToolStripMenuItem1.Name = "面2列5段ToolStripMenuItem1";
            this.面2列5段ToolStripMenuItem1.Text = "10面(2列5段)(&5)...";
            this.面2列5段ToolStripMenuItem1.Click += new System.EventHandler(this.面2列5段ToolStripMenuItem1_Click);
            // 
            // 面2列6段ToolStripMenuItem1
            // 
            this.面2列6段ToolStripMenuItem1.Name = "面2列6段ToolStripMenuItem1";
            this.面2列6段ToolStripMenuItem1.Text = "12面(2列6段)(&6)...";
            this.面2列6段ToolStripMenuItem1.Click += new System.EventHandler(this.面2列6段ToolStripMenuItem1_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "お知らせ無し(&U)...";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.保存SToolStripMenuItem,
            this.toolStripMenuItem1,
            this.新規追加NToolStripMenuItem,
            this.編集EToolStripMenuItem,
            this.削除DToolStripMenuItem,
            this.すべての行選択AToolStripMenuItem,
            this.toolStripMenuItem2,
            this.検索実行FToolStripMenuItem,
            this.表示リセットRToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // 保存SToolStripMenuItem
            // 
            this.保存SToolStripMenuItem.Name = "保存SToolStripMenuItem";
            this.保存SToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.保存SToolStripMenuItem.Text = "保存(&S)";
            this.保存SToolStripMenuItem.Click += new System.EventHandler(this.保存SToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // 新規追加NToolStripMenuItem
            // 
            this.新規追加NToolStripMenuItem.Name = "新規追加NToolStripMenuItem";
            this.新規追加NToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.新規追加NToolStripMenuItem.Text = "新規追加(&N)...";
            this.新規追加NToolStripMenuItem.Click += new System.EventHandler(this.新規追加NToolStripMenuItem_Click);
            // 
            // 編集EToolStripMenuItem
            // 
            this.編集EToolStripMenuItem.Name = "編集EToolStripMenuItem";
            this.編集EToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.編集EToolStripMenuItem.Text = "編集(&E)...";
            this.編集EToolStripMenuItem.Click += new System.EventHandler(this.編集EToolStripMenuItem_Click);
            // 
            // 削除DToolStripMenuItem
            // 
            this.削除DToolStripMenuItem.Name = "削除DToolStripMenuItem";
            this.削除DToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.削除DToolStripMenuItem.Text = "削除(&D)...";
            this.削除DToolStripMenuItem.Click += new System.EventHandler(this.削除DToolStripMenuItem_Click);
            // 
            // すべての行選択AToolStripMenuItem
            // 
            this.すべての行選択AToolStripMenuItem.Name = "すべての行選択AToolStripMenuItem";
            this.すべての行選択AToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.すべての行選択AToolStripMenuItem.Text = "すべての行選択(&A)";
            this.すべての行選択AToolStripMenuItem.Click += new System.EventHandler(this.すべての行選択AToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // 検索実行FToolStripMenuItem
            // 
            this.検索実行FToolStripMenuItem.Name = "検索実行FToolStripMenuItem";
            this.検索実行FToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.検索実行FToolStripMenuItem.Text = "検索実行(&F)";
            this.検索実行FToolStripMenuItem.Click += new System.EventHandler(this.検索実行FToolStripMenuItem_Click);
            // 
            // 表示リセットRToolStripMenuItem
            // 
            this.表示リセットRToolStripMenuItem.Name = "表示リセットRToolStripMenuItem";
            this.表示リセットRToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.表示リセットRToolStripMenuItem.Text = "表示リセット(&R)";
            this.表示リセットRToolStripMenuItem.Click += new System.EventHandler(this.表示リセットRToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "件数：";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Text = "0";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.treeView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(100, 600);
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("すべて", new System.Windows.Forms.TreeNode[] {
                new System.Windows.Forms.TreeNode("あ行", new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("あ"), new System.Windows.Forms.TreeNode("い"), new System.Windows.Forms.TreeNode("う"), new System.Windows.Forms.TreeNode("え"), new System.Windows.Forms.TreeNode("お")}),
                new System.Windows.Forms.TreeNode("か行", new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("か"), new System.Windows.Forms.TreeNode("き"), new System.Windows.Forms.TreeNode("く"), new System.Windows.Forms.TreeNode("け"), new System.Windows.Forms.TreeNode("こ")}),
                new System.Windows.Forms.TreeNode("さ行", new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("さ"), new System.Windows.Forms.TreeNode("し"), new System.Windows.Forms.TreeNode("す"), new System.Windows.Forms.TreeNode("せ"), new System.Windows.Forms.TreeNode("そ")}),
                new System.Windows.Forms.TreeNode("た行", new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("た"), new System.Windows.Forms.TreeNode("ち"), new System.Windows.Forms.TreeNode("つ"), new System.Windows.Forms.TreeNode("て"), new System.Windows.Forms.TreeNode("と")}),
                new System.Windows.Forms.TreeNode("な行", new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("な"), new System.Windows.Forms.TreeNode("に"), new System.Windows.Forms.TreeNode("ぬ"), new System.Windows.Forms.TreeNode("ね"), new System.Windows.Forms.TreeNode("の")}),
                new System.Windows.Forms.TreeNode("は行", new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("は"), new System.Windows.Forms.TreeNode("ひ"), new System.Windows.Forms.TreeNode("ふ"), new System.Windows.Forms.TreeNode("へ"), new System.Windows.Forms.TreeNode("ほ")}),
                new System.Windows.Forms.TreeNode("ま行", new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("ま"), new System.Windows.Forms.TreeNode("み"), new System.Windows.Forms.TreeNode("む"), new System.Windows.Forms.TreeNode("め"), new System.Windows.Forms.TreeNode("も")}),
                new System.Windows.Forms.TreeNode("や行", new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("や"), new System.Windows.Forms.TreeNode("ゆ"), new System.Windows.Forms.TreeNode("よ")}),
                new System.Windows.Forms.TreeNode("ら行", new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("ら"), new System.Windows.Forms.TreeNode("り"), new System.Windows.Forms.TreeNode("る"), new System.Windows.Forms.TreeNode("れ"), new System.Windows.Forms.TreeNode("ろ")}),
                new System.Windows.Forms.TreeNode("わ行", new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("わ"), new System.Windows.Forms.TreeNode("を"), new System.Windows.Forms.TreeNode("ん")})})});
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.newButton);
            this.panel3.Controls.Add(this.editButton);
            this.panel3.Controls.Add(this.deleteButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(876, 128);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.kokyakuTextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.nameTextBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.furiganaTextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.telTextBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.sutatusComboBox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.sexComboBox);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.postnumberTextBox);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.addressTextBox);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.birthdayMonthTextBox);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.mailTextBox);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.memoTextBox);
            this.groupBox1.Controls.Add(this.taiounitijilabel);
            this.groupBox1.Controls.Add(this.taiouminDateTimePicker);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.taioumaxDateTimePicker);
            this.groupBox1.Controls.Add(this.taiousubjectlabel);
            this.groupBox1.Controls.Add(this.taiousubjectTextBox);
            this.groupBox1.Controls.Add(this.taiousyalabel);
            this.groupBox1.Controls.Add(this.taiousyaComboBox);
            this.groupBox1.Controls.Add(this.taiounumberlabel);
            this.groupBox1.Controls.Add(this.taiounumberTextBox);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.kanrenTextBox);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.kaisuuminTextBox);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.kaisuumaxTextBox);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.detailsearchCheckBox);
            this.groupBox1.Controls.Add(this.taiounaiyoulabel);
            this.groupBox1.Controls.Add(this.taiounaiyouTextBox);
            this.groupBox1.Controls.Add(this.searchButton1);
            this.groupBox1.Controls.Add(this.searchClearButton1);
            this.groupBox1.Location = new System.Drawing.Point(4, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(812, 122);
            this.groupBox1.Text = "検索条件";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 20);
            this.label1.Name = "label1";
            this.label1.Text = "顧客番号";
            // 
            // kokyakuTextBox
            // 
            this.kokyakuTextBox.Location = new System.Drawing.Point(58, 16);
            this.kokyakuTextBox.MaxLength = 30;
            this.kokyakuTextBox.Name = "kokyakuTextBox";
            this.kokyakuTextBox.Size = new System.Drawing.Size(60, 19);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(126, 20);
            this.label2.Name = "label2";
            this.label2.Text = "名前";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(154, 16);
            this.nameTextBox.MaxLength = 30;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(70, 19);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(232, 20);
            this.label3.Name = "label3";
            this.label3.Text = "ふりがな";
            // 
            // furiganaTextBox
            // 
            this.furiganaTextBox.Location = new System.Drawing.Point(284, 16);
            this.furiganaTextBox.MaxLength = 30;
            this.furiganaTextBox.Name = "furiganaTextBox";
            this.furiganaTextBox.Size = new System.Drawing.Size(70, 19);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(362, 20);
            this.label4.Name = "label4";
            this.label4.Text = "電話番号";
            // 
            // telTextBox
            // 
            this.telTextBox.Location = new System.Drawing.Point(414, 16);
            this.telTextBox.MaxLength = 15;
            this.telTextBox.Name = "telTextBox";
            this.telTextBox.Size = new System.Drawing.Size(80, 19);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(502, 20);
            this.label5.Name = "label5";
            this.label5.Text = "ステータス";
            // 
            // sutatusComboBox
            // 
            this.sutatusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sutatusComboBox.Location = new System.Drawing.Point(566, 16);
            this.sutatusComboBox.Name = "sutatusComboBox";
            this.sutatusComboBox.Size = new System.Drawing.Size(76, 20);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(650, 20);
            this.label6.Name = "label6";
            this.label6.Text = "性別";
            // 
            // sexComboBox
            // 
            this.sexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sexComboBox.Items.AddRange(new object[] {"", "男", "女"});
            this.sexComboBox.Location = new System.Drawing.Point(678, 16);
            this.sexComboBox.Name = "sexComboBox";
            this.sexComboBox.Size = new System.Drawing.Size(44, 20);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 46);
            this.label7.Name = "label7";
            this.label7.Text = "郵便番号";
            // 
            // postnumberTextBox
            // 
            this.postnumberTextBox.Location = new System.Drawing.Point(58, 42);
            this.postnumberTextBox.MaxLength = 7;
            this.postnumberTextBox.Name = "postnumberTextBox";
            this.postnumberTextBox.Size = new System.Drawing.Size(60, 19);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(126, 46);
            this.label8.Name = "label8";
            this.label8.Text = "住所";
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(154, 42);
            this.addressTextBox.MaxLength = 150;
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new System.Drawing.Size(200, 19);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(362, 46);
            this.label10.Name = "label10";
            this.label10.Text = "誕生月";
            // 
            // birthdayMonthTextBox
            // 
            this.birthdayMonthTextBox.Location = new System.Drawing.Point(402, 42);
            this.birthdayMonthTextBox.MaxLength = 2;
            this.birthdayMonthTextBox.Name = "birthdayMonthTextBox";
            this.birthdayMonthTextBox.Size = new System.Drawing.Size(24, 19);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(434, 46);
            this.label11.Name = "label11";
            this.label11.Text = "メール";
            // 
            // mailTextBox
            // 
            this.mailTextBox.Location = new System.Drawing.Point(474, 42);
            this.mailTextBox.MaxLength = 50;
            this.mailTextBox.Name = "mailTextBox";
            this.mailTextBox.Size = new System.Drawing.Size(96, 19);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(578, 46);
            this.label12.Name = "label12";
            this.label12.Text = "メモ";
            // 
            // memoTextBox
            // 
            this.memoTextBox.Location = new System.Drawing.Point(606, 42);
            this.memoTextBox.MaxLength = 150;
            this.memoTextBox.Name = "memoTextBox";
            this.memoTextBox.Size = new System.Drawing.Size(104, 19);
            // 
            // taiounitijilabel
            // 
            this.taiounitijilabel.AutoSize = true;
            this.taiounitijilabel.Location = new System.Drawing.Point(6, 72);
            this.taiounitijilabel.Name = "taiounitijilabel";
            this.taiounitijilabel.Text = "最新対応日";
            // 
            // taiouminDateTimePicker
            // 
            this.taiouminDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.taiouminDateTimePicker.Location = new System.Drawing.Point(70, 68);
            this.taiouminDateTimePicker.Name = "taiouminDateTimePicker";
            this.taiouminDateTimePicker.Size = new System.Drawing.Size(96, 19);
            this.taiouminDateTimePicker.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(170, 72);
            this.label15.Name = "label15";
            this.label15.Text = "～";
            // 
            // taioumaxDateTimePicker
            // 
            this.taioumaxDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.taioumaxDateTimePicker.Location = new System.Drawing.Point(186, 68);
            this.taioumaxDateTimePicker.Name = "taioumaxDateTimePicker";
            this.taioumaxDateTimePicker.Size = new System.Drawing.Size(96, 19);
            // 
            // taiousubjectlabel
            // 
            this.taiousubjectlabel.AutoSize = true;
            this.taiousubjectlabel.Location = new System.Drawing.Point(286, 72);
            this.taiousubjectlabel.Name = "taiousubjectlabel";
            this.taiousubjectlabel.Text = "直近の対応件名";
            // 
            // taiousubjectTextBox
            // 
            this.taiousubjectTextBox.Location = new System.Drawing.Point(374, 68);
            this.taiousubjectTextBox.Name = "taiousubjectTextBox";
            this.taiousubjectTextBox.Size = new System.Drawing.Size(80, 19);
            // 
            // taiousyalabel
            // 
            this.taiousyalabel.AutoSize = true;
            this.taiousyalabel.Location = new System.Drawing.Point(462, 72);
            this.taiousyalabel.Name = "taiousyalabel";
            this.taiousyalabel.Text = "直近の対応者";
            // 
            // taiousyaComboBox
            // 
            this.taiousyaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.taiousyaComboBox.Location = new System.Drawing.Point(538, 68);
            this.taiousyaComboBox.Name = "taiousyaComboBox";
            this.taiousyaComboBox.Size = new System.Drawing.Size(80, 20);
            // 
            // taiounumberlabel
            // 
            this.taiounumberlabel.AutoSize = true;
            this.taiounumberlabel.Location = new System.Drawing.Point(626, 72);
            this.taiounumberlabel.Name = "taiounumberlabel";
            this.taiounumberlabel.Text = "直近の対応番号";
            // 
            // taiounumberTextBox
            // 
            this.taiounumberTextBox.Location = new System.Drawing.Point(714, 68);
            this.taiounumberTextBox.Name = "taiounumberTextBox";
            this.taiounumberTextBox.Size = new System.Drawing.Size(40, 19);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 98);
            this.label13.Name = "label13";
            this.label13.Text = "関連資料";
            // 
            // kanrenTextBox
            // 
            this.kanrenTextBox.Location = new System.Drawing.Point(58, 94);
            this.kanrenTextBox.Name = "kanrenTextBox";
            this.kanrenTextBox.Size = new System.Drawing.Size(90, 19);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(156, 98);
            this.label20.Name = "label20";
            this.label20.Text = "対応回数";
            // 
            // kaisuuminTextBox
            // 
            this.kaisuuminTextBox.Location = new System.Drawing.Point(208, 94);
            this.kaisuuminTextBox.MaxLength = 7;
            this.kaisuuminTextBox.Name = "kaisuuminTextBox";
            this.kaisuuminTextBox.Size = new System.Drawing.Size(36, 19);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(252, 98);
            this.label21.Name = "label21";
            this.label21.Text = "～";
            // 
            // kaisuumaxTextBox
            // 
            this.kaisuumaxTextBox.Location = new System.Drawing.Point(268, 94);
            this.kaisuumaxTextBox.MaxLength = 7;
            this.kaisuumaxTextBox.Name = "kaisuumaxTextBox";
            this.kaisuumaxTextBox.Size = new System.Drawing.Size(36, 19);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(312, 98);
            this.label22.Name = "label22";
            this.label22.Text = "回";
            // 
            // detailsearchCheckBox
            // 
            this.detailsearchCheckBox.AutoSize = true;
            this.detailsearchCheckBox.Location = new System.Drawing.Point(330, 96);
            this.detailsearchCheckBox.Name = "detailsearchCheckBox";
            this.detailsearchCheckBox.Text = "詳細検索条件を入力してから検索する";
            this.detailsearchCheckBox.UseVisualStyleBackColor = true;
            this.detailsearchCheckBox.CheckedChanged += new System.EventHandler(this.detailsearchCheckBox_CheckedChanged);
            // 
            // taiounaiyoulabel
            // 
            this.taiounaiyoulabel.AutoSize = true;
            this.taiounaiyoulabel.Location = new System.Drawing.Point(548, 98);
            this.taiounaiyoulabel.Name = "taiounaiyoulabel";
            this.taiounaiyoulabel.Text = "対応内容";
            this.taiounaiyoulabel.Visible = false;
            // 
            // taiounaiyouTextBox
            // 
            this.taiounaiyouTextBox.Location = new System.Drawing.Point(604, 94);
            this.taiounaiyouTextBox.Name = "taiounaiyouTextBox";
            this.taiounaiyouTextBox.Size = new System.Drawing.Size(110, 19);
            this.taiounaiyouTextBox.Visible = false;
            // 
            // searchButton1
            // 
            this.searchButton1.Location = new System.Drawing.Point(730, 14);
            this.searchButton1.Name = "searchButton1";
            this.searchButton1.Size = new System.Drawing.Size(75, 23);
            this.searchButton1.Text = "検索(&F)";
            this.searchButton1.UseVisualStyleBackColor = true;
            this.searchButton1.Click += new System.EventHandler(this.searchButton1_Click);
            // 
            // searchClearButton1
            // 
            this.searchClearButton1.Location = new System.Drawing.Point(730, 40);
            this.searchClearButton1.Name = "searchClearButton1";
            this.searchClearButton1.Size = new System.Drawing.Size(75, 23);
            this.searchClearButton1.Text = "クリア(&R)";
            this.searchClearButton1.UseVisualStyleBackColor = true;
            this.searchClearButton1.Click += new System.EventHandler(this.searchClearButton1_Click);
            // 
            // newButton
            // 
            this.newButton.Location = new System.Drawing.Point(820, 12);
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(75, 23);
            this.newButton.Text = "新規(&N)";
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // editButton
            // 
            this.editButton.Location = new System.Drawing.Point(820, 42);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.Text = "編集(&E)";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(820, 72);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.Text = "削除(&D)";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dateTimePicker1);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.listBox1);
            this.panel2.Controls.Add(this.listBox2);
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(18, 19);
            this.dateTimePicker1.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.Visible = false;
            // 
            // listBox1
            // 
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(120, 88);
            this.listBox1.Visible = false;
            // 
            // listBox2
            // 
            this.listBox2.Items.AddRange(new object[] {"", "男", "女"});
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size(60, 40);
            this.listBox2.Visible = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1006, 656);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "mainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "顧客管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
