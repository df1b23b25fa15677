namespace AutoText
{
    partial class MainForm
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
            this.lvKeywords = new System.Windows.Forms.ListView();
            this.colKeyword = new System.Windows.Forms.ColumnHeader();
            this.colPhrase = new System.Windows.Forms.ColumnHeader();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.cbWaitForSeparator = new System.Windows.Forms.CheckBox();
            this.cbDisableSound = new System.Windows.Forms.CheckBox();
            this.lblStats = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lvKeywords
            // 
            this.lvKeywords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colKeyword,
            this.colPhrase});
            this.lvKeywords.FullRowSelect = true;
            this.lvKeywords.HideSelection = false;
            this.lvKeywords.Location = new System.Drawing.Point(12, 12);
            this.lvKeywords.MultiSelect = false;
            this.lvKeywords.Name = "lvKeywords";
            this.lvKeywords.Size = new System.Drawing.Size(460, 250);
            this.lvKeywords.TabIndex = 0;
            this.lvKeywords.UseCompatibleStateImageBehavior = false;
            this.lvKeywords.View = System.Windows.Forms.View.Details;
            this.lvKeywords.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            // 
            // colKeyword
            // 
            this.colKeyword.Text = "Keyword";
            this.colKeyword.Width = 120;
            // 
            // colPhrase
            // 
            this.colPhrase.Text = "Phrase";
            this.colPhrase.Width = 320;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 270);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add...";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(93, 270);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit...";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // cbWaitForSeparator
            // 
            this.cbWaitForSeparator.AutoSize = true;
            this.cbWaitForSeparator.Location = new System.Drawing.Point(12, 305);
            this.cbWaitForSeparator.Name = "cbWaitForSeparator";
            this.cbWaitForSeparator.Size = new System.Drawing.Size(290, 17);
            this.cbWaitForSeparator.TabIndex = 3;
            this.cbWaitForSeparator.Text = "Expand only when a space, Enter or Tab follows the keyword";
            this.cbWaitForSeparator.UseVisualStyleBackColor = true;
            this.cbWaitForSeparator.CheckedChanged += new System.EventHandler(this.cbWaitForSeparator_CheckedChanged);
            // 
            // cbDisableSound
            // 
            this.cbDisableSound.AutoSize = true;
            this.cbDisableSound.Location = new System.Drawing.Point(12, 328);
            this.cbDisableSound.Name = "cbDisableSound";
            this.cbDisableSound.Size = new System.Drawing.Size(94, 17);
            this.cbDisableSound.TabIndex = 4;
            this.cbDisableSound.Text = "Disable sound";
            this.cbDisableSound.UseVisualStyleBackColor = true;
            this.cbDisableSound.CheckedChanged += new System.EventHandler(this.cbDisableSound_CheckedChanged);
            // 
            // lblStats
            // 
            this.lblStats.AutoSize = true;
            this.lblStats.Location = new System.Drawing.Point(12, 355);
            this.lblStats.Name = "lblStats";
            this.lblStats.Size = new System.Drawing.Size(0, 13);
            this.lblStats.TabIndex = 5;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 380);
            this.Controls.Add(this.lvKeywords);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.cbWaitForSeparator);
            this.Controls.Add(this.cbDisableSound);
            this.Controls.Add(this.lblStats);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "AutoText";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView lvKeywords;
        private System.Windows.Forms.ColumnHeader colKeyword;
        private System.Windows.Forms.ColumnHeader colPhrase;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.CheckBox cbWaitForSeparator;
        private System.Windows.Forms.CheckBox cbDisableSound;
        private System.Windows.Forms.Label lblStats;
    }
}
