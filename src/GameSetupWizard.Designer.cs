namespace PowerGrid
{
    public partial class GameSetupWizard : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnNext;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ComboBox cpuHumanBox5;
        private System.Windows.Forms.ComboBox cpuHumanBox4;
        private System.Windows.Forms.ComboBox cpuHumanBox3;
        private System.Windows.Forms.ComboBox cpuHumanBox2;
        private System.Windows.Forms.ComboBox cpuHumanBox1;
        private System.Windows.Forms.CheckBox useComputer5;
        private System.Windows.Forms.TextBox computerTextBox5;
        private System.Windows.Forms.CheckBox useComputer4;
        private System.Windows.Forms.CheckBox useComputer3;
        private System.Windows.Forms.CheckBox useComputer2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox computerTextBox4;
        private System.Windows.Forms.TextBox computerTextBox3;
        private System.Windows.Forms.TextBox computerTextBox2;
        private System.Windows.Forms.TextBox computerTextBox1;
        private System.Windows.Forms.TextBox humanTextBox;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox checkBoxGreen;
        private System.Windows.Forms.CheckBox checkBoxBrown;
        private System.Windows.Forms.CheckBox checkBoxYellow;
        private System.Windows.Forms.CheckBox checkBoxRed;
        private System.Windows.Forms.CheckBox checkBoxTeal;
        private System.Windows.Forms.CheckBox checkBoxPurple;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.RadioButton radioBtnExpansion;
        private System.Windows.Forms.RadioButton radioBtnOriginal;
        private System.Windows.Forms.RadioButton radioBtnOriginalExpansion;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.RadioButton radioBtnFrance800600;
        private System.Windows.Forms.RadioButton radioBtnUSMap800600;
        private System.Windows.Forms.RadioButton radioBtnFrance1024768;
        private System.Windows.Forms.RadioButton radioBtnUS1024768;
        private System.Windows.Forms.RadioButton radioBtnSpain1024768;
        private System.Windows.Forms.RadioButton radioBtnSpain800600;
        private System.Windows.Forms.Label label5;

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnNext = new System.Windows.Forms.Button();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            cpuHumanBox5 = new System.Windows.Forms.ComboBox();
            cpuHumanBox4 = new System.Windows.Forms.ComboBox();
            cpuHumanBox3 = new System.Windows.Forms.ComboBox();
            cpuHumanBox2 = new System.Windows.Forms.ComboBox();
            cpuHumanBox1 = new System.Windows.Forms.ComboBox();
            useComputer5 = new System.Windows.Forms.CheckBox();
            computerTextBox5 = new System.Windows.Forms.TextBox();
            useComputer4 = new System.Windows.Forms.CheckBox();
            useComputer3 = new System.Windows.Forms.CheckBox();
            useComputer2 = new System.Windows.Forms.CheckBox();
            label1 = new System.Windows.Forms.Label();
            computerTextBox4 = new System.Windows.Forms.TextBox();
            computerTextBox3 = new System.Windows.Forms.TextBox();
            computerTextBox2 = new System.Windows.Forms.TextBox();
            computerTextBox1 = new System.Windows.Forms.TextBox();
            humanTextBox = new System.Windows.Forms.TextBox();
            tabPage2 = new System.Windows.Forms.TabPage();
            checkBoxGreen = new System.Windows.Forms.CheckBox();
            checkBoxBrown = new System.Windows.Forms.CheckBox();
            checkBoxYellow = new System.Windows.Forms.CheckBox();
            checkBoxRed = new System.Windows.Forms.CheckBox();
            checkBoxTeal = new System.Windows.Forms.CheckBox();
            checkBoxPurple = new System.Windows.Forms.CheckBox();
            tabPage3 = new System.Windows.Forms.TabPage();
            radioBtnOriginalExpansion = new System.Windows.Forms.RadioButton();
            radioBtnExpansion = new System.Windows.Forms.RadioButton();
            radioBtnOriginal = new System.Windows.Forms.RadioButton();
            tabPage4 = new System.Windows.Forms.TabPage();
            radioBtnSpain1024768 = new System.Windows.Forms.RadioButton();
            radioBtnSpain800600 = new System.Windows.Forms.RadioButton();
            radioBtnFrance1024768 = new System.Windows.Forms.RadioButton();
            radioBtnUS1024768 = new System.Windows.Forms.RadioButton();
            radioBtnFrance800600 = new System.Windows.Forms.RadioButton();
            radioBtnUSMap800600 = new System.Windows.Forms.RadioButton();
            label5 = new System.Windows.Forms.Label();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            tabPage3.SuspendLayout();
            tabPage4.SuspendLayout();
            SuspendLayout();
            // btnNext
            btnNext.Location = new System.Drawing.Point(265, 253);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(75, 23);
            btnNext.TabIndex = 1;
            btnNext.Text = "Begin Game";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // tabControl1
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Location = new System.Drawing.Point(-3, 3);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(347, 244);
            tabControl1.TabIndex = 38;
            // tabPage1
            tabPage1.Controls.Add(label4);
            tabPage1.Controls.Add(label3);
            tabPage1.Controls.Add(label2);
            tabPage1.Controls.Add(cpuHumanBox5);
            tabPage1.Controls.Add(cpuHumanBox4);
            tabPage1.Controls.Add(cpuHumanBox3);
            tabPage1.Controls.Add(cpuHumanBox2);
            tabPage1.Controls.Add(cpuHumanBox1);
            tabPage1.Controls.Add(useComputer5);
            tabPage1.Controls.Add(computerTextBox5);
            tabPage1.Controls.Add(useComputer4);
            tabPage1.Controls.Add(useComputer3);
            tabPage1.Controls.Add(useComputer2);
            tabPage1.Controls.Add(label1);
            tabPage1.Controls.Add(computerTextBox4);
            tabPage1.Controls.Add(computerTextBox3);
            tabPage1.Controls.Add(computerTextBox2);
            tabPage1.Controls.Add(computerTextBox1);
            tabPage1.Controls.Add(humanTextBox);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(339, 218);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Player Selection";
            tabPage1.UseVisualStyleBackColor = true;
            // label4
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label4.Location = new System.Drawing.Point(282, 14);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(53, 13);
            label4.TabIndex = 56;
            label4.Text = "Enabled";
            // label3
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(172, 13);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(74, 13);
            label3.TabIndex = 55;
            label3.Text = "Player Type";
            // label2
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(27, 14);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(78, 13);
            label2.TabIndex = 54;
            label2.Text = "Player Name";
            // cpuHumanBox5
            cpuHumanBox5.FormattingEnabled = true;
            cpuHumanBox5.Items.AddRange(new object[] { "Computer", "PITA Computer", "Hoarding Computer", "Human" });
            cpuHumanBox5.Location = new System.Drawing.Point(171, 173);
            cpuHumanBox5.Name = "cpuHumanBox5";
            cpuHumanBox5.Size = new System.Drawing.Size(121, 21);
            cpuHumanBox5.TabIndex = 53;
            // cpuHumanBox4
            cpuHumanBox4.FormattingEnabled = true;
            cpuHumanBox4.Items.AddRange(new object[] { "Computer", "PITA Computer", "Hoarding Computer", "Human" });
            cpuHumanBox4.Location = new System.Drawing.Point(172, 147);
            cpuHumanBox4.Name = "cpuHumanBox4";
            cpuHumanBox4.Size = new System.Drawing.Size(121, 21);
            cpuHumanBox4.TabIndex = 52;
            // cpuHumanBox3
            cpuHumanBox3.FormattingEnabled = true;
            cpuHumanBox3.Items.AddRange(new object[] { "Computer", "PITA Computer", "Hoarding Computer", "Human" });
            cpuHumanBox3.Location = new System.Drawing.Point(172, 120);
            cpuHumanBox3.Name = "cpuHumanBox3";
            cpuHumanBox3.Size = new System.Drawing.Size(121, 21);
            cpuHumanBox3.TabIndex = 51;
            // cpuHumanBox2
            cpuHumanBox2.FormattingEnabled = true;
            cpuHumanBox2.Items.AddRange(new object[] { "Computer", "PITA Computer", "Hoarding Computer", "Human" });
            cpuHumanBox2.Location = new System.Drawing.Point(172, 95);
            cpuHumanBox2.Name = "cpuHumanBox2";
            cpuHumanBox2.Size = new System.Drawing.Size(121, 21);
            cpuHumanBox2.TabIndex = 50;
            // cpuHumanBox1
            cpuHumanBox1.FormattingEnabled = true;
            cpuHumanBox1.Items.AddRange(new object[] { "Computer", "PITA Computer", "Hoarding Computer", "Human" });
            cpuHumanBox1.Location = new System.Drawing.Point(172, 69);
            cpuHumanBox1.Name = "cpuHumanBox1";
            cpuHumanBox1.Size = new System.Drawing.Size(121, 21);
            cpuHumanBox1.TabIndex = 49;
            // useComputer5
            useComputer5.AutoSize = true;
            useComputer5.Checked = true;
            useComputer5.CheckState = System.Windows.Forms.CheckState.Checked;
            useComputer5.Location = new System.Drawing.Point(299, 176);
            useComputer5.Name = "useComputer5";
            useComputer5.Size = new System.Drawing.Size(15, 14);
            useComputer5.TabIndex = 48;
            useComputer5.UseVisualStyleBackColor = true;
            // computerTextBox5
            computerTextBox5.Location = new System.Drawing.Point(29, 174);
            computerTextBox5.Name = "computerTextBox5";
            computerTextBox5.Size = new System.Drawing.Size(136, 20);
            computerTextBox5.TabIndex = 47;
            computerTextBox5.Text = "Juan Carlos";
            // useComputer4
            useComputer4.AutoSize = true;
            useComputer4.Checked = true;
            useComputer4.CheckState = System.Windows.Forms.CheckState.Checked;
            useComputer4.Location = new System.Drawing.Point(299, 151);
            useComputer4.Name = "useComputer4";
            useComputer4.Size = new System.Drawing.Size(15, 14);
            useComputer4.TabIndex = 46;
            useComputer4.UseVisualStyleBackColor = true;
            // useComputer3
            useComputer3.AutoSize = true;
            useComputer3.Checked = true;
            useComputer3.CheckState = System.Windows.Forms.CheckState.Checked;
            useComputer3.Location = new System.Drawing.Point(299, 123);
            useComputer3.Name = "useComputer3";
            useComputer3.Size = new System.Drawing.Size(15, 14);
            useComputer3.TabIndex = 45;
            useComputer3.UseVisualStyleBackColor = true;
            // useComputer2
            useComputer2.AutoSize = true;
            useComputer2.Checked = true;
            useComputer2.CheckState = System.Windows.Forms.CheckState.Checked;
            useComputer2.Location = new System.Drawing.Point(299, 95);
            useComputer2.Name = "useComputer2";
            useComputer2.Size = new System.Drawing.Size(15, 14);
            useComputer2.TabIndex = 44;
            useComputer2.UseVisualStyleBackColor = true;
            // label1
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(187, 44);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(41, 13);
            label1.TabIndex = 43;
            label1.Text = "Human";
            // computerTextBox4
            computerTextBox4.Location = new System.Drawing.Point(30, 148);
            computerTextBox4.Name = "computerTextBox4";
            computerTextBox4.Size = new System.Drawing.Size(136, 20);
            computerTextBox4.TabIndex = 42;
            computerTextBox4.Text = "Evil Robot";
            // computerTextBox3
            computerTextBox3.Location = new System.Drawing.Point(30, 122);
            computerTextBox3.Name = "computerTextBox3";
            computerTextBox3.Size = new System.Drawing.Size(136, 20);
            computerTextBox3.TabIndex = 41;
            computerTextBox3.Text = "Harper";
            // computerTextBox2
            computerTextBox2.Location = new System.Drawing.Point(29, 96);
            computerTextBox2.Name = "computerTextBox2";
            computerTextBox2.Size = new System.Drawing.Size(136, 20);
            computerTextBox2.TabIndex = 40;
            computerTextBox2.Text = "Rowan";
            // computerTextBox1
            computerTextBox1.Location = new System.Drawing.Point(30, 70);
            computerTextBox1.Name = "computerTextBox1";
            computerTextBox1.Size = new System.Drawing.Size(136, 20);
            computerTextBox1.TabIndex = 39;
            computerTextBox1.Text = "Quinn";
            // humanTextBox
            humanTextBox.Location = new System.Drawing.Point(30, 44);
            humanTextBox.Name = "humanTextBox";
            humanTextBox.Size = new System.Drawing.Size(136, 20);
            humanTextBox.TabIndex = 38;
            humanTextBox.Text = "Avery";
            // tabPage2
            tabPage2.Controls.Add(label5);
            tabPage2.Controls.Add(checkBoxGreen);
            tabPage2.Controls.Add(checkBoxBrown);
            tabPage2.Controls.Add(checkBoxYellow);
            tabPage2.Controls.Add(checkBoxRed);
            tabPage2.Controls.Add(checkBoxTeal);
            tabPage2.Controls.Add(checkBoxPurple);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(339, 218);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Region Selection";
            tabPage2.UseVisualStyleBackColor = true;
            // checkBoxGreen
            checkBoxGreen.AutoSize = true;
            checkBoxGreen.Checked = true;
            checkBoxGreen.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxGreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxGreen.ForeColor = System.Drawing.Color.Green;
            checkBoxGreen.Location = new System.Drawing.Point(57, 194);
            checkBoxGreen.Name = "checkBoxGreen";
            checkBoxGreen.Size = new System.Drawing.Size(60, 17);
            checkBoxGreen.TabIndex = 11;
            checkBoxGreen.Text = "Green";
            checkBoxGreen.UseVisualStyleBackColor = true;
            // checkBoxBrown
            checkBoxBrown.AutoSize = true;
            checkBoxBrown.Checked = true;
            checkBoxBrown.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxBrown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxBrown.ForeColor = System.Drawing.Color.Brown;
            checkBoxBrown.Location = new System.Drawing.Point(57, 160);
            checkBoxBrown.Name = "checkBoxBrown";
            checkBoxBrown.Size = new System.Drawing.Size(61, 17);
            checkBoxBrown.TabIndex = 10;
            checkBoxBrown.Text = "Brown";
            checkBoxBrown.UseVisualStyleBackColor = true;
            // checkBoxYellow
            checkBoxYellow.AutoSize = true;
            checkBoxYellow.Checked = true;
            checkBoxYellow.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxYellow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxYellow.ForeColor = System.Drawing.Color.Yellow;
            checkBoxYellow.Location = new System.Drawing.Point(57, 124);
            checkBoxYellow.Name = "checkBoxYellow";
            checkBoxYellow.Size = new System.Drawing.Size(63, 17);
            checkBoxYellow.TabIndex = 9;
            checkBoxYellow.Text = "Yellow";
            checkBoxYellow.UseVisualStyleBackColor = true;
            // checkBoxRed
            checkBoxRed.AutoSize = true;
            checkBoxRed.Checked = true;
            checkBoxRed.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxRed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxRed.ForeColor = System.Drawing.Color.Red;
            checkBoxRed.Location = new System.Drawing.Point(57, 89);
            checkBoxRed.Name = "checkBoxRed";
            checkBoxRed.Size = new System.Drawing.Size(49, 17);
            checkBoxRed.TabIndex = 8;
            checkBoxRed.Text = "Red";
            checkBoxRed.UseVisualStyleBackColor = true;
            // checkBoxTeal
            checkBoxTeal.AutoSize = true;
            checkBoxTeal.Checked = true;
            checkBoxTeal.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxTeal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxTeal.ForeColor = System.Drawing.Color.Teal;
            checkBoxTeal.Location = new System.Drawing.Point(57, 54);
            checkBoxTeal.Name = "checkBoxTeal";
            checkBoxTeal.Size = new System.Drawing.Size(51, 17);
            checkBoxTeal.TabIndex = 7;
            checkBoxTeal.Text = "Teal";
            checkBoxTeal.UseVisualStyleBackColor = true;
            // checkBoxPurple
            checkBoxPurple.AutoSize = true;
            checkBoxPurple.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxPurple.ForeColor = System.Drawing.Color.Purple;
            checkBoxPurple.Location = new System.Drawing.Point(57, 18);
            checkBoxPurple.Name = "checkBoxPurple";
            checkBoxPurple.Size = new System.Drawing.Size(62, 17);
            checkBoxPurple.TabIndex = 6;
            checkBoxPurple.Text = "Purple";
            checkBoxPurple.UseVisualStyleBackColor = true;
            // tabPage3
            tabPage3.Controls.Add(radioBtnOriginalExpansion);
            tabPage3.Controls.Add(radioBtnExpansion);
            tabPage3.Controls.Add(radioBtnOriginal);
            tabPage3.Location = new System.Drawing.Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Size = new System.Drawing.Size(339, 218);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "Plant Selection";
            tabPage3.UseVisualStyleBackColor = true;
            // radioBtnOriginalExpansion
            radioBtnOriginalExpansion.AutoSize = true;
            radioBtnOriginalExpansion.Location = new System.Drawing.Point(57, 64);
            radioBtnOriginalExpansion.Name = "radioBtnOriginalExpansion";
            radioBtnOriginalExpansion.Size = new System.Drawing.Size(165, 17);
            radioBtnOriginalExpansion.TabIndex = 2;
            radioBtnOriginalExpansion.Text = "Original and Expansion Plants";
            radioBtnOriginalExpansion.UseVisualStyleBackColor = true;
            radioBtnOriginalExpansion.CheckedChanged += new System.EventHandler(this.radioBtnOriginalExpansion_CheckedChanged);
            // radioBtnExpansion
            radioBtnExpansion.AutoSize = true;
            radioBtnExpansion.Location = new System.Drawing.Point(57, 41);
            radioBtnExpansion.Name = "radioBtnExpansion";
            radioBtnExpansion.Size = new System.Drawing.Size(106, 17);
            radioBtnExpansion.TabIndex = 1;
            radioBtnExpansion.Text = "Expansion Plants";
            radioBtnExpansion.UseVisualStyleBackColor = true;
            radioBtnExpansion.CheckedChanged += new System.EventHandler(this.radioBtnExpansion_CheckedChanged);
            // radioBtnOriginal
            radioBtnOriginal.AutoSize = true;
            radioBtnOriginal.Checked = true;
            radioBtnOriginal.Location = new System.Drawing.Point(57, 18);
            radioBtnOriginal.Name = "radioBtnOriginal";
            radioBtnOriginal.Size = new System.Drawing.Size(92, 17);
            radioBtnOriginal.TabIndex = 0;
            radioBtnOriginal.TabStop = true;
            radioBtnOriginal.Text = "Original Plants";
            radioBtnOriginal.UseVisualStyleBackColor = true;
            radioBtnOriginal.CheckedChanged += new System.EventHandler(this.radioBtnOriginal_CheckedChanged);
            // tabPage4
            tabPage4.Controls.Add(radioBtnSpain1024768);
            tabPage4.Controls.Add(radioBtnSpain800600);
            tabPage4.Controls.Add(radioBtnFrance1024768);
            tabPage4.Controls.Add(radioBtnUS1024768);
            tabPage4.Controls.Add(radioBtnFrance800600);
            tabPage4.Controls.Add(radioBtnUSMap800600);
            tabPage4.Location = new System.Drawing.Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Size = new System.Drawing.Size(339, 218);
            tabPage4.TabIndex = 3;
            tabPage4.Text = "Map Selection";
            tabPage4.UseVisualStyleBackColor = true;
            // radioBtnSpain1024768
            radioBtnSpain1024768.AutoSize = true;
            radioBtnSpain1024768.Location = new System.Drawing.Point(57, 133);
            radioBtnSpain1024768.Name = "radioBtnSpain1024768";
            radioBtnSpain1024768.Size = new System.Drawing.Size(108, 17);
            radioBtnSpain1024768.TabIndex = 6;
            radioBtnSpain1024768.Text = "Spain 1024 x 768";
            radioBtnSpain1024768.UseVisualStyleBackColor = true;
            radioBtnSpain1024768.CheckedChanged += new System.EventHandler(this.radioBtnSpain1024768_CheckedChanged);
            // radioBtnSpain800600
            radioBtnSpain800600.AutoSize = true;
            radioBtnSpain800600.Location = new System.Drawing.Point(57, 110);
            radioBtnSpain800600.Name = "radioBtnSpain800600";
            radioBtnSpain800600.Size = new System.Drawing.Size(102, 17);
            radioBtnSpain800600.TabIndex = 5;
            radioBtnSpain800600.Text = "Spain 800 x 600";
            radioBtnSpain800600.UseVisualStyleBackColor = true;
            radioBtnSpain800600.CheckedChanged += new System.EventHandler(this.radioBtnSpain800600_CheckedChanged);
            // radioBtnFrance1024768
            radioBtnFrance1024768.AutoSize = true;
            radioBtnFrance1024768.Location = new System.Drawing.Point(57, 87);
            radioBtnFrance1024768.Name = "radioBtnFrance1024768";
            radioBtnFrance1024768.Size = new System.Drawing.Size(114, 17);
            radioBtnFrance1024768.TabIndex = 4;
            radioBtnFrance1024768.Text = "France 1024 x 768";
            radioBtnFrance1024768.UseVisualStyleBackColor = true;
            radioBtnFrance1024768.CheckedChanged += new System.EventHandler(this.radioBtnFrance1024768_CheckedChanged);
            // radioBtnUS1024768
            radioBtnUS1024768.AutoSize = true;
            radioBtnUS1024768.Location = new System.Drawing.Point(57, 41);
            radioBtnUS1024768.Name = "radioBtnUS1024768";
            radioBtnUS1024768.Size = new System.Drawing.Size(145, 17);
            radioBtnUS1024768.TabIndex = 3;
            radioBtnUS1024768.Text = "United States 1024 x 768";
            radioBtnUS1024768.UseVisualStyleBackColor = true;
            radioBtnUS1024768.CheckedChanged += new System.EventHandler(this.radioBtnUS1024768_CheckedChanged);
            // radioBtnFrance800600
            radioBtnFrance800600.AutoSize = true;
            radioBtnFrance800600.Location = new System.Drawing.Point(57, 64);
            radioBtnFrance800600.Name = "radioBtnFrance800600";
            radioBtnFrance800600.Size = new System.Drawing.Size(108, 17);
            radioBtnFrance800600.TabIndex = 2;
            radioBtnFrance800600.Text = "France 800 x 600";
            radioBtnFrance800600.UseVisualStyleBackColor = true;
            radioBtnFrance800600.CheckedChanged += new System.EventHandler(this.radioBtnFrance800600_CheckedChanged);
            // radioBtnUSMap800600
            radioBtnUSMap800600.AutoSize = true;
            radioBtnUSMap800600.Checked = true;
            radioBtnUSMap800600.Location = new System.Drawing.Point(57, 18);
            radioBtnUSMap800600.Name = "radioBtnUSMap800600";
            radioBtnUSMap800600.Size = new System.Drawing.Size(139, 17);
            radioBtnUSMap800600.TabIndex = 1;
            radioBtnUSMap800600.TabStop = true;
            radioBtnUSMap800600.Text = "United States 800 x 600";
            radioBtnUSMap800600.UseVisualStyleBackColor = true;
            radioBtnUSMap800600.CheckedChanged += new System.EventHandler(this.radioBtnUSMap800600_CheckedChanged);
            // label5
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label5.ForeColor = System.Drawing.Color.FromArgb(255, 128, 128);
            label5.Location = new System.Drawing.Point(103, 55);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(42, 13);
            label5.TabIndex = 12;
            label5.Text = "/ Pink";
            // GameSetupWizard
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(344, 288);
            ControlBox = false;
            Controls.Add(tabControl1);
            Controls.Add(btnNext);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GameSetupWizard";
            Text = "Game Setup";
            Load += new System.EventHandler(this.GameSetupWizard_Load);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
