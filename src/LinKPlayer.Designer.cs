namespace WindowsFormsApplication1
{
    partial class LinKPlayer
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.ChoseFQsave = new System.Windows.Forms.Button();
            this.LinkFile = new System.Windows.Forms.TextBox();
            this.LinkJsFile = new System.Windows.Forms.TextBox();
            this.richTextBoxInfo = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rTBFile = new System.Windows.Forms.RichTextBox();
            this.ClearList = new System.Windows.Forms.Button();
            this.SortFList = new System.Windows.Forms.Button();
            this.DefaultList = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.Puskk = new System.Windows.Forms.Button();
            this.MList = new System.Windows.Forms.Button();
            this.labelMdir = new System.Windows.Forms.Label();
            this.ChangeMList = new System.Windows.Forms.Button();
            this.GetLoadFile = new System.Windows.Forms.Button();
            this.KNCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ChoseFQsave
            // 
            this.ChoseFQsave.Location = new System.Drawing.Point(461, 11);
            this.ChoseFQsave.Name = "ChoseFQsave";
            this.ChoseFQsave.Size = new System.Drawing.Size(26, 22);
            this.ChoseFQsave.TabIndex = 26;
            this.ChoseFQsave.Text = "...";
            this.ChoseFQsave.UseVisualStyleBackColor = true;
            this.ChoseFQsave.Click += new System.EventHandler(this.ChoseFQsave_Click);
            // 
            // LinkFile
            // 
            this.LinkFile.Location = new System.Drawing.Point(67, 12);
            this.LinkFile.Name = "LinkFile";
            this.LinkFile.Size = new System.Drawing.Size(327, 20);
            this.LinkFile.TabIndex = 25;
            this.LinkFile.TextChanged += new System.EventHandler(this.LinkFile_TextChanged);
            // 
            // LinkJsFile
            // 
            this.LinkJsFile.Location = new System.Drawing.Point(11, 40);
            this.LinkJsFile.Name = "LinkJsFile";
            this.LinkJsFile.Size = new System.Drawing.Size(383, 20);
            this.LinkJsFile.TabIndex = 23;
            // 
            // richTextBoxInfo
            // 
            this.richTextBoxInfo.Location = new System.Drawing.Point(11, 66);
            this.richTextBoxInfo.Name = "richTextBoxInfo";
            this.richTextBoxInfo.Size = new System.Drawing.Size(264, 315);
            this.richTextBoxInfo.TabIndex = 27;
            this.richTextBoxInfo.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 28;
            this.label1.Text = "Link.htm - ";
            // 
            // rTBFile
            // 
            this.rTBFile.Location = new System.Drawing.Point(281, 67);
            this.rTBFile.Name = "rTBFile";
            this.rTBFile.Size = new System.Drawing.Size(1016, 315);
            this.rTBFile.TabIndex = 29;
            this.rTBFile.Text = "";
            // 
            // ClearList
            // 
            this.ClearList.Location = new System.Drawing.Point(1242, 37);
            this.ClearList.Name = "ClearList";
            this.ClearList.Size = new System.Drawing.Size(55, 23);
            this.ClearList.TabIndex = 30;
            this.ClearList.Text = "ClearList";
            this.ClearList.UseVisualStyleBackColor = true;
            this.ClearList.Click += new System.EventHandler(this.ClearList_Click);
            // 
            // SortFList
            // 
            this.SortFList.Location = new System.Drawing.Point(1236, 8);
            this.SortFList.Name = "SortFList";
            this.SortFList.Size = new System.Drawing.Size(61, 23);
            this.SortFList.TabIndex = 31;
            this.SortFList.Text = "SortFList";
            this.SortFList.UseVisualStyleBackColor = true;
            this.SortFList.Click += new System.EventHandler(this.SortList_Click);
            // 
            // DefaultList
            // 
            this.DefaultList.Location = new System.Drawing.Point(400, 11);
            this.DefaultList.Name = "DefaultList";
            this.DefaultList.Size = new System.Drawing.Size(55, 22);
            this.DefaultList.TabIndex = 32;
            this.DefaultList.Text = "DefList";
            this.DefaultList.UseVisualStyleBackColor = true;
            this.DefaultList.Click += new System.EventHandler(this.DefaultList_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(435, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 34;
            // 
            // Puskk
            // 
            this.Puskk.Location = new System.Drawing.Point(400, 38);
            this.Puskk.Name = "Puskk";
            this.Puskk.Size = new System.Drawing.Size(87, 23);
            this.Puskk.TabIndex = 35;
            this.Puskk.Text = "Пуск";
            this.Puskk.UseVisualStyleBackColor = true;
            this.Puskk.Click += new System.EventHandler(this.Puskk_Click);
            // 
            // MList
            // 
            this.MList.Location = new System.Drawing.Point(597, 15);
            this.MList.Name = "MList";
            this.MList.Size = new System.Drawing.Size(55, 23);
            this.MList.TabIndex = 36;
            this.MList.Text = "MList";
            this.MList.UseVisualStyleBackColor = true;
            this.MList.Click += new System.EventHandler(this.MList_Click);
            // 
            // labelMdir
            // 
            this.labelMdir.AutoSize = true;
            this.labelMdir.Location = new System.Drawing.Point(625, 44);
            this.labelMdir.Name = "labelMdir";
            this.labelMdir.Size = new System.Drawing.Size(0, 13);
            this.labelMdir.TabIndex = 37;
            // 
            // ChangeMList
            // 
            this.ChangeMList.Location = new System.Drawing.Point(658, 16);
            this.ChangeMList.Name = "ChangeMList";
            this.ChangeMList.Size = new System.Drawing.Size(26, 22);
            this.ChangeMList.TabIndex = 38;
            this.ChangeMList.Text = "...";
            this.ChangeMList.UseVisualStyleBackColor = true;
            this.ChangeMList.Click += new System.EventHandler(this.ChangeMList_Click);
            // 
            // GetLoadFile
            // 
            this.GetLoadFile.Location = new System.Drawing.Point(1151, 8);
            this.GetLoadFile.Name = "GetLoadFile";
            this.GetLoadFile.Size = new System.Drawing.Size(79, 22);
            this.GetLoadFile.TabIndex = 39;
            this.GetLoadFile.Text = "GetLoadFile";
            this.GetLoadFile.UseVisualStyleBackColor = true;
            this.GetLoadFile.Click += new System.EventHandler(this.GetLoadFile_Click);
            // 
            // KNCheckBox
            // 
            this.KNCheckBox.AutoSize = true;
            this.KNCheckBox.Location = new System.Drawing.Point(604, 44);
            this.KNCheckBox.Name = "KNCheckBox";
            this.KNCheckBox.Size = new System.Drawing.Size(15, 14);
            this.KNCheckBox.TabIndex = 40;
            this.KNCheckBox.UseVisualStyleBackColor = true;
            // 
            // LinKPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1309, 393);
            this.Controls.Add(this.KNCheckBox);
            this.Controls.Add(this.GetLoadFile);
            this.Controls.Add(this.ChangeMList);
            this.Controls.Add(this.labelMdir);
            this.Controls.Add(this.MList);
            this.Controls.Add(this.Puskk);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DefaultList);
            this.Controls.Add(this.SortFList);
            this.Controls.Add(this.ClearList);
            this.Controls.Add(this.rTBFile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.richTextBoxInfo);
            this.Controls.Add(this.ChoseFQsave);
            this.Controls.Add(this.LinkFile);
            this.Controls.Add(this.LinkJsFile);
            this.Name = "LinKPlayer";
            this.Text = "LinKPlayer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LinKPlayer_FormClosed);
            this.Load += new System.EventHandler(this.LinKPlayer_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.WindowsForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.WindowsForm_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button ChoseFQsave;
        private System.Windows.Forms.TextBox LinkFile;
        private System.Windows.Forms.TextBox LinkJsFile;
        private System.Windows.Forms.RichTextBox richTextBoxInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox rTBFile;
        private System.Windows.Forms.Button ClearList;
        private System.Windows.Forms.Button SortFList;
        private System.Windows.Forms.Button DefaultList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button Puskk;
        private System.Windows.Forms.Button MList;
        private System.Windows.Forms.Label labelMdir;
        private System.Windows.Forms.Button ChangeMList;
        private System.Windows.Forms.Button GetLoadFile;
        private System.Windows.Forms.CheckBox KNCheckBox;
    }
}
