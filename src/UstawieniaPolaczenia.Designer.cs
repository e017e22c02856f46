namespace Dokumenty_zbiorcze
{
    partial class UstawieniaPolaczenia
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbSerwer;
        private System.Windows.Forms.GroupBox gbSfera;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbSerwer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbBaza;
        private System.Windows.Forms.CheckBox cbAutentykacjaWindows;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbUzytkownik;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbHaslo;
        private System.Windows.Forms.Button bnTestuj;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudUzytkownik;
        private System.Windows.Forms.Label lblNazwaUzytkownika;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbHasloSfery;
        private System.Windows.Forms.Button bnOK;
        private System.Windows.Forms.Button bnAnuluj;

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
            this.gbSerwer = new System.Windows.Forms.GroupBox();
            this.gbSfera = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSerwer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbBaza = new System.Windows.Forms.TextBox();
            this.cbAutentykacjaWindows = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbUzytkownik = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbHaslo = new System.Windows.Forms.TextBox();
            this.bnTestuj = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.nudUzytkownik = new System.Windows.Forms.NumericUpDown();
            this.lblNazwaUzytkownika = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbHasloSfery = new System.Windows.Forms.TextBox();
            this.bnOK = new System.Windows.Forms.Button();
            this.bnAnuluj = new System.Windows.Forms.Button();
            this.gbSerwer.SuspendLayout();
            this.gbSfera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUzytkownik)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSerwer
            // 
            this.gbSerwer.Controls.Add(this.bnTestuj);
            this.gbSerwer.Controls.Add(this.tbHaslo);
            this.gbSerwer.Controls.Add(this.label4);
            this.gbSerwer.Controls.Add(this.tbUzytkownik);
            this.gbSerwer.Controls.Add(this.label3);
            this.gbSerwer.Controls.Add(this.cbAutentykacjaWindows);
            this.gbSerwer.Controls.Add(this.tbBaza);
            this.gbSerwer.Controls.Add(this.label2);
            this.gbSerwer.Controls.Add(this.tbSerwer);
            this.gbSerwer.Controls.Add(this.label1);
            this.gbSerwer.Location = new System.Drawing.Point(12, 12);
            this.gbSerwer.Name = "gbSerwer";
            this.gbSerwer.Size = new System.Drawing.Size(320, 180);
            this.gbSerwer.TabIndex = 0;
            this.gbSerwer.TabStop = false;
            this.gbSerwer.Text = "MS SQL Server";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Serwer:";
            // 
            // tbSerwer
            // 
            this.tbSerwer.Location = new System.Drawing.Point(100, 19);
            this.tbSerwer.Name = "tbSerwer";
            this.tbSerwer.Size = new System.Drawing.Size(200, 20);
            this.tbSerwer.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Baza danych:";
            // 
            // tbBaza
            // 
            this.tbBaza.Location = new System.Drawing.Point(100, 45);
            this.tbBaza.Name = "tbBaza";
            this.tbBaza.Size = new System.Drawing.Size(200, 20);
            this.tbBaza.TabIndex = 4;
            // 
            // cbAutentykacjaWindows
            // 
            this.cbAutentykacjaWindows.AutoSize = true;
            this.cbAutentykacjaWindows.Location = new System.Drawing.Point(100, 71);
            this.cbAutentykacjaWindows.Name = "cbAutentykacjaWindows";
            this.cbAutentykacjaWindows.Size = new System.Drawing.Size(150, 17);
            this.cbAutentykacjaWindows.TabIndex = 5;
            this.cbAutentykacjaWindows.Text = "Autentykacja Windows";
            this.cbAutentykacjaWindows.UseVisualStyleBackColor = true;
            this.cbAutentykacjaWindows.CheckedChanged += new System.EventHandler(this.cbAutentykacjaWindows_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Użytkownik:";
            // 
            // tbUzytkownik
            // 
            this.tbUzytkownik.Location = new System.Drawing.Point(100, 94);
            this.tbUzytkownik.Name = "tbUzytkownik";
            this.tbUzytkownik.Size = new System.Drawing.Size(200, 20);
            this.tbUzytkownik.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Hasło:";
            // 
            // tbHaslo
            // 
            this.tbHaslo.Location = new System.Drawing.Point(100, 120);
            this.tbHaslo.PasswordChar = '*';
            this.tbHaslo.Name = "tbHaslo";
            this.tbHaslo.Size = new System.Drawing.Size(200, 20);
            this.tbHaslo.TabIndex = 9;
            // 
            // bnTestuj
            // 
            this.bnTestuj.Location = new System.Drawing.Point(100, 146);
            this.bnTestuj.Name = "bnTestuj";
            this.bnTestuj.Size = new System.Drawing.Size(200, 23);
            this.bnTestuj.TabIndex = 10;
            this.bnTestuj.Text = "Testuj połączenie";
            this.bnTestuj.UseVisualStyleBackColor = true;
            this.bnTestuj.Click += new System.EventHandler(this.bnTestuj_Click);
            // 
            // gbSfera
            // 
            this.gbSfera.Controls.Add(this.tbHasloSfery);
            this.gbSfera.Controls.Add(this.label6);
            this.gbSfera.Controls.Add(this.lblNazwaUzytkownika);
            this.gbSfera.Controls.Add(this.nudUzytkownik);
            this.gbSfera.Controls.Add(this.label5);
            this.gbSfera.Location = new System.Drawing.Point(12, 198);
            this.gbSfera.Name = "gbSfera";
            this.gbSfera.Size = new System.Drawing.Size(320, 76);
            this.gbSfera.TabIndex = 11;
            this.gbSfera.TabStop = false;
            this.gbSfera.Text = "Sfera";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Użytkownik:";
            // 
            // nudUzytkownik
            // 
            this.nudUzytkownik.Location = new System.Drawing.Point(100, 19);
            this.nudUzytkownik.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudUzytkownik.Name = "nudUzytkownik";
            this.nudUzytkownik.Size = new System.Drawing.Size(60, 20);
            this.nudUzytkownik.TabIndex = 13;
            this.nudUzytkownik.ValueChanged += new System.EventHandler(this.nudUzytkownik_ValueChanged);
            // 
            // lblNazwaUzytkownika
            // 
            this.lblNazwaUzytkownika.AutoSize = true;
            this.lblNazwaUzytkownika.Location = new System.Drawing.Point(166, 22);
            this.lblNazwaUzytkownika.Name = "lblNazwaUzytkownika";
            this.lblNazwaUzytkownika.Size = new System.Drawing.Size(0, 13);
            this.lblNazwaUzytkownika.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Hasło:";
            // 
            // tbHasloSfery
            // 
            this.tbHasloSfery.Location = new System.Drawing.Point(100, 45);
            this.tbHasloSfery.PasswordChar = '*';
            this.tbHasloSfery.Name = "tbHasloSfery";
            this.tbHasloSfery.Size = new System.Drawing.Size(200, 20);
            this.tbHasloSfery.TabIndex = 16;
            // 
            // bnOK
            // 
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.Location = new System.Drawing.Point(154, 280);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(86, 23);
            this.bnOK.TabIndex = 17;
            this.bnOK.Text = "OK";
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnAnuluj
            // 
            this.bnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnAnuluj.Location = new System.Drawing.Point(246, 280);
            this.bnAnuluj.Name = "bnAnuluj";
            this.bnAnuluj.Size = new System.Drawing.Size(86, 23);
            this.bnAnuluj.TabIndex = 18;
            this.bnAnuluj.Text = "Anuluj";
            this.bnAnuluj.UseVisualStyleBackColor = true;
            // 
            // UstawieniaPolaczenia
            // 
            this.AcceptButton = this.bnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnAnuluj;
            this.ClientSize = new System.Drawing.Size(344, 315);
            this.Controls.Add(this.bnAnuluj);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.gbSfera);
            this.Controls.Add(this.gbSerwer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UstawieniaPolaczenia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ustawienia połączenia";
            this.gbSerwer.ResumeLayout(false);
            this.gbSerwer.PerformLayout();
            this.gbSfera.ResumeLayout(false);
            this.gbSfera.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUzytkownik)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
