namespace PowerGrid
{
    partial class PurchasedPlantsAndResourcePopup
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.coalCount = new System.Windows.Forms.TextBox();
            this.oilCount = new System.Windows.Forms.TextBox();
            this.uraniumCount = new System.Windows.Forms.TextBox();
            this.garbageCount = new System.Windows.Forms.TextBox();
            this.buttonBurn = new System.Windows.Forms.Button();
            this.btnViewPayout = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 308);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Coal:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 340);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Oil:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(151, 308);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Garbage:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(153, 340);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Uranium:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // coalCount
            // 
            this.coalCount.Location = new System.Drawing.Point(49, 301);
            this.coalCount.Name = "coalCount";
            this.coalCount.ReadOnly = true;
            this.coalCount.Size = new System.Drawing.Size(46, 20);
            this.coalCount.TabIndex = 4;
            // 
            // oilCount
            // 
            this.oilCount.Location = new System.Drawing.Point(49, 333);
            this.oilCount.Name = "oilCount";
            this.oilCount.ReadOnly = true;
            this.oilCount.Size = new System.Drawing.Size(46, 20);
            this.oilCount.TabIndex = 5;
            // 
            // uraniumCount
            // 
            this.uraniumCount.Location = new System.Drawing.Point(208, 337);
            this.uraniumCount.Name = "uraniumCount";
            this.uraniumCount.ReadOnly = true;
            this.uraniumCount.Size = new System.Drawing.Size(46, 20);
            this.uraniumCount.TabIndex = 6;
            // 
            // garbageCount
            // 
            this.garbageCount.Location = new System.Drawing.Point(208, 301);
            this.garbageCount.Name = "garbageCount";
            this.garbageCount.ReadOnly = true;
            this.garbageCount.Size = new System.Drawing.Size(46, 20);
            this.garbageCount.TabIndex = 7;
            // 
            // buttonBurn
            // 
            this.buttonBurn.Location = new System.Drawing.Point(291, 301);
            this.buttonBurn.Name = "buttonBurn";
            this.buttonBurn.Size = new System.Drawing.Size(94, 23);
            this.buttonBurn.TabIndex = 8;
            this.buttonBurn.Text = "&Burn Resources";
            this.buttonBurn.UseVisualStyleBackColor = true;
            this.buttonBurn.Click += new System.EventHandler(this.buttonBurn_Click);
            // 
            // btnViewPayout
            // 
            this.btnViewPayout.Location = new System.Drawing.Point(291, 337);
            this.btnViewPayout.Name = "btnViewPayout";
            this.btnViewPayout.Size = new System.Drawing.Size(94, 23);
            this.btnViewPayout.TabIndex = 9;
            this.btnViewPayout.Text = "&View Payout";
            this.btnViewPayout.UseVisualStyleBackColor = true;
            this.btnViewPayout.Click += new System.EventHandler(this.btnViewPayout_Click);
            // 
            // PurchasedPlantsAndResourcePopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 369);
            this.ControlBox = false;
            this.Controls.Add(this.btnViewPayout);
            this.Controls.Add(this.buttonBurn);
            this.Controls.Add(this.garbageCount);
            this.Controls.Add(this.uraniumCount);
            this.Controls.Add(this.oilCount);
            this.Controls.Add(this.coalCount);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "PurchasedPlantsAndResourcePopup";
            this.Text = "Burn Resources";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
