namespace Dokumenty_zbiorcze
{
    partial class WyborPoziomuCen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPoziomCen;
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbPoziomCen = new System.Windows.Forms.ComboBox();
            this.bnOK = new System.Windows.Forms.Button();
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
            this.label1.Text = "Wybrano dokumenty o różnych poziomach cen.\r\nWedług którego poziomu cen wygenerow" +
                "ać dokument zbiorczy?";
            // 
            // cbPoziomCen
            // 
            this.cbPoziomCen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPoziomCen.Location = new System.Drawing.Point(12, 45);
            this.cbPoziomCen.Name = "cbPoziomCen";
            this.cbPoziomCen.Size = new System.Drawing.Size(370, 21);
            this.cbPoziomCen.TabIndex = 1;
            // 
            // bnOK
            // 
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.Location = new System.Drawing.Point(204, 78);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(86, 23);
            this.bnOK.TabIndex = 2;
            this.bnOK.Text = "OK";
            this.bnOK.UseVisualStyleBackColor = true;
            // 
            // bnAnuluj
            // 
            this.bnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnAnuluj.Location = new System.Drawing.Point(296, 78);
            this.bnAnuluj.Name = "bnAnuluj";
            this.bnAnuluj.Size = new System.Drawing.Size(86, 23);
            this.bnAnuluj.TabIndex = 3;
            this.bnAnuluj.Text = "Anuluj";
            this.bnAnuluj.UseVisualStyleBackColor = true;
            // 
            // WyborPoziomuCen
            // 
            this.AcceptButton = this.bnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnAnuluj;
            this.ClientSize = new System.Drawing.Size(391, 113);
            this.Controls.Add(this.bnAnuluj);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.cbPoziomCen);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WyborPoziomuCen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wybor poziomu cen";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
