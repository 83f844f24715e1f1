namespace PowerGrid
{
    partial class BurnResourcesPopup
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
            this.btnBurnResources = new System.Windows.Forms.Button();
            this.btnViewPayout = new System.Windows.Forms.Button();
            this.availCoal = new System.Windows.Forms.GroupBox();
            this.availOil = new System.Windows.Forms.GroupBox();
            this.availTrash = new System.Windows.Forms.GroupBox();
            this.availUranium = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.plant_1 = new System.Windows.Forms.PictureBox();
            this.plant_2 = new System.Windows.Forms.PictureBox();
            this.plant_3 = new System.Windows.Forms.PictureBox();
            this.plant_4 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.plantBox_1 = new System.Windows.Forms.GroupBox();
            this.plantBox_2 = new System.Windows.Forms.GroupBox();
            this.plantBox_3 = new System.Windows.Forms.GroupBox();
            this.plantBox_4 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.plant_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_4)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBurnResources
            // 
            this.btnBurnResources.Location = new System.Drawing.Point(535, 546);
            this.btnBurnResources.Name = "btnBurnResources";
            this.btnBurnResources.Size = new System.Drawing.Size(108, 31);
            this.btnBurnResources.TabIndex = 0;
            this.btnBurnResources.Text = "Burn Resources";
            this.btnBurnResources.UseVisualStyleBackColor = true;
            this.btnBurnResources.Click += new System.EventHandler(this.btnBurnResources_Click);
            // 
            // btnViewPayout
            // 
            this.btnViewPayout.Location = new System.Drawing.Point(535, 597);
            this.btnViewPayout.Name = "btnViewPayout";
            this.btnViewPayout.Size = new System.Drawing.Size(108, 29);
            this.btnViewPayout.TabIndex = 1;
            this.btnViewPayout.Text = "View Payout";
            this.btnViewPayout.UseVisualStyleBackColor = true;
            this.btnViewPayout.Click += new System.EventHandler(this.btnViewPayout_Click);
            // 
            // availCoal
            // 
            this.availCoal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.availCoal.ForeColor = System.Drawing.Color.SaddleBrown;
            this.availCoal.Location = new System.Drawing.Point(445, 43);
            this.availCoal.Name = "availCoal";
            this.availCoal.Size = new System.Drawing.Size(200, 100);
            this.availCoal.TabIndex = 2;
            this.availCoal.TabStop = false;
            this.availCoal.Text = "Coal";
            // 
            // availOil
            // 
            this.availOil.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.availOil.ForeColor = System.Drawing.SystemColors.ControlText;
            this.availOil.Location = new System.Drawing.Point(445, 163);
            this.availOil.Name = "availOil";
            this.availOil.Size = new System.Drawing.Size(200, 100);
            this.availOil.TabIndex = 3;
            this.availOil.TabStop = false;
            this.availOil.Text = "Oil";
            // 
            // availTrash
            // 
            this.availTrash.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.availTrash.ForeColor = System.Drawing.Color.Yellow;
            this.availTrash.Location = new System.Drawing.Point(445, 283);
            this.availTrash.Name = "availTrash";
            this.availTrash.Size = new System.Drawing.Size(200, 100);
            this.availTrash.TabIndex = 4;
            this.availTrash.TabStop = false;
            this.availTrash.Text = "Trash";
            // 
            // availUranium
            // 
            this.availUranium.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.availUranium.ForeColor = System.Drawing.Color.Red;
            this.availUranium.Location = new System.Drawing.Point(445, 403);
            this.availUranium.Name = "availUranium";
            this.availUranium.Size = new System.Drawing.Size(200, 100);
            this.availUranium.TabIndex = 3;
            this.availUranium.TabStop = false;
            this.availUranium.Text = "Uranium";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(445, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(153, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Available Resources";
            // 
            // plant_1
            // 
            this.plant_1.Location = new System.Drawing.Point(17, 43);
            this.plant_1.Name = "plant_1";
            this.plant_1.Size = new System.Drawing.Size(125, 125);
            this.plant_1.TabIndex = 6;
            this.plant_1.TabStop = false;
            // 
            // plant_2
            // 
            this.plant_2.Location = new System.Drawing.Point(16, 191);
            this.plant_2.Name = "plant_2";
            this.plant_2.Size = new System.Drawing.Size(125, 125);
            this.plant_2.TabIndex = 7;
            this.plant_2.TabStop = false;
            // 
            // plant_3
            // 
            this.plant_3.Location = new System.Drawing.Point(17, 339);
            this.plant_3.Name = "plant_3";
            this.plant_3.Size = new System.Drawing.Size(125, 125);
            this.plant_3.TabIndex = 8;
            this.plant_3.TabStop = false;
            // 
            // plant_4
            // 
            this.plant_4.Location = new System.Drawing.Point(17, 487);
            this.plant_4.Name = "plant_4";
            this.plant_4.Size = new System.Drawing.Size(125, 125);
            this.plant_4.TabIndex = 9;
            this.plant_4.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(13, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "Purchased Plants";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(179, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(153, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "Allocated Resources";
            // 
            // plantBox_1
            // 
            this.plantBox_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.plantBox_1.ForeColor = System.Drawing.Color.Red;
            this.plantBox_1.Location = new System.Drawing.Point(182, 43);
            this.plantBox_1.Name = "plantBox_1";
            this.plantBox_1.Size = new System.Drawing.Size(150, 70);
            this.plantBox_1.TabIndex = 12;
            this.plantBox_1.TabStop = false;
            this.plantBox_1.Text = "Plant 1";
            // 
            // plantBox_2
            // 
            this.plantBox_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.plantBox_2.ForeColor = System.Drawing.Color.Red;
            this.plantBox_2.Location = new System.Drawing.Point(182, 187);
            this.plantBox_2.Name = "plantBox_2";
            this.plantBox_2.Size = new System.Drawing.Size(150, 70);
            this.plantBox_2.TabIndex = 13;
            this.plantBox_2.TabStop = false;
            this.plantBox_2.Text = "Plant 2";
            // 
            // plantBox_3
            // 
            this.plantBox_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.plantBox_3.ForeColor = System.Drawing.Color.Red;
            this.plantBox_3.Location = new System.Drawing.Point(182, 334);
            this.plantBox_3.Name = "plantBox_3";
            this.plantBox_3.Size = new System.Drawing.Size(150, 70);
            this.plantBox_3.TabIndex = 13;
            this.plantBox_3.TabStop = false;
            this.plantBox_3.Text = "Plant 3";
            // 
            // plantBox_4
            // 
            this.plantBox_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.plantBox_4.ForeColor = System.Drawing.Color.Red;
            this.plantBox_4.Location = new System.Drawing.Point(182, 488);
            this.plantBox_4.Name = "plantBox_4";
            this.plantBox_4.Size = new System.Drawing.Size(150, 70);
            this.plantBox_4.TabIndex = 13;
            this.plantBox_4.TabStop = false;
            this.plantBox_4.Text = "Plant 4";
            // 
            // BurnResourcesPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 642);
            this.ControlBox = false;
            this.Controls.Add(this.plantBox_4);
            this.Controls.Add(this.plantBox_3);
            this.Controls.Add(this.plantBox_2);
            this.Controls.Add(this.plantBox_1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.plant_4);
            this.Controls.Add(this.plant_3);
            this.Controls.Add(this.plant_2);
            this.Controls.Add(this.plant_1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.availUranium);
            this.Controls.Add(this.availTrash);
            this.Controls.Add(this.availOil);
            this.Controls.Add(this.availCoal);
            this.Controls.Add(this.btnViewPayout);
            this.Controls.Add(this.btnBurnResources);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BurnResourcesPopup";
            this.Text = "Burn Resources";
            this.Load += new System.EventHandler(this.BurnResourcesPopup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.plant_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnBurnResources;
        private System.Windows.Forms.Button btnViewPayout;
        private System.Windows.Forms.GroupBox availCoal;
        private System.Windows.Forms.GroupBox availOil;
        private System.Windows.Forms.GroupBox availTrash;
        private System.Windows.Forms.GroupBox availUranium;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox plant_1;
        private System.Windows.Forms.PictureBox plant_2;
        private System.Windows.Forms.PictureBox plant_3;
        private System.Windows.Forms.PictureBox plant_4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox plantBox_1;
        private System.Windows.Forms.GroupBox plantBox_2;
        private System.Windows.Forms.GroupBox plantBox_3;
        private System.Windows.Forms.GroupBox plantBox_4;
    }
}
