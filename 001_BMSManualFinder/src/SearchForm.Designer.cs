using System;
using System.Drawing;
using System.Windows.Forms;

namespace BMSManualFinder
{
    partial class SearchForm
    {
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
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForm));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.proxAllCb = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.docPathTextBox = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.RecordFoundCount = new System.Windows.Forms.Label();
            this.browserRadioButton1 = new System.Windows.Forms.RadioButton();
            this.browserRadioButton2 = new System.Windows.Forms.RadioButton();
            this.browserRadioButton3 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.browserRadioButton4 = new System.Windows.Forms.RadioButton();
            this.buildIndexButton = new System.Windows.Forms.Button();
            this.proxMostCb = new System.Windows.Forms.CheckBox();
            this.patienceLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.IndexTimestampLabel = new System.Windows.Forms.Label();
            this.wholeWordCb = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(331, 39);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(419, 20);
            this.textBox1.TabIndex = 0;
            // 
            // proxAllCb
            // 
            this.proxAllCb.AutoSize = true;
            this.proxAllCb.Font = new System.Drawing.Font("Arial", 9F);
            this.proxAllCb.ForeColor = System.Drawing.Color.White;
            this.proxAllCb.Location = new System.Drawing.Point(331, 89);
            this.proxAllCb.Name = "proxAllCb";
            this.proxAllCb.Size = new System.Drawing.Size(117, 19);
            this.proxAllCb.TabIndex = 2;
            this.proxAllCb.Text = "Proximity Search";
            this.proxAllCb.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(39, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 19);
            this.label2.TabIndex = 5;
            this.label2.Text = "BMS Docs folder";
            // 
            // docPathTextBox
            // 
            this.docPathTextBox.Location = new System.Drawing.Point(39, 39);
            this.docPathTextBox.Name = "docPathTextBox";
            this.docPathTextBox.Size = new System.Drawing.Size(238, 20);
            this.docPathTextBox.TabIndex = 4;
            this.docPathTextBox.Text = "<path>";
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.searchButton.FlatAppearance.BorderSize = 0;
            this.searchButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.searchButton.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.searchButton.Location = new System.Drawing.Point(501, 77);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(201, 31);
            this.searchButton.TabIndex = 6;
            this.searchButton.Text = "Search!";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.button1_Click);
            this.searchButton.Paint += new System.Windows.Forms.PaintEventHandler(this.searchButton_Paint);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(333, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(223, 19);
            this.label3.TabIndex = 7;
            this.label3.Text = "Word(s) or phrase to search for";
            // 
            // RecordFoundCount
            // 
            this.RecordFoundCount.AutoSize = true;
            this.RecordFoundCount.ForeColor = System.Drawing.Color.White;
            this.RecordFoundCount.Location = new System.Drawing.Point(37, 597);
            this.RecordFoundCount.Name = "RecordFoundCount";
            this.RecordFoundCount.Size = new System.Drawing.Size(0, 13);
            this.RecordFoundCount.TabIndex = 8;
            // 
            // browserRadioButton1
            // 
            this.browserRadioButton1.AutoSize = true;
            this.browserRadioButton1.Location = new System.Drawing.Point(32, 16);
            this.browserRadioButton1.Name = "browserRadioButton1";
            this.browserRadioButton1.Size = new System.Drawing.Size(56, 17);
            this.browserRadioButton1.TabIndex = 9;
            this.browserRadioButton1.TabStop = true;
            this.browserRadioButton1.Text = "Firefox";
            this.browserRadioButton1.UseVisualStyleBackColor = true;
            // 
            // browserRadioButton2
            // 
            this.browserRadioButton2.AutoSize = true;
            this.browserRadioButton2.Location = new System.Drawing.Point(32, 38);
            this.browserRadioButton2.Name = "browserRadioButton2";
            this.browserRadioButton2.Size = new System.Drawing.Size(61, 17);
            this.browserRadioButton2.TabIndex = 10;
            this.browserRadioButton2.TabStop = true;
            this.browserRadioButton2.Text = "Chrome";
            this.browserRadioButton2.UseVisualStyleBackColor = true;
            // 
            // browserRadioButton3
            // 
            this.browserRadioButton3.AutoSize = true;
            this.browserRadioButton3.Location = new System.Drawing.Point(32, 60);
            this.browserRadioButton3.Name = "browserRadioButton3";
            this.browserRadioButton3.Size = new System.Drawing.Size(96, 17);
            this.browserRadioButton3.TabIndex = 11;
            this.browserRadioButton3.TabStop = true;
            this.browserRadioButton3.Text = "Microsoft Edge";
            this.browserRadioButton3.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.browserRadioButton4);
            this.groupBox1.Controls.Add(this.browserRadioButton3);
            this.groupBox1.Controls.Add(this.browserRadioButton1);
            this.groupBox1.Controls.Add(this.browserRadioButton2);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(795, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(171, 107);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Open with";
            // 
            // browserRadioButton4
            // 
            this.browserRadioButton4.AutoSize = true;
            this.browserRadioButton4.Location = new System.Drawing.Point(32, 81);
            this.browserRadioButton4.Name = "browserRadioButton4";
            this.browserRadioButton4.Size = new System.Drawing.Size(60, 17);
            this.browserRadioButton4.TabIndex = 17;
            this.browserRadioButton4.TabStop = true;
            this.browserRadioButton4.Text = "Custom";
            this.browserRadioButton4.UseVisualStyleBackColor = true;
            // 
            // buildIndexButton
            // 
            this.buildIndexButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.buildIndexButton.FlatAppearance.BorderSize = 0;
            this.buildIndexButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
            this.buildIndexButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buildIndexButton.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.buildIndexButton.Location = new System.Drawing.Point(37, 79);
            this.buildIndexButton.Name = "buildIndexButton";
            this.buildIndexButton.Size = new System.Drawing.Size(201, 29);
            this.buildIndexButton.TabIndex = 14;
            this.buildIndexButton.Text = "Build index";
            this.buildIndexButton.UseVisualStyleBackColor = false;
            this.buildIndexButton.EnabledChanged += new System.EventHandler(this.BuildIndexButton_EnabledChanged);
            this.buildIndexButton.Click += new System.EventHandler(this.buildIndexButton_Click);
            this.buildIndexButton.Paint += new System.Windows.Forms.PaintEventHandler(this.buildIndexButton_Paint);
            // 
            // proxMostCb
            // 
            this.proxMostCb.AutoSize = true;
            this.proxMostCb.Font = new System.Drawing.Font("Arial", 9F);
            this.proxMostCb.ForeColor = System.Drawing.Color.White;
            this.proxMostCb.Location = new System.Drawing.Point(331, 111);
            this.proxMostCb.Name = "proxMostCb";
            this.proxMostCb.Size = new System.Drawing.Size(90, 19);
            this.proxMostCb.TabIndex = 15;
            this.proxMostCb.Text = "Flex Search";
            this.proxMostCb.UseVisualStyleBackColor = true;
            // 
            // patienceLabel
            // 
            this.patienceLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.patienceLabel.ForeColor = System.Drawing.Color.NavajoWhite;
            this.patienceLabel.Location = new System.Drawing.Point(39, 115);
            this.patienceLabel.Name = "patienceLabel";
            this.patienceLabel.Size = new System.Drawing.Size(201, 21);
            this.patienceLabel.TabIndex = 16;
            this.patienceLabel.Text = "Index not built";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(501, 312);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 17;
            // 
            // IndexTimestampLabel
            // 
            this.IndexTimestampLabel.AutoSize = true;
            this.IndexTimestampLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.IndexTimestampLabel.ForeColor = System.Drawing.Color.NavajoWhite;
            this.IndexTimestampLabel.Location = new System.Drawing.Point(873, 597);
            this.IndexTimestampLabel.Name = "IndexTimestampLabel";
            this.IndexTimestampLabel.Size = new System.Drawing.Size(93, 16);
            this.IndexTimestampLabel.TabIndex = 18;
            this.IndexTimestampLabel.Text = "JanJan 2025";
            this.IndexTimestampLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // wholeWordCb
            // 
            this.wholeWordCb.AutoSize = true;
            this.wholeWordCb.Font = new System.Drawing.Font("Arial", 9F);
            this.wholeWordCb.ForeColor = System.Drawing.Color.White;
            this.wholeWordCb.Location = new System.Drawing.Point(331, 68);
            this.wholeWordCb.Name = "wholeWordCb";
            this.wholeWordCb.Size = new System.Drawing.Size(116, 19);
            this.wholeWordCb.TabIndex = 19;
            this.wholeWordCb.Text = "Whole word only";
            this.wholeWordCb.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(37, 164);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 25;
            this.dataGridView1.Size = new System.Drawing.Size(929, 422);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellMouseEnter);
            this.dataGridView1.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridView1_Paint);
            // 
            // SearchForm
            // 
            this.AcceptButton = this.searchButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(128)))), ((int)(((byte)(136)))));
            this.ClientSize = new System.Drawing.Size(1032, 682);
            this.Controls.Add(this.wholeWordCb);
            this.Controls.Add(this.IndexTimestampLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.patienceLabel);
            this.Controls.Add(this.proxMostCb);
            this.Controls.Add(this.buildIndexButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.RecordFoundCount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.docPathTextBox);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.proxAllCb);
            this.Controls.Add(this.textBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SearchForm";
            this.Text = "BMS Manual Search By daltetia";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.CheckBox proxAllCb;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox docPathTextBox;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label RecordFoundCount;
        private System.Windows.Forms.RadioButton browserRadioButton1;
        private System.Windows.Forms.RadioButton browserRadioButton2;
        private System.Windows.Forms.RadioButton browserRadioButton3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buildIndexButton;
        private CheckBox proxMostCb;
        private Label patienceLabel;
        private RadioButton browserRadioButton4;
        private Label label1;
        private Label IndexTimestampLabel;
        private CheckBox wholeWordCb;
    }
}
