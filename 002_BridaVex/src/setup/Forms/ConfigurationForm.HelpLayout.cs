/*
 * Lays out the registration box, help tab and header panel, then resumes layout for every
 * container.
 */
using System;
using System.Data;
using System.Text;
using System.Timers;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Diagnostics;
using System.ComponentModel;
using System.Management;


namespace BridaVex.setup.Forms
{
    public partial class ConfigurationForm : Form
    {

		/// <summary>
		/// Every referenced control field must already be constructed, or these assignments throw
		/// NullReferenceException.
		/// </summary>
		private void InitializeComponentPart6()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
			this.button19.Location = new System.Drawing.Point(2, 672);
			this.button19.Name = "button19";
			this.button19.Size = new System.Drawing.Size(113, 23);
			this.button19.TabIndex = 27;
			this.button19.Text = "Apply and Close";
			this.button19.UseVisualStyleBackColor = false;
			this.button19.Click += new System.EventHandler(this.ApplyClose_Click);
			this.groupBox1.Controls.Add(this.confirmationLabel);
			this.groupBox1.Controls.Add(this.productID);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.registrationCode);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.registerButton);
			this.groupBox1.Location = new System.Drawing.Point(6, 282);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(510, 162);
			this.groupBox1.TabIndex = 26;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Registration";
            // 
            // confirmationLabel
            // 
            this.confirmationLabel.AutoSize = true;
            this.confirmationLabel.ForeColor = System.Drawing.Color.Maroon;
			this.confirmationLabel.Location = new System.Drawing.Point(112, 84);
			this.confirmationLabel.Name = "confirmationLabel";
			this.confirmationLabel.Size = new System.Drawing.Size(67, 13);
			this.confirmationLabel.TabIndex = 23;
			this.confirmationLabel.Text = "Unregistered";
			this.productID.Location = new System.Drawing.Point(115, 31);
			this.productID.Margin = new System.Windows.Forms.Padding(2);
			this.productID.Name = "productID";
			this.productID.ReadOnly = true;
			this.productID.Size = new System.Drawing.Size(312, 20);
			this.productID.TabIndex = 17;

			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(9, 32);
			this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(58, 13);
			this.label16.TabIndex = 18;
			this.label16.Text = "Product ID";
			this.registrationCode.Location = new System.Drawing.Point(115, 55);
			this.registrationCode.Margin = new System.Windows.Forms.Padding(2);
			this.registrationCode.Name = "registrationCode";
			this.registrationCode.Size = new System.Drawing.Size(312, 20);
			this.registrationCode.TabIndex = 19;
			this.registrationCode.TextChanged += new System.EventHandler(this.licenseKey_TextChanged);
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(9, 57);
			this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(91, 13);
			this.label15.TabIndex = 20;
			this.label15.Text = "Registration Code";

			this.registerButton.Enabled = false;
			this.registerButton.Location = new System.Drawing.Point(115, 110);
			this.registerButton.Margin = new System.Windows.Forms.Padding(2);
			this.registerButton.Name = "registerButton";
			this.registerButton.Size = new System.Drawing.Size(60, 23);
			this.registerButton.TabIndex = 22;
			this.registerButton.Text = "Register";
			this.registerButton.UseVisualStyleBackColor = true;
			this.registerButton.Click += new System.EventHandler(this.registerKey_Click);
			this.button11.BackColor = System.Drawing.Color.PaleTurquoise;
			this.button11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button11.Location = new System.Drawing.Point(459, 672);
			this.button11.Name = "button11";
			this.button11.Size = new System.Drawing.Size(60, 23);
			this.button11.TabIndex = 25;
			this.button11.Text = "Close";
			this.button11.UseVisualStyleBackColor = false;
			this.button11.Click += new System.EventHandler(this.Close_Click);
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(225, 192);
			this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(145, 13);
			this.label18.TabIndex = 24;
			this.label18.Text = "and send me your ProductID.";

			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(12, 192);
			this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(85, 13);
			this.label17.TabIndex = 24;
			this.label17.Text = "or use this email ";

			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(10, 173);
			this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(200, 13);
			this.label11.TabIndex = 24;
			this.label11.Text = "Please contact me on this Discord server";

			this.linkLabel3.AutoSize = true;
			this.linkLabel3.Location = new System.Drawing.Point(106, 192);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(108, 13);
			this.linkLabel3.TabIndex = 16;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Text = "support@plugin.example";
			this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // richTextBox3
            // 
            this.richTextBox3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.richTextBox3.BackColor = System.Drawing.Color.PowderBlue;
            this.richTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.richTextBox3.Location = new System.Drawing.Point(6, 26);
			this.richTextBox3.Name = "richTextBox3";
			this.richTextBox3.Size = new System.Drawing.Size(510, 95);
			this.richTextBox3.TabIndex = 15;
			this.richTextBox3.Text = resources.GetString("richTextBox3.Text");
            // 
            // linkLabel4
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Location = new System.Drawing.Point(217, 173);
			this.linkLabel4.Name = "linkLabel4";
			this.linkLabel4.Size = new System.Drawing.Size(75, 13);
			this.linkLabel4.TabIndex = 14;
			this.linkLabel4.TabStop = true;
			this.linkLabel4.Text = "Discord server";
			this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked_1);
            // 
            // HelpTab
            // 
            this.HelpTab.Controls.Add(this.helpPanel);
            this.HelpTab.Location = new System.Drawing.Point(4, 22);
			this.HelpTab.Name = "HelpTab";
			this.HelpTab.Size = new System.Drawing.Size(526, 700);
			this.HelpTab.TabIndex = 2;
			this.HelpTab.Text = "Help";
			this.HelpTab.UseVisualStyleBackColor = true;
            // 
            // helpPanel
            // 
            this.helpPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(220)))), ((int)(((byte)(231)))));
            this.helpPanel.Controls.Add(this.UseNewConfigUI);
			this.helpPanel.Controls.Add(this.groupBox18);
			this.helpPanel.Controls.Add(this.va2ScalingGroup);
			this.helpPanel.Controls.Add(this.label27);
			this.helpPanel.Controls.Add(this.donationLink);
			this.helpPanel.Controls.Add(this.donations);
			this.helpPanel.Controls.Add(this.linkLabel2);
			this.helpPanel.Controls.Add(this.GoogleDocIntro);
			this.helpPanel.Controls.Add(this.linkLabel1);
			this.helpPanel.Controls.Add(this.discordServerIntro);
			this.helpPanel.Controls.Add(this.discordLink);
			this.helpPanel.Controls.Add(this.button5);
			this.helpPanel.Controls.Add(this.button2);
            this.helpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpPanel.Location = new System.Drawing.Point(0, 0);
			this.helpPanel.Name = "helpPanel";
			this.helpPanel.Size = new System.Drawing.Size(526, 700);
			this.helpPanel.TabIndex = 2;
			this.helpPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.helpPanel_Paint);
			this.groupBox18.Controls.Add(this.sharedMemoryBtn);
			this.groupBox18.Controls.Add(this.openVAlog);
			this.groupBox18.Controls.Add(this.SetDebugMode);
			this.groupBox18.Controls.Add(this.openErrorFile);
			this.groupBox18.Controls.Add(this.ClearLogFile);
            this.groupBox18.ForeColor = System.Drawing.Color.Maroon;
			this.groupBox18.Location = new System.Drawing.Point(12, 449);
			this.groupBox18.Name = "groupBox18";
			this.groupBox18.Size = new System.Drawing.Size(506, 100);
			this.groupBox18.TabIndex = 71;
			this.groupBox18.TabStop = false;
			this.groupBox18.Text = "Debug";
			this.va2ScalingGroup.Controls.Add(this.button26);
			this.va2ScalingGroup.Controls.Add(this.Va2Scaling);
			this.va2ScalingGroup.Controls.Add(this.label100);
            this.va2ScalingGroup.ForeColor = System.Drawing.Color.Maroon;
			this.va2ScalingGroup.Location = new System.Drawing.Point(3, 555);
			this.va2ScalingGroup.Name = "va2ScalingGroup";
			this.va2ScalingGroup.Size = new System.Drawing.Size(510, 76);
			this.va2ScalingGroup.TabIndex = 70;
			this.va2ScalingGroup.TabStop = false;
			this.va2ScalingGroup.Text = "VA2 Display";
			this.button26.BackColor = System.Drawing.Color.PaleTurquoise;
			this.button26.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button26.Location = new System.Drawing.Point(323, 29);
			this.button26.Name = "button26";
			this.button26.Size = new System.Drawing.Size(114, 23);
			this.button26.TabIndex = 65;
			this.button26.Text = "Apply and Close";
			this.button26.UseVisualStyleBackColor = false;
            this.label100.AutoSize = true;
            this.label100.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label100.Location = new System.Drawing.Point(6, 34);
			this.label100.Name = "label100";
			this.label100.Size = new System.Drawing.Size(69, 13);
			this.label100.TabIndex = 63;
			this.label100.Text = "VA2 UI scale";
			this.donationLink.AutoSize = true;
			this.donationLink.Location = new System.Drawing.Point(134, 379);
			this.donationLink.Name = "donationLink";
			this.donationLink.Size = new System.Drawing.Size(87, 13);
			this.donationLink.TabIndex = 20;
			this.donationLink.TabStop = true;
			this.donationLink.Text = "DraroNo Donation";
			this.donationLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.donationLink_LinkClicked);
            // 
            // donations
            // 
            this.donations.BackColor = System.Drawing.Color.PowderBlue;
            this.donations.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.donations.Location = new System.Drawing.Point(8, 262);
			this.donations.Name = "donations";
			this.donations.Size = new System.Drawing.Size(510, 167);
			this.donations.TabIndex = 19;
			this.donations.Text = resources.GetString("donations.Text");

			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Location = new System.Drawing.Point(8, 135);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(113, 13);
			this.linkLabel2.TabIndex = 18;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "Benchmarksims Forum";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.benchmarkSimForum_LinkClicked);
            // 
            // GoogleDocIntro
            // 
            this.GoogleDocIntro.BackColor = System.Drawing.Color.PowderBlue;
            this.GoogleDocIntro.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GoogleDocIntro.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.GoogleDocIntro.Location = new System.Drawing.Point(8, 167);
			this.GoogleDocIntro.Name = "GoogleDocIntro";
			this.GoogleDocIntro.Size = new System.Drawing.Size(510, 35);
			this.GoogleDocIntro.TabIndex = 17;
			this.GoogleDocIntro.Text = "You can also add requests for new commands and report bugs directly in the doc be" +
    "low.";

			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(8, 210);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(64, 13);
			this.linkLabel1.TabIndex = 16;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Google Doc";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // discordServerIntro
            // 
            this.discordServerIntro.BackColor = System.Drawing.Color.PowderBlue;
            this.discordServerIntro.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.discordServerIntro.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.discordServerIntro.Location = new System.Drawing.Point(8, 47);
			this.discordServerIntro.Name = "discordServerIntro";
			this.discordServerIntro.Size = new System.Drawing.Size(510, 63);
			this.discordServerIntro.TabIndex = 15;
			this.discordServerIntro.Text = "On DraroNo discord server you can find helpful information, ask for help or help others, suggest improvements report bugs and more.\nUse the link below to join the chanel";
			this.discordLink.AutoSize = true;
			this.discordLink.Location = new System.Drawing.Point(8, 113);
			this.discordLink.Name = "discordLink";
			this.discordLink.Size = new System.Drawing.Size(75, 13);
			this.discordLink.TabIndex = 14;
			this.discordLink.TabStop = true;
			this.discordLink.Text = "Discord server";
			this.discordLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.discordLink_LinkClicked);
			this.button5.BackColor = System.Drawing.Color.PaleTurquoise;
			this.button5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button5.Location = new System.Drawing.Point(3, 674);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(113, 23);
			this.button5.TabIndex = 11;
			this.button5.Text = "Apply and Close";

			this.button5.UseVisualStyleBackColor = false;
			this.button5.Click += new System.EventHandler(this.Close_Click);
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(220)))), ((int)(((byte)(231)))));
            this.headerPanel.Controls.Add(this.RegLabel);
            this.headerPanel.Controls.Add(this.versionLabel);
            this.headerPanel.Controls.Add(this.RegLableTop);
            this.headerPanel.Controls.Add(this.PluginName);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(534, 35);
            this.headerPanel.TabIndex = 12;
            // 
            // RegLabel
            // 
            this.RegLabel.AutoSize = true;
            this.RegLabel.BackColor = System.Drawing.Color.Transparent;
            this.RegLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RegLabel.ForeColor = System.Drawing.Color.White;
            this.RegLabel.Location = new System.Drawing.Point(171, 8);
            this.RegLabel.Name = "RegLabel";
            this.RegLabel.Size = new System.Drawing.Size(54, 16);
            this.RegLabel.TabIndex = 2;
            this.RegLabel.Text = "licType";
            this.RegLabel.Visible = false;
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.BackColor = System.Drawing.Color.Transparent;
            this.versionLabel.Font = new System.Drawing.Font("Century Gothic", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionLabel.ForeColor = System.Drawing.Color.White;
            this.versionLabel.Location = new System.Drawing.Point(463, 11);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(54, 15);
            this.versionLabel.TabIndex = 1;
            this.versionLabel.Text = "V0.0.XXX";
            // 
            // RegLableTop
            // 
            this.RegLableTop.AutoSize = true;
            this.RegLableTop.BackColor = System.Drawing.Color.Transparent;
            this.RegLableTop.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RegLableTop.ForeColor = System.Drawing.Color.Red;
            this.RegLableTop.Location = new System.Drawing.Point(272, 9);
            this.RegLableTop.Name = "RegLableTop";
            this.RegLableTop.Size = new System.Drawing.Size(89, 16);
            this.RegLableTop.TabIndex = 0;
            this.RegLableTop.Text = "Unregistered";
            // 
            // PluginName
            // 
            this.PluginName.AutoSize = true;
            this.PluginName.BackColor = System.Drawing.Color.Transparent;
            this.PluginName.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PluginName.ForeColor = System.Drawing.Color.White;
            this.PluginName.Location = new System.Drawing.Point(3, 8);
            this.PluginName.Name = "PluginName";
            this.PluginName.Size = new System.Drawing.Size(159, 16);
            this.PluginName.TabIndex = 0;
            this.PluginName.Text = "DraroNo F16. BMS 4.xx xx";
            // 
            // DrawMapBullseye
            // 
            this.DrawMapBullseye.AutoSize = true;
            this.DrawMapBullseye.BackColor = System.Drawing.Color.Transparent;
            this.DrawMapBullseye.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DrawMapBullseye.Location = new System.Drawing.Point(289, 25);
			this.DrawMapBullseye.Name = "DrawMapBullseye";
			this.DrawMapBullseye.Size = new System.Drawing.Size(93, 17);
			this.DrawMapBullseye.TabIndex = 17;
			this.DrawMapBullseye.Text = "Draw Bullseye";
			this.DrawMapBullseye.UseVisualStyleBackColor = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(220)))), ((int)(((byte)(231)))));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(534, 761);
            this.Controls.Add(this.containerForTabControl);
            this.Controls.Add(this.headerPanel);
            this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "ConfigurationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DraroNo ProfileFile";
			this.containerForTabControl.ResumeLayout(false);
			this.regTab.ResumeLayout(false);
			this.setupTab.ResumeLayout(false);
			this.KeyPanel.ResumeLayout(false);
			this.KeyPanel.PerformLayout();
			this.groupBox17.ResumeLayout(false);
			this.groupBox17.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.press_add_keystrokes)).EndInit();
			this.AddKeystrokesLabel.ResumeLayout(false);
			this.groupBox15.ResumeLayout(false);
			this.groupBox15.PerformLayout();
			this.FormsTab.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.VLCMusicGroupBox.ResumeLayout(false);
			this.VLCMusicGroupBox.PerformLayout();
			this.InstallVlcColor.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.groupBox13.PerformLayout();
			this.StartUpTab.ResumeLayout(false);
			this.startupPanel.ResumeLayout(false);
			this.startupGroupBox.ResumeLayout(false);
			this.startupGroupBox.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.interiorLightsPanel.ResumeLayout(false);
			this.interiorLightsPanel.PerformLayout();
			this.MFDs.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.CMDS.ResumeLayout(false);
			this.CMDS.PerformLayout();
			this.groupBox23.ResumeLayout(false);
			this.groupBox23.PerformLayout();
			this.groupBox25.ResumeLayout(false);
			this.groupBox25.PerformLayout();
			this.groupBox24.ResumeLayout(false);
			this.groupBox24.PerformLayout();
			this.groupBox26.ResumeLayout(false);
			this.groupBox26.PerformLayout();
			this.groupBox22.ResumeLayout(false);
			this.groupBox22.PerformLayout();
			this.groupBox27.ResumeLayout(false);
			this.groupBox27.PerformLayout();
			this.groupBox28.ResumeLayout(false);
			this.groupBox28.PerformLayout();
			this.CommandsTab.ResumeLayout(false);
			this.commandPanel.ResumeLayout(false);
			this.commandPanel.PerformLayout();
			this.groupBox14.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.StatusReportBox1.ResumeLayout(false);
			this.StatusReportBox1.PerformLayout();
			this.RestrictionBox1.ResumeLayout(false);
			this.RestrictionBox1.PerformLayout();
			this.SkyGuard.ResumeLayout(false);
			this.mapPanel.ResumeLayout(false);
			this.mapPanel.PerformLayout();
			this.groupBox16.ResumeLayout(false);
			this.groupBox16.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.mapGroup.ResumeLayout(false);
			this.mapGroup.PerformLayout();
			this.Backup.ResumeLayout(false);
			this.backupPanel.ResumeLayout(false);
			this.backupPanel.PerformLayout();
			this.Reg.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.HelpTab.ResumeLayout(false);
			this.helpPanel.ResumeLayout(false);
			this.helpPanel.PerformLayout();
			this.groupBox18.ResumeLayout(false);
			this.groupBox18.PerformLayout();
			this.va2ScalingGroup.ResumeLayout(false);
			this.va2ScalingGroup.PerformLayout();
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.ResumeLayout(false);
		}
    }
}
