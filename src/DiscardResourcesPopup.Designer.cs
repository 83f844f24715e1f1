namespace PowerGrid
{
    partial class DiscardResourcesPopup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.garbageCount = new System.Windows.Forms.TextBox();
            this.uraniumCount = new System.Windows.Forms.TextBox();
            this.oilCount = new System.Windows.Forms.TextBox();
            this.coalCount = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.garbageDiscardCount = new System.Windows.Forms.TextBox();
            this.uraniumDiscardCount = new System.Windows.Forms.TextBox();
            this.oilDiscardCount = new System.Windows.Forms.TextBox();
            this.coalDiscardCount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.coalButtonPlus = new System.Windows.Forms.Button();
            this.coalButtonMinus = new System.Windows.Forms.Button();
            this.oilButtonMinus = new System.Windows.Forms.Button();
            this.oilButtonPlus = new System.Windows.Forms.Button();
            this.uraniumButtonMinus = new System.Windows.Forms.Button();
            this.uraniumButtonPlus = new System.Windows.Forms.Button();
            this.garbageButtonMinus = new System.Windows.Forms.Button();
            this.garbageButtonPlus = new System.Windows.Forms.Button();
            this.discardButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // garbageCount
            // 
            this.garbageCount.Location = new System.Drawing.Point(171, 50);
            this.garbageCount.Name = "garbageCount";
            this.garbageCount.ReadOnly = true;
            this.garbageCount.Size = new System.Drawing.Size(46, 20);
            this.garbageCount.TabIndex = 15;
            // 
            // uraniumCount
            // 
            this.uraniumCount.Location = new System.Drawing.Point(119, 50);
            this.uraniumCount.Name = "uraniumCount";
            this.uraniumCount.ReadOnly = true;
            this.uraniumCount.Size = new System.Drawing.Size(46, 20);
            this.uraniumCount.TabIndex = 14;
            // 
            // oilCount
            // 
            this.oilCount.Location = new System.Drawing.Point(67, 50);
            this.oilCount.Name = "oilCount";
            this.oilCount.ReadOnly = true;
            this.oilCount.Size = new System.Drawing.Size(46, 20);
            this.oilCount.TabIndex = 13;
            // 
            // coalCount
            // 
            this.coalCount.Location = new System.Drawing.Point(15, 50);
            this.coalCount.Name = "coalCount";
            this.coalCount.ReadOnly = true;
            this.coalCount.Size = new System.Drawing.Size(46, 20);
            this.coalCount.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(116, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Uranium:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(171, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Garbage:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(75, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Oil:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Coal:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // garbageDiscardCount
            // 
            this.garbageDiscardCount.Location = new System.Drawing.Point(174, 51);
            this.garbageDiscardCount.Name = "garbageDiscardCount";
            this.garbageDiscardCount.ReadOnly = true;
            this.garbageDiscardCount.Size = new System.Drawing.Size(46, 20);
            this.garbageDiscardCount.TabIndex = 25;
            this.garbageDiscardCount.Text = "0";
            // 
            // uraniumDiscardCount
            // 
            this.uraniumDiscardCount.Location = new System.Drawing.Point(122, 51);
            this.uraniumDiscardCount.Name = "uraniumDiscardCount";
            this.uraniumDiscardCount.ReadOnly = true;
            this.uraniumDiscardCount.Size = new System.Drawing.Size(46, 20);
            this.uraniumDiscardCount.TabIndex = 24;
            this.uraniumDiscardCount.Text = "0";
            // 
            // oilDiscardCount
            // 
            this.oilDiscardCount.Location = new System.Drawing.Point(70, 51);
            this.oilDiscardCount.Name = "oilDiscardCount";
            this.oilDiscardCount.ReadOnly = true;
            this.oilDiscardCount.Size = new System.Drawing.Size(46, 20);
            this.oilDiscardCount.TabIndex = 23;
            this.oilDiscardCount.Text = "0";
            // 
            // coalDiscardCount
            // 
            this.coalDiscardCount.Location = new System.Drawing.Point(18, 51);
            this.coalDiscardCount.Name = "coalDiscardCount";
            this.coalDiscardCount.ReadOnly = true;
            this.coalDiscardCount.Size = new System.Drawing.Size(46, 20);
            this.coalDiscardCount.TabIndex = 22;
            this.coalDiscardCount.Text = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(119, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 13);
            this.label7.TabIndex = 21;
            this.label7.Text = "Uranium:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(174, 35);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 13);
            this.label8.TabIndex = 20;
            this.label8.Text = "Garbage:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(78, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(22, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Oil:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(24, 35);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 13);
            this.label10.TabIndex = 18;
            this.label10.Text = "Coal:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // coalButtonPlus
            // 
            this.coalButtonPlus.Location = new System.Drawing.Point(28, 76);
            this.coalButtonPlus.Name = "coalButtonPlus";
            this.coalButtonPlus.Size = new System.Drawing.Size(20, 20);
            this.coalButtonPlus.TabIndex = 26;
            this.coalButtonPlus.Text = "+";
            this.coalButtonPlus.UseVisualStyleBackColor = true;
            this.coalButtonPlus.Click += new System.EventHandler(this.coalButtonPlus_Click);
            // 
            // coalButtonMinus
            // 
            this.coalButtonMinus.Location = new System.Drawing.Point(28, 109);
            this.coalButtonMinus.Name = "coalButtonMinus";
            this.coalButtonMinus.Size = new System.Drawing.Size(20, 20);
            this.coalButtonMinus.TabIndex = 27;
            this.coalButtonMinus.Text = "-";
            this.coalButtonMinus.UseVisualStyleBackColor = true;
            this.coalButtonMinus.Click += new System.EventHandler(this.coalButtonMinus_Click);
            // 
            // oilButtonMinus
            // 
            this.oilButtonMinus.Location = new System.Drawing.Point(78, 109);
            this.oilButtonMinus.Name = "oilButtonMinus";
            this.oilButtonMinus.Size = new System.Drawing.Size(20, 20);
            this.oilButtonMinus.TabIndex = 29;
            this.oilButtonMinus.Text = "-";
            this.oilButtonMinus.UseVisualStyleBackColor = true;
            this.oilButtonMinus.Click += new System.EventHandler(this.oilButtonMinus_Click);
            // 
            // oilButtonPlus
            // 
            this.oilButtonPlus.Location = new System.Drawing.Point(78, 76);
            this.oilButtonPlus.Name = "oilButtonPlus";
            this.oilButtonPlus.Size = new System.Drawing.Size(20, 20);
            this.oilButtonPlus.TabIndex = 28;
            this.oilButtonPlus.Text = "+";
            this.oilButtonPlus.UseVisualStyleBackColor = true;
            this.oilButtonPlus.Click += new System.EventHandler(this.oilButtonPlus_Click);
            // 
            // uraniumButtonMinus
            // 
            this.uraniumButtonMinus.Location = new System.Drawing.Point(132, 109);
            this.uraniumButtonMinus.Name = "uraniumButtonMinus";
            this.uraniumButtonMinus.Size = new System.Drawing.Size(20, 20);
            this.uraniumButtonMinus.TabIndex = 31;
            this.uraniumButtonMinus.Text = "-";
            this.uraniumButtonMinus.UseVisualStyleBackColor = true;
            this.uraniumButtonMinus.Click += new System.EventHandler(this.uraniumButtonMinus_Click);
            // 
            // uraniumButtonPlus
            // 
            this.uraniumButtonPlus.Location = new System.Drawing.Point(132, 76);
            this.uraniumButtonPlus.Name = "uraniumButtonPlus";
            this.uraniumButtonPlus.Size = new System.Drawing.Size(20, 20);
            this.uraniumButtonPlus.TabIndex = 30;
            this.uraniumButtonPlus.Text = "+";
            this.uraniumButtonPlus.UseVisualStyleBackColor = true;
            this.uraniumButtonPlus.Click += new System.EventHandler(this.uraniumButtonPlus_Click);
            // 
            // garbageButtonMinus
            // 
            this.garbageButtonMinus.Location = new System.Drawing.Point(184, 109);
            this.garbageButtonMinus.Name = "garbageButtonMinus";
            this.garbageButtonMinus.Size = new System.Drawing.Size(20, 20);
            this.garbageButtonMinus.TabIndex = 33;
            this.garbageButtonMinus.Text = "-";
            this.garbageButtonMinus.UseVisualStyleBackColor = true;
            this.garbageButtonMinus.Click += new System.EventHandler(this.garbageButtonMinus_Click);
            // 
            // garbageButtonPlus
            // 
            this.garbageButtonPlus.Location = new System.Drawing.Point(184, 76);
            this.garbageButtonPlus.Name = "garbageButtonPlus";
            this.garbageButtonPlus.Size = new System.Drawing.Size(20, 20);
            this.garbageButtonPlus.TabIndex = 32;
            this.garbageButtonPlus.Text = "+";
            this.garbageButtonPlus.UseVisualStyleBackColor = true;
            this.garbageButtonPlus.Click += new System.EventHandler(this.garbageButtonPlus_Click);
            // 
            // discardButton
            // 
            this.discardButton.Location = new System.Drawing.Point(81, 90);
            this.discardButton.Name = "discardButton";
            this.discardButton.Size = new System.Drawing.Size(75, 23);
            this.discardButton.TabIndex = 34;
            this.discardButton.Text = "Discard";
            this.discardButton.UseVisualStyleBackColor = true;
            this.discardButton.Click += new System.EventHandler(this.discardButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.discardButton);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.coalDiscardCount);
            this.groupBox1.Controls.Add(this.oilDiscardCount);
            this.groupBox1.Controls.Add(this.uraniumDiscardCount);
            this.groupBox1.Controls.Add(this.garbageDiscardCount);
            this.groupBox1.Location = new System.Drawing.Point(21, 156);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(233, 132);
            this.groupBox1.TabIndex = 35;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Resources to Discard";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.garbageButtonMinus);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.garbageButtonPlus);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.uraniumButtonMinus);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.uraniumButtonPlus);
            this.groupBox2.Controls.Add(this.coalCount);
            this.groupBox2.Controls.Add(this.oilButtonMinus);
            this.groupBox2.Controls.Add(this.oilCount);
            this.groupBox2.Controls.Add(this.oilButtonPlus);
            this.groupBox2.Controls.Add(this.uraniumCount);
            this.groupBox2.Controls.Add(this.coalButtonMinus);
            this.groupBox2.Controls.Add(this.garbageCount);
            this.groupBox2.Controls.Add(this.coalButtonPlus);
            this.groupBox2.Location = new System.Drawing.Point(21, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(233, 138);
            this.groupBox2.TabIndex = 36;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Resources Owned";
            // 
            // DiscardResourcesPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 309);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "DiscardResourcesPopup";
            this.Text = "Discard Excess Resources";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox garbageCount;
        private System.Windows.Forms.TextBox uraniumCount;
        private System.Windows.Forms.TextBox oilCount;
        private System.Windows.Forms.TextBox coalCount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox garbageDiscardCount;
        private System.Windows.Forms.TextBox uraniumDiscardCount;
        private System.Windows.Forms.TextBox oilDiscardCount;
        private System.Windows.Forms.TextBox coalDiscardCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button coalButtonPlus;
        private System.Windows.Forms.Button coalButtonMinus;
        private System.Windows.Forms.Button oilButtonMinus;
        private System.Windows.Forms.Button oilButtonPlus;
        private System.Windows.Forms.Button uraniumButtonMinus;
        private System.Windows.Forms.Button uraniumButtonPlus;
        private System.Windows.Forms.Button garbageButtonMinus;
        private System.Windows.Forms.Button garbageButtonPlus;
        private System.Windows.Forms.Button discardButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
