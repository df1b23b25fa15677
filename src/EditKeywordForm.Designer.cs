namespace AutoText
{
    partial class EditKeywordForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.tbKeyword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPhrase = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lnkMacroHelp = new System.Windows.Forms.LinkLabel();
            this.rbPlainText = new System.Windows.Forms.RadioButton();
            this.rbRichText = new System.Windows.Forms.RadioButton();
            this.richPhrase = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Keyword:";
            // 
            // tbKeyword
            // 
            this.tbKeyword.Location = new System.Drawing.Point(96, 31);
            this.tbKeyword.Name = "tbKeyword";
            this.tbKeyword.Size = new System.Drawing.Size(331, 20);
            this.tbKeyword.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Phrase to type:";
            // 
            // tbPhrase
            // 
            this.tbPhrase.Location = new System.Drawing.Point(96, 90);
            this.tbPhrase.Multiline = true;
            this.tbPhrase.Name = "tbPhrase";
            this.tbPhrase.Size = new System.Drawing.Size(331, 93);
            this.tbPhrase.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(271, 202);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(352, 202);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lnkMacroHelp
            // 
            this.lnkMacroHelp.AutoSize = true;
            this.lnkMacroHelp.Location = new System.Drawing.Point(12, 170);
            this.lnkMacroHelp.Name = "lnkMacroHelp";
            this.lnkMacroHelp.Size = new System.Drawing.Size(73, 13);
            this.lnkMacroHelp.TabIndex = 7;
            this.lnkMacroHelp.TabStop = true;
            this.lnkMacroHelp.Text = "macros help...";
            this.lnkMacroHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMacroHelp_LinkClicked);
            // 
            // rbPlainText
            // 
            this.rbPlainText.AutoSize = true;
            this.rbPlainText.Location = new System.Drawing.Point(96, 67);
            this.rbPlainText.Name = "rbPlainText";
            this.rbPlainText.Size = new System.Drawing.Size(68, 17);
            this.rbPlainText.TabIndex = 8;
            this.rbPlainText.TabStop = true;
            this.rbPlainText.Text = "Plain text";
            this.rbPlainText.UseVisualStyleBackColor = true;
            this.rbPlainText.CheckedChanged += new System.EventHandler(this.rbPlainText_CheckedChanged);
            // 
            // rbRichText
            // 
            this.rbRichText.AutoSize = true;
            this.rbRichText.Location = new System.Drawing.Point(171, 67);
            this.rbRichText.Name = "rbRichText";
            this.rbRichText.Size = new System.Drawing.Size(200, 17);
            this.rbRichText.TabIndex = 9;
            this.rbRichText.TabStop = true;
            this.rbRichText.Text = "Formatted text (use Ctrl+B, Ctrl+I etc.)";
            this.rbRichText.UseVisualStyleBackColor = true;
            // 
            // richPhrase
            // 
            this.richPhrase.Location = new System.Drawing.Point(96, 90);
            this.richPhrase.Name = "richPhrase";
            this.richPhrase.Size = new System.Drawing.Size(331, 93);
            this.richPhrase.TabIndex = 10;
            this.richPhrase.Text = "";
            this.richPhrase.Visible = false;
            this.richPhrase.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richPhrase_KeyDown);
            // 
            // EditKeywordForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(439, 237);
            this.Controls.Add(this.rbRichText);
            this.Controls.Add(this.rbPlainText);
            this.Controls.Add(this.lnkMacroHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbPhrase);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbKeyword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.richPhrase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditKeywordForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Keyword";
            this.Load += new System.EventHandler(this.EditKeywordForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbKeyword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbPhrase;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.LinkLabel lnkMacroHelp;
        private System.Windows.Forms.RadioButton rbPlainText;
        private System.Windows.Forms.RadioButton rbRichText;
        private System.Windows.Forms.RichTextBox richPhrase;
    }
}
