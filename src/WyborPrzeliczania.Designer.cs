namespace Dokumenty_zbiorcze
{
    partial class WyborPrzeliczania
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bnCenaNetto;
        private System.Windows.Forms.Button bnCenaBrutto;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WyborPrzeliczania));
            this.label1 = new System.Windows.Forms.Label();
            this.bnCenaNetto = new System.Windows.Forms.Button();
            this.bnCenaBrutto = new System.Windows.Forms.Button();
            this.bnAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(326, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wybrano dokumenty przeliczane zarówno wg cen netto jaki i brutto.\r\nWedług której " +
                "ceny wygenerować dokument zbiorczy?";
            // 
            // bnCenaNetto
            // 
            this.bnCenaNetto.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnCenaNetto.Image = ((System.Drawing.Image)(resources.GetObject("bnCenaNetto.Image")));
            this.bnCenaNetto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bnCenaNetto.Location = new System.Drawing.Point(12, 57);
            this.bnCenaNetto.Name = "bnCenaNetto";
            this.bnCenaNetto.Size = new System.Drawing.Size(136, 23);
            this.bnCenaNetto.TabIndex = 1;
            this.bnCenaNetto.Text = "  Wg ceny NETTO";
            this.bnCenaNetto.UseVisualStyleBackColor = true;
            // 
            // bnCenaBrutto
            // 
            this.bnCenaBrutto.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.bnCenaBrutto.Image = ((System.Drawing.Image)(resources.GetObject("bnCenaBrutto.Image")));
            this.bnCenaBrutto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bnCenaBrutto.Location = new System.Drawing.Point(154, 57);
            this.bnCenaBrutto.Name = "bnCenaBrutto";
            this.bnCenaBrutto.Size = new System.Drawing.Size(136, 23);
            this.bnCenaBrutto.TabIndex = 2;
            this.bnCenaBrutto.Text = "    Wg ceny BRUTTO";
            this.bnCenaBrutto.UseVisualStyleBackColor = true;
            // 
            // bnAnuluj
            // 
            this.bnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnAnuluj.Image = ((System.Drawing.Image)(resources.GetObject("bnAnuluj.Image")));
            this.bnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bnAnuluj.Location = new System.Drawing.Point(296, 57);
            this.bnAnuluj.Name = "bnAnuluj";
            this.bnAnuluj.Size = new System.Drawing.Size(86, 23);
            this.bnAnuluj.TabIndex = 3;
            this.bnAnuluj.Text = "Anuluj";
            this.bnAnuluj.UseVisualStyleBackColor = true;
            // 
            // WyborPrzeliczania
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 94);
            this.Controls.Add(this.bnAnuluj);
            this.Controls.Add(this.bnCenaBrutto);
            this.Controls.Add(this.bnCenaNetto);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WyborPrzeliczania";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wybor przeliczania";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
