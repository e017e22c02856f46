namespace Dokumenty_zbiorcze
{
    partial class OknoGlowne
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip msMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiKonfiguracja;
        private System.Windows.Forms.ToolStripMenuItem tsmiUstawieniaPolaczenia;
        private System.Windows.Forms.ToolStripMenuItem tsmiZapiszUstawienia;
        private System.Windows.Forms.Panel pnFiltry;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbMagazyn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbKategoria;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbOkres;
        private System.Windows.Forms.DateTimePicker dtpOd;
        private System.Windows.Forms.DateTimePicker dtpDo;
        private System.Windows.Forms.Button bnOdswiez;
        private System.Windows.Forms.TabControl tcDokumenty;
        private System.Windows.Forms.TabPage tpZK;
        private System.Windows.Forms.DataGridView dgvZK;
        private System.Windows.Forms.TabPage tpZD;
        private System.Windows.Forms.DataGridView dgvZD;
        private System.Windows.Forms.TabPage tpPA;
        private System.Windows.Forms.DataGridView dgvPA;
        private System.Windows.Forms.Panel pnGeneruj;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbTypDokumentu;
        private System.Windows.Forms.Button bnGeneruj;
        private Dokumenty_zbiorcze.DataSet dataSet;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.msMenu = new System.Windows.Forms.MenuStrip();
            this.tsmiKonfiguracja = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUstawieniaPolaczenia = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZapiszUstawienia = new System.Windows.Forms.ToolStripMenuItem();
            this.pnFiltry = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbMagazyn = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbKategoria = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbOkres = new System.Windows.Forms.ComboBox();
            this.dtpOd = new System.Windows.Forms.DateTimePicker();
            this.dtpDo = new System.Windows.Forms.DateTimePicker();
            this.bnOdswiez = new System.Windows.Forms.Button();
            this.tcDokumenty = new System.Windows.Forms.TabControl();
            this.tpZK = new System.Windows.Forms.TabPage();
            this.dgvZK = new System.Windows.Forms.DataGridView();
            this.tpZD = new System.Windows.Forms.TabPage();
            this.dgvZD = new System.Windows.Forms.DataGridView();
            this.tpPA = new System.Windows.Forms.TabPage();
            this.dgvPA = new System.Windows.Forms.DataGridView();
            this.pnGeneruj = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cbTypDokumentu = new System.Windows.Forms.ComboBox();
            this.bnGeneruj = new System.Windows.Forms.Button();
            this.dataSet = new Dokumenty_zbiorcze.DataSet();
            this.msMenu.SuspendLayout();
            this.pnFiltry.SuspendLayout();
            this.tcDokumenty.SuspendLayout();
            this.tpZK.SuspendLayout();
            this.tpZD.SuspendLayout();
            this.tpPA.SuspendLayout();
            this.pnGeneruj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // msMenu
            // 
            this.msMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiKonfiguracja});
            this.msMenu.Location = new System.Drawing.Point(0, 0);
            this.msMenu.Name = "msMenu";
            this.msMenu.Size = new System.Drawing.Size(920, 24);
            this.msMenu.TabIndex = 0;
            this.msMenu.Text = "msMenu";
            // 
            // tsmiKonfiguracja
            // 
            this.tsmiKonfiguracja.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUstawieniaPolaczenia,
            this.tsmiZapiszUstawienia});
            this.tsmiKonfiguracja.Name = "tsmiKonfiguracja";
            this.tsmiKonfiguracja.Size = new System.Drawing.Size(92, 20);
            this.tsmiKonfiguracja.Text = "Konfiguracja";
            // 
            // tsmiUstawieniaPolaczenia
            // 
            this.tsmiUstawieniaPolaczenia.Name = "tsmiUstawieniaPolaczenia";
            this.tsmiUstawieniaPolaczenia.Size = new System.Drawing.Size(230, 22);
            this.tsmiUstawieniaPolaczenia.Text = "Ustawienia połączenia";
            this.tsmiUstawieniaPolaczenia.Click += new System.EventHandler(this.tsmiUstawieniaPolaczenia_Click);
            // 
            // tsmiZapiszUstawienia
            // 
            this.tsmiZapiszUstawienia.Name = "tsmiZapiszUstawienia";
            this.tsmiZapiszUstawienia.Size = new System.Drawing.Size(230, 22);
            this.tsmiZapiszUstawienia.Text = "Zapisz ustawienia domyślne";
            this.tsmiZapiszUstawienia.Click += new System.EventHandler(this.tsmiZapiszUstawienia_Click);
            // 
            // pnFiltry
            // 
            this.pnFiltry.Controls.Add(this.bnOdswiez);
            this.pnFiltry.Controls.Add(this.dtpDo);
            this.pnFiltry.Controls.Add(this.dtpOd);
            this.pnFiltry.Controls.Add(this.cbOkres);
            this.pnFiltry.Controls.Add(this.label3);
            this.pnFiltry.Controls.Add(this.cbKategoria);
            this.pnFiltry.Controls.Add(this.label2);
            this.pnFiltry.Controls.Add(this.cbMagazyn);
            this.pnFiltry.Controls.Add(this.label1);
            this.pnFiltry.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnFiltry.Location = new System.Drawing.Point(0, 24);
            this.pnFiltry.Name = "pnFiltry";
            this.pnFiltry.Size = new System.Drawing.Size(920, 36);
            this.pnFiltry.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Magazyn:";
            // 
            // cbMagazyn
            // 
            this.cbMagazyn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMagazyn.Location = new System.Drawing.Point(66, 8);
            this.cbMagazyn.Name = "cbMagazyn";
            this.cbMagazyn.Size = new System.Drawing.Size(150, 21);
            this.cbMagazyn.TabIndex = 3;
            this.cbMagazyn.SelectedIndexChanged += new System.EventHandler(this.Filtr_Changed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(224, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Kategoria:";
            // 
            // cbKategoria
            // 
            this.cbKategoria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKategoria.Location = new System.Drawing.Point(284, 8);
            this.cbKategoria.Name = "cbKategoria";
            this.cbKategoria.Size = new System.Drawing.Size(130, 21);
            this.cbKategoria.TabIndex = 5;
            this.cbKategoria.SelectedIndexChanged += new System.EventHandler(this.Filtr_Changed);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(422, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Okres:";
            // 
            // cbOkres
            // 
            this.cbOkres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOkres.Location = new System.Drawing.Point(464, 8);
            this.cbOkres.Name = "cbOkres";
            this.cbOkres.Size = new System.Drawing.Size(130, 21);
            this.cbOkres.TabIndex = 7;
            this.cbOkres.SelectedIndexChanged += new System.EventHandler(this.Filtr_Changed);
            // 
            // dtpOd
            // 
            this.dtpOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpOd.Location = new System.Drawing.Point(602, 8);
            this.dtpOd.Name = "dtpOd";
            this.dtpOd.Size = new System.Drawing.Size(95, 20);
            this.dtpOd.TabIndex = 8;
            this.dtpOd.ValueChanged += new System.EventHandler(this.Filtr_Changed);
            // 
            // dtpDo
            // 
            this.dtpDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDo.Location = new System.Drawing.Point(703, 8);
            this.dtpDo.Name = "dtpDo";
            this.dtpDo.Size = new System.Drawing.Size(95, 20);
            this.dtpDo.TabIndex = 9;
            this.dtpDo.ValueChanged += new System.EventHandler(this.Filtr_Changed);
            // 
            // bnOdswiez
            // 
            this.bnOdswiez.Location = new System.Drawing.Point(806, 7);
            this.bnOdswiez.Name = "bnOdswiez";
            this.bnOdswiez.Size = new System.Drawing.Size(100, 23);
            this.bnOdswiez.TabIndex = 10;
            this.bnOdswiez.Text = "Odśwież";
            this.bnOdswiez.UseVisualStyleBackColor = true;
            this.bnOdswiez.Click += new System.EventHandler(this.Filtr_Changed);
            // 
            // tcDokumenty
            // 
            this.tcDokumenty.Controls.Add(this.tpZK);
            this.tcDokumenty.Controls.Add(this.tpZD);
            this.tcDokumenty.Controls.Add(this.tpPA);
            this.tcDokumenty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcDokumenty.Location = new System.Drawing.Point(0, 60);
            this.tcDokumenty.Name = "tcDokumenty";
            this.tcDokumenty.SelectedIndex = 0;
            this.tcDokumenty.Size = new System.Drawing.Size(920, 400);
            this.tcDokumenty.TabIndex = 11;
            this.tcDokumenty.SelectedIndexChanged += new System.EventHandler(this.tcDokumenty_SelectedIndexChanged);
            // 
            // tpZK
            // 
            this.tpZK.Controls.Add(this.dgvZK);
            this.tpZK.Location = new System.Drawing.Point(4, 22);
            this.tpZK.Name = "tpZK";
            this.tpZK.Size = new System.Drawing.Size(912, 374);
            this.tpZK.TabIndex = 12;
            this.tpZK.Text = "Zamówienia od klientów (ZK)";
            this.tpZK.UseVisualStyleBackColor = true;
            // 
            // dgvZK
            // 
            this.dgvZK.AllowUserToAddRows = false;
            this.dgvZK.AllowUserToDeleteRows = false;
            this.dgvZK.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvZK.DataMember = "ZK";
            this.dgvZK.DataSource = this.dataSet;
            this.dgvZK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvZK.Location = new System.Drawing.Point(0, 0);
            this.dgvZK.Name = "dgvZK";
            this.dgvZK.ReadOnly = true;
            this.dgvZK.RowHeadersVisible = false;
            this.dgvZK.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvZK.Size = new System.Drawing.Size(912, 374);
            this.dgvZK.TabIndex = 13;
            // 
            // tpZD
            // 
            this.tpZD.Controls.Add(this.dgvZD);
            this.tpZD.Location = new System.Drawing.Point(4, 22);
            this.tpZD.Name = "tpZD";
            this.tpZD.Size = new System.Drawing.Size(912, 374);
            this.tpZD.TabIndex = 14;
            this.tpZD.Text = "Zamówienia do dostawców (ZD)";
            this.tpZD.UseVisualStyleBackColor = true;
            // 
            // dgvZD
            // 
            this.dgvZD.AllowUserToAddRows = false;
            this.dgvZD.AllowUserToDeleteRows = false;
            this.dgvZD.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvZD.DataMember = "ZD";
            this.dgvZD.DataSource = this.dataSet;
            this.dgvZD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvZD.Location = new System.Drawing.Point(0, 0);
            this.dgvZD.Name = "dgvZD";
            this.dgvZD.ReadOnly = true;
            this.dgvZD.RowHeadersVisible = false;
            this.dgvZD.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvZD.Size = new System.Drawing.Size(912, 374);
            this.dgvZD.TabIndex = 15;
            // 
            // tpPA
            // 
            this.tpPA.Controls.Add(this.dgvPA);
            this.tpPA.Location = new System.Drawing.Point(4, 22);
            this.tpPA.Name = "tpPA";
            this.tpPA.Size = new System.Drawing.Size(912, 374);
            this.tpPA.TabIndex = 16;
            this.tpPA.Text = "Paragony (PA)";
            this.tpPA.UseVisualStyleBackColor = true;
            // 
            // dgvPA
            // 
            this.dgvPA.AllowUserToAddRows = false;
            this.dgvPA.AllowUserToDeleteRows = false;
            this.dgvPA.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPA.DataMember = "PA";
            this.dgvPA.DataSource = this.dataSet;
            this.dgvPA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPA.Location = new System.Drawing.Point(0, 0);
            this.dgvPA.Name = "dgvPA";
            this.dgvPA.ReadOnly = true;
            this.dgvPA.RowHeadersVisible = false;
            this.dgvPA.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPA.Size = new System.Drawing.Size(912, 374);
            this.dgvPA.TabIndex = 17;
            // 
            // pnGeneruj
            // 
            this.pnGeneruj.Controls.Add(this.bnGeneruj);
            this.pnGeneruj.Controls.Add(this.cbTypDokumentu);
            this.pnGeneruj.Controls.Add(this.label4);
            this.pnGeneruj.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnGeneruj.Location = new System.Drawing.Point(0, 460);
            this.pnGeneruj.Name = "pnGeneruj";
            this.pnGeneruj.Size = new System.Drawing.Size(920, 36);
            this.pnGeneruj.TabIndex = 18;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Typ dokumentu:";
            // 
            // cbTypDokumentu
            // 
            this.cbTypDokumentu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypDokumentu.Location = new System.Drawing.Point(96, 8);
            this.cbTypDokumentu.Name = "cbTypDokumentu";
            this.cbTypDokumentu.Size = new System.Drawing.Size(220, 21);
            this.cbTypDokumentu.TabIndex = 20;
            this.cbTypDokumentu.SelectedIndexChanged += new System.EventHandler(this.cbTypDokumentu_SelectedIndexChanged);
            // 
            // bnGeneruj
            // 
            this.bnGeneruj.Location = new System.Drawing.Point(324, 7);
            this.bnGeneruj.Name = "bnGeneruj";
            this.bnGeneruj.Size = new System.Drawing.Size(200, 23);
            this.bnGeneruj.TabIndex = 21;
            this.bnGeneruj.Text = "Generuj dokument zbiorczy";
            this.bnGeneruj.UseVisualStyleBackColor = true;
            this.bnGeneruj.Click += new System.EventHandler(this.bnGeneruj_Click);
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "DataSet";
            // 
            // OknoGlowne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 496);
            this.Controls.Add(this.tcDokumenty);
            this.Controls.Add(this.pnGeneruj);
            this.Controls.Add(this.pnFiltry);
            this.Controls.Add(this.msMenu);
            this.MainMenuStrip = this.msMenu;
            this.Name = "OknoGlowne";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dokumenty zbiorcze";
            ((System.ComponentModel.ISupportInitialize)(this.dgvZK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            this.msMenu.ResumeLayout(false);
            this.msMenu.PerformLayout();
            this.pnFiltry.ResumeLayout(false);
            this.pnFiltry.PerformLayout();
            this.tcDokumenty.ResumeLayout(false);
            this.tpZK.ResumeLayout(false);
            this.tpZD.ResumeLayout(false);
            this.tpPA.ResumeLayout(false);
            this.pnGeneruj.ResumeLayout(false);
            this.pnGeneruj.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
