/*
 * Sets layout, colors and nesting for the Startup, MFDs and CMDS tab controls, and wires their
 * button and combo-box events.
 */
using System.Windows.Forms;

namespace BridaVex.setup.Forms;

public partial class ConfigurationForm : Form
{
    /// <summary>
    /// Every control field used here must already be constructed before this runs.
    /// </summary>
    private void InitializeComponentPart4() {

            PhraseDefaultMonitor.Name = "PhraseDefaultMonitor";
            PhraseDefaultMonitor.Size = new System.Drawing.Size(77, 21);
            PhraseDefaultMonitor.TabIndex = 24;
            // 
            // ConfigDefaultMonitor
            // 
            ConfigDefaultMonitor.BackColor = System.Drawing.Color.SkyBlue;
            ConfigDefaultMonitor.FlatStyle = FlatStyle.System;
            ConfigDefaultMonitor.FormattingEnabled = true;
            ConfigDefaultMonitor.Location = new System.Drawing.Point(371, 17);
            ConfigDefaultMonitor.Name = "ConfigDefaultMonitor";
            ConfigDefaultMonitor.Size = new System.Drawing.Size(77, 21);
            ConfigDefaultMonitor.TabIndex = 22;
            // 
            // PhraseOnTop
            // 
            PhraseOnTop.AutoSize = true;
            PhraseOnTop.BackColor = System.Drawing.Color.Transparent;
            PhraseOnTop.Location = new System.Drawing.Point(22, 68);
            PhraseOnTop.Name = "PhraseOnTop";
            PhraseOnTop.Size = new System.Drawing.Size(150, 17);
            PhraseOnTop.TabIndex = 20;
            PhraseOnTop.Text = "Keep Phrase From on Top";
            PhraseOnTop.UseVisualStyleBackColor = false;
            // 
            // button9
            // 
            button9.BackColor = System.Drawing.Color.PaleTurquoise;
            button9.FlatStyle = FlatStyle.System;
            button9.Location = new System.Drawing.Point(462, 674);
            button9.Name = "button9";
            button9.Size = new System.Drawing.Size(60, 23);
            button9.TabIndex = 10;
            button9.Text = "Cancel";
            button9.UseVisualStyleBackColor = false;
            button9.Click += Close_Click;
            // 
            // button10
            // 
            button10.BackColor = System.Drawing.Color.PaleTurquoise;
            button10.FlatStyle = FlatStyle.System;
            button10.Location = new System.Drawing.Point(3, 674);
            button10.Name = "button10";
            button10.Size = new System.Drawing.Size(113, 23);
            button10.TabIndex = 6;
            button10.Text = "Apply and Close";
            button10.UseVisualStyleBackColor = false;
            button10.Click += ApplyClose_Click;
            // 
            // StartUpTab
            // 
            StartUpTab.Controls.Add(startupPanel);
            StartUpTab.Location = new System.Drawing.Point(4, 22);
            StartUpTab.Name = "StartUpTab";
            StartUpTab.Size = new System.Drawing.Size(526, 700);
            StartUpTab.TabIndex = 1;
            StartUpTab.Text = "Startup";
            StartUpTab.UseVisualStyleBackColor = true;
            // 
            // startupPanel
            // 
            startupPanel.BackColor = System.Drawing.Color.FromArgb(195, 220, 231);
            startupPanel.Controls.Add(startupGroupBox);
            startupPanel.Controls.Add(button4);
            startupPanel.Controls.Add(button3);
            startupPanel.Dock = DockStyle.Fill;
            startupPanel.Location = new System.Drawing.Point(0, 0);
            startupPanel.Name = "startupPanel";
            startupPanel.Size = new System.Drawing.Size(526, 700);
            startupPanel.TabIndex = 4;
            // 
            // startupGroupBox
            // 
            startupGroupBox.BackColor = System.Drawing.Color.Transparent;
            startupGroupBox.Controls.Add(LoadDefaultCMDS);
            startupGroupBox.Controls.Add(toggleSpotlightOff);
            startupGroupBox.Controls.Add(setNavMode);
            startupGroupBox.Controls.Add(flirStby);
            startupGroupBox.Controls.Add(ecmMode);
            startupGroupBox.Controls.Add(isSetEcm);
            startupGroupBox.Controls.Add(FlcsBit);
            startupGroupBox.Controls.Add(hmcsAlign);
            startupGroupBox.Controls.Add(groupBox11);
            startupGroupBox.Controls.Add(interiorLightsPanel);
            startupGroupBox.Controls.Add(toggleSpotlight);
            startupGroupBox.Controls.Add(LoadDefaultMfds);
            startupGroupBox.Controls.Add(ExtLightsFlash);
            startupGroupBox.Controls.Add(ExtLights);
            startupGroupBox.Controls.Add(FlcsReset);
            startupGroupBox.Controls.Add(CheckIfEngineIsOn);
            startupGroupBox.Controls.Add(TaxiLights);
            startupGroupBox.Controls.Add(IsRdrAlt);
            startupGroupBox.Controls.Add(DteLoad);
            startupGroupBox.Controls.Add(TestClr);
            startupGroupBox.Controls.Add(IdleRpm);
            startupGroupBox.Controls.Add(label4);
            startupGroupBox.Controls.Add(extFuelTrans);
            startupGroupBox.Controls.Add(IsRwrTest);
            startupGroupBox.Controls.Add(IsCloseCanopy);
            startupGroupBox.ForeColor = System.Drawing.Color.Maroon;
            startupGroupBox.Location = new System.Drawing.Point(0, 16);
            startupGroupBox.Name = "startupGroupBox";
            startupGroupBox.Size = new System.Drawing.Size(530, 628);
            startupGroupBox.TabIndex = 3;
            startupGroupBox.TabStop = false;
            startupGroupBox.Text = "Startup sequence";
            // 
            // ecmMode
            // 
            ecmMode.BackColor = System.Drawing.Color.SkyBlue;
            ecmMode.FlatStyle = FlatStyle.System;
            ecmMode.FormattingEnabled = true;
            ecmMode.Location = new System.Drawing.Point(189, 301);
            ecmMode.Name = "ecmMode";
            ecmMode.Size = new System.Drawing.Size(65, 21);
            ecmMode.TabIndex = 40;
            // 
            // groupBox11
            // 
            groupBox11.BackColor = System.Drawing.Color.FromArgb(200, 240, 230);
            groupBox11.Controls.Add(intercomVolume);
            groupBox11.Controls.Add(Com1Volume);
            groupBox11.Controls.Add(label56);
            groupBox11.Controls.Add(label1);
            groupBox11.Controls.Add(threatVolume);
            groupBox11.Controls.Add(label3);
            groupBox11.Controls.Add(label55);
            groupBox11.Controls.Add(Com2Volume);
            groupBox11.Controls.Add(mslVolume);
            groupBox11.Controls.Add(label2);
            groupBox11.Controls.Add(labelxxx);
            groupBox11.Controls.Add(IlsVolume);
            groupBox11.ForeColor = System.Drawing.Color.Maroon;
            groupBox11.Location = new System.Drawing.Point(6, 19);
            groupBox11.Name = "groupBox11";
            groupBox11.Size = new System.Drawing.Size(163, 226);
            groupBox11.TabIndex = 36;
            groupBox11.TabStop = false;
            groupBox11.Text = "Volume";
            // 
            // intercomVolume
            // 
            intercomVolume.BackColor = System.Drawing.Color.SkyBlue;
            intercomVolume.FlatStyle = FlatStyle.System;
            intercomVolume.FormattingEnabled = true;
            intercomVolume.Location = new System.Drawing.Point(78, 162);
            intercomVolume.Name = "intercomVolume";
            intercomVolume.Size = new System.Drawing.Size(49, 21);
            intercomVolume.TabIndex = 35;
            // 
            // Com1Volume
            // 
            Com1Volume.BackColor = System.Drawing.Color.SkyBlue;
            Com1Volume.FlatStyle = FlatStyle.System;
            Com1Volume.FormattingEnabled = true;
            Com1Volume.Location = new System.Drawing.Point(78, 27);
            Com1Volume.Name = "Com1Volume";
            Com1Volume.Size = new System.Drawing.Size(49, 21);
            Com1Volume.TabIndex = 1;
            // 
            // threatVolume
            // 
            threatVolume.BackColor = System.Drawing.Color.SkyBlue;
            threatVolume.FlatStyle = FlatStyle.System;
            threatVolume.FormattingEnabled = true;
            threatVolume.Location = new System.Drawing.Point(78, 135);
            threatVolume.Name = "threatVolume";
            threatVolume.Size = new System.Drawing.Size(49, 21);
            threatVolume.TabIndex = 33;
            // 
            // Com2Volume
            // 
            Com2Volume.BackColor = System.Drawing.Color.SkyBlue;
            Com2Volume.FlatStyle = FlatStyle.System;
            Com2Volume.FormattingEnabled = true;
            Com2Volume.Location = new System.Drawing.Point(78, 54);
            Com2Volume.Name = "Com2Volume";
            Com2Volume.Size = new System.Drawing.Size(49, 21);
            Com2Volume.TabIndex = 3;
            // 
            // mslVolume
            // 
            mslVolume.BackColor = System.Drawing.Color.SkyBlue;
            mslVolume.FlatStyle = FlatStyle.System;
            mslVolume.FormattingEnabled = true;
            mslVolume.Location = new System.Drawing.Point(77, 108);
            mslVolume.Name = "mslVolume";
            mslVolume.Size = new System.Drawing.Size(49, 21);
            mslVolume.TabIndex = 31;
            // 
            // IlsVolume
            // 
            IlsVolume.BackColor = System.Drawing.Color.SkyBlue;
            IlsVolume.FlatStyle = FlatStyle.System;
            IlsVolume.FormattingEnabled = true;
            IlsVolume.Location = new System.Drawing.Point(77, 81);
            IlsVolume.Name = "IlsVolume";
            IlsVolume.Size = new System.Drawing.Size(49, 21);
            IlsVolume.TabIndex = 13;
            // 
            // interiorLightsPanel
            // 
            interiorLightsPanel.BackColor = System.Drawing.Color.FromArgb(200, 240, 230);
            interiorLightsPanel.Controls.Add(label51);
            interiorLightsPanel.Controls.Add(RetWheelNight);
            interiorLightsPanel.Controls.Add(FlirNight);
            interiorLightsPanel.Controls.Add(RetWheelDay);
            interiorLightsPanel.Controls.Add(FlirDay);
            interiorLightsPanel.Controls.Add(label47);
            interiorLightsPanel.Controls.Add(HudNight);
            interiorLightsPanel.Controls.Add(HudDay);
            interiorLightsPanel.Controls.Add(label46);
            interiorLightsPanel.Controls.Add(label48);
            interiorLightsPanel.Controls.Add(PrimaryInstNight);
            interiorLightsPanel.Controls.Add(PrimaryInstDay);
            interiorLightsPanel.Controls.Add(HmcsNight);
            interiorLightsPanel.Controls.Add(PrimaryDataNight);
            interiorLightsPanel.Controls.Add(HmcsDay);
            interiorLightsPanel.Controls.Add(PrimaryDataDay);
            interiorLightsPanel.Controls.Add(InteriorNight);
            interiorLightsPanel.Controls.Add(InteriorDay);
            interiorLightsPanel.Controls.Add(label49);
            interiorLightsPanel.Controls.Add(HMCS);
            interiorLightsPanel.Controls.Add(label50);
            interiorLightsPanel.Controls.Add(label53);
            interiorLightsPanel.Controls.Add(label54);
            interiorLightsPanel.ForeColor = System.Drawing.Color.Maroon;
            interiorLightsPanel.Location = new System.Drawing.Point(173, 19);
            interiorLightsPanel.Name = "interiorLightsPanel";
            interiorLightsPanel.Size = new System.Drawing.Size(263, 226);
            interiorLightsPanel.TabIndex = 27;
            interiorLightsPanel.TabStop = false;
            interiorLightsPanel.Text = "Illumination";
            // 
            // label51
            // 
            label51.AutoSize = true;
            label51.ForeColor = System.Drawing.SystemColors.ControlText;
            label51.Location = new System.Drawing.Point(15, 192);
            label51.Name = "label51";
            label51.Size = new System.Drawing.Size(30, 13);
            label51.TabIndex = 48;
            label51.Text = "FLIR";
            // 
            // RetWheelNight
            // 
            RetWheelNight.BackColor = System.Drawing.Color.SkyBlue;
            RetWheelNight.FlatStyle = FlatStyle.System;
            RetWheelNight.FormattingEnabled = true;
            RetWheelNight.Location = new System.Drawing.Point(175, 108);
            RetWheelNight.Name = "RetWheelNight";
            RetWheelNight.Size = new System.Drawing.Size(51, 21);
            RetWheelNight.TabIndex = 47;
            // 
            // FlirNight
            // 
            FlirNight.BackColor = System.Drawing.Color.SkyBlue;
            FlirNight.FlatStyle = FlatStyle.System;
            FlirNight.FormattingEnabled = true;
            FlirNight.Location = new System.Drawing.Point(176, 189);
            FlirNight.Name = "FlirNight";
            FlirNight.Size = new System.Drawing.Size(51, 21);
            FlirNight.TabIndex = 49;
            // 
            // RetWheelDay
            // 
            RetWheelDay.BackColor = System.Drawing.Color.SkyBlue;
            RetWheelDay.FlatStyle = FlatStyle.System;
            RetWheelDay.FormattingEnabled = true;
            RetWheelDay.Location = new System.Drawing.Point(90, 108);
            RetWheelDay.Name = "RetWheelDay";
            RetWheelDay.Size = new System.Drawing.Size(51, 21);
            RetWheelDay.TabIndex = 46;
            // 
            // FlirDay
            // 
            FlirDay.BackColor = System.Drawing.Color.SkyBlue;
            FlirDay.FlatStyle = FlatStyle.System;
            FlirDay.FormattingEnabled = true;
            FlirDay.Location = new System.Drawing.Point(91, 189);
            FlirDay.Name = "FlirDay";
            FlirDay.Size = new System.Drawing.Size(51, 21);
            FlirDay.TabIndex = 50;
            FlirDay.Visible = false;
            // 
            // label47
            // 
            label47.AutoSize = true;
            label47.ForeColor = System.Drawing.SystemColors.ControlText;
            label47.Location = new System.Drawing.Point(14, 111);
            label47.Name = "label47";
            label47.Size = new System.Drawing.Size(62, 13);
            label47.TabIndex = 45;
            label47.Text = "DEPR RET";
            // 
            // HudNight
            // 
            HudNight.BackColor = System.Drawing.Color.SkyBlue;
            HudNight.FlatStyle = FlatStyle.System;
            HudNight.FormattingEnabled = true;
            HudNight.Location = new System.Drawing.Point(175, 135);
            HudNight.Name = "HudNight";
            HudNight.Size = new System.Drawing.Size(51, 21);
            HudNight.TabIndex = 43;
            // 
            // HudDay
            // 
            HudDay.BackColor = System.Drawing.Color.SkyBlue;
            HudDay.FlatStyle = FlatStyle.System;
            HudDay.FormattingEnabled = true;
            HudDay.Location = new System.Drawing.Point(90, 135);
            HudDay.Name = "HudDay";
            HudDay.Size = new System.Drawing.Size(51, 21);
            HudDay.TabIndex = 44;
            // 
            // label46
            // 
            label46.AutoSize = true;
            label46.ForeColor = System.Drawing.SystemColors.ControlText;
            label46.Location = new System.Drawing.Point(14, 138);
            label46.Name = "label46";
            label46.Size = new System.Drawing.Size(31, 13);
            label46.TabIndex = 39;
            label46.Text = "HUD";
            // 
            // label48
            // 
            label48.AutoSize = true;
            label48.ForeColor = System.Drawing.SystemColors.ControlText;
            label48.Location = new System.Drawing.Point(92, 8);
            label48.Name = "label48";
            label48.Size = new System.Drawing.Size(26, 13);
            label48.TabIndex = 38;
            label48.Text = "Day";
            // 
            // PrimaryInstNight
            // 
            PrimaryInstNight.BackColor = System.Drawing.Color.SkyBlue;
            PrimaryInstNight.FlatStyle = FlatStyle.System;
            PrimaryInstNight.FormattingEnabled = true;
            PrimaryInstNight.Location = new System.Drawing.Point(176, 54);
            PrimaryInstNight.Name = "PrimaryInstNight";
            PrimaryInstNight.Size = new System.Drawing.Size(51, 21);
            PrimaryInstNight.TabIndex = 37;
            // 
            // PrimaryInstDay
            // 
            PrimaryInstDay.BackColor = System.Drawing.Color.SkyBlue;
            PrimaryInstDay.FlatStyle = FlatStyle.System;
            PrimaryInstDay.FormattingEnabled = true;
            PrimaryInstDay.Location = new System.Drawing.Point(91, 54);
            PrimaryInstDay.Name = "PrimaryInstDay";
            PrimaryInstDay.Size = new System.Drawing.Size(51, 21);
            PrimaryInstDay.TabIndex = 37;
            // 
            // HmcsNight
            // 
            HmcsNight.BackColor = System.Drawing.Color.SkyBlue;
            HmcsNight.FlatStyle = FlatStyle.System;
            HmcsNight.FormattingEnabled = true;
            HmcsNight.Location = new System.Drawing.Point(176, 162);
            HmcsNight.Name = "HmcsNight";
            HmcsNight.Size = new System.Drawing.Size(51, 21);
            HmcsNight.TabIndex = 30;
            // 
            // PrimaryDataNight
            // 
            PrimaryDataNight.BackColor = System.Drawing.Color.SkyBlue;
            PrimaryDataNight.FlatStyle = FlatStyle.System;
            PrimaryDataNight.FormattingEnabled = true;
            PrimaryDataNight.Location = new System.Drawing.Point(175, 81);
            PrimaryDataNight.Name = "PrimaryDataNight";
            PrimaryDataNight.Size = new System.Drawing.Size(51, 21);
            PrimaryDataNight.TabIndex = 30;
            // 
            // HmcsDay
            // 
            HmcsDay.BackColor = System.Drawing.Color.SkyBlue;
            HmcsDay.FlatStyle = FlatStyle.System;
            HmcsDay.FormattingEnabled = true;
            HmcsDay.Location = new System.Drawing.Point(91, 162);
            HmcsDay.Name = "HmcsDay";
            HmcsDay.Size = new System.Drawing.Size(51, 21);
            HmcsDay.TabIndex = 30;
            // 
            // PrimaryDataDay
            // 
            PrimaryDataDay.BackColor = System.Drawing.Color.SkyBlue;
            PrimaryDataDay.FlatStyle = FlatStyle.System;
            PrimaryDataDay.FormattingEnabled = true;
            PrimaryDataDay.Location = new System.Drawing.Point(90, 81);
            PrimaryDataDay.Name = "PrimaryDataDay";
            PrimaryDataDay.Size = new System.Drawing.Size(51, 21);
            PrimaryDataDay.TabIndex = 30;
            // 
            // InteriorNight
            // 
            InteriorNight.BackColor = System.Drawing.Color.SkyBlue;
            InteriorNight.FlatStyle = FlatStyle.System;
            InteriorNight.FormattingEnabled = true;
            InteriorNight.Location = new System.Drawing.Point(176, 27);
            InteriorNight.Name = "InteriorNight";
            InteriorNight.Size = new System.Drawing.Size(51, 21);
            InteriorNight.TabIndex = 30;
            // 
            // InteriorDay
            // 
            InteriorDay.BackColor = System.Drawing.Color.SkyBlue;
            InteriorDay.FlatStyle = FlatStyle.System;
            InteriorDay.FormattingEnabled = true;
            InteriorDay.Location = new System.Drawing.Point(91, 27);
            InteriorDay.Name = "InteriorDay";
            InteriorDay.Size = new System.Drawing.Size(51, 21);
            InteriorDay.TabIndex = 30;
            // 
            // label49
            // 
            label49.AutoSize = true;
            label49.ForeColor = System.Drawing.SystemColors.ControlText;
            label49.Location = new System.Drawing.Point(185, 8);
            label49.Name = "label49";
            label49.Size = new System.Drawing.Size(32, 13);
            label49.TabIndex = 26;
            label49.Text = "Night";
            // 
            // HMCS
            // 
            HMCS.AutoSize = true;
            HMCS.ForeColor = System.Drawing.SystemColors.ControlText;
            HMCS.Location = new System.Drawing.Point(15, 165);
            HMCS.Name = "HMCS";
            HMCS.Size = new System.Drawing.Size(38, 13);
            HMCS.TabIndex = 26;
            HMCS.Text = "HMCS";
            // 
            // label50
            // 
            label50.AutoSize = true;
            label50.ForeColor = System.Drawing.SystemColors.ControlText;
            label50.Location = new System.Drawing.Point(14, 84);
            label50.Name = "label50";
            label50.Size = new System.Drawing.Size(67, 13);
            label50.TabIndex = 26;
            label50.Text = "Primary Data";
            // 
            // label53
            // 
            label53.AutoSize = true;
            label53.ForeColor = System.Drawing.SystemColors.ControlText;
            label53.Location = new System.Drawing.Point(15, 57);
            label53.Name = "label53";
            label53.Size = new System.Drawing.Size(61, 13);
            label53.TabIndex = 26;
            label53.Text = "Primary Inst";
            // 
            // label54
            // 
            label54.AutoSize = true;
            label54.ForeColor = System.Drawing.SystemColors.ControlText;
            label54.Location = new System.Drawing.Point(15, 30);
            label54.Name = "label54";
            label54.Size = new System.Drawing.Size(45, 13);
            label54.TabIndex = 26;
            label54.Text = "Console";
            // 
            // IdleRpm
            // 
            IdleRpm.BackColor = System.Drawing.Color.SkyBlue;
            IdleRpm.FlatStyle = FlatStyle.System;
            IdleRpm.FormattingEnabled = true;
            IdleRpm.Location = new System.Drawing.Point(189, 277);
            IdleRpm.Name = "IdleRpm";
            IdleRpm.Size = new System.Drawing.Size(65, 21);
            IdleRpm.TabIndex = 10;
            // 
            // extFuelTrans
            // 
            extFuelTrans.AutoSize = true;
            extFuelTrans.BackColor = System.Drawing.Color.Transparent;
            extFuelTrans.ForeColor = System.Drawing.SystemColors.ControlText;
            extFuelTrans.Location = new System.Drawing.Point(8, 328);
            extFuelTrans.Name = "extFuelTrans";
            extFuelTrans.Size = new System.Drawing.Size(121, 17);
            extFuelTrans.TabIndex = 8;
            extFuelTrans.Text = "Ext Fuel WNG FIRT";
            extFuelTrans.UseVisualStyleBackColor = false;
            // 
            // button4
            // 
            button4.BackColor = System.Drawing.Color.PaleTurquoise;
            button4.FlatStyle = FlatStyle.System;
            button4.Location = new System.Drawing.Point(462, 674);
            button4.Name = "button4";
            button4.Size = new System.Drawing.Size(60, 23);
            button4.TabIndex = 10;
            button4.Text = "Cancel";
            button4.UseVisualStyleBackColor = false;
            button4.Click += Close_Click;
            // 
            // button3
            // 
            button3.BackColor = System.Drawing.Color.PaleTurquoise;
            button3.FlatStyle = FlatStyle.System;
            button3.Location = new System.Drawing.Point(3, 674);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(113, 23);
            button3.TabIndex = 6;
            button3.Text = "Apply and Close";
            button3.UseVisualStyleBackColor = false;
            button3.Click += ApplyClose_Click;
            // 
            // MFDs
            // 
            MFDs.Controls.Add(panel2);
            MFDs.Location = new System.Drawing.Point(4, 22);
            MFDs.Name = "MFDs";
            MFDs.Size = new System.Drawing.Size(526, 700);
            MFDs.TabIndex = 9;
            MFDs.Text = "MFDs";
            MFDs.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.FromArgb(195, 220, 231);
            panel2.Controls.Add(groupBox5);
            panel2.Controls.Add(button12);
            panel2.Controls.Add(button16);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(526, 700);
            panel2.TabIndex = 6;
            // 
            // groupBox5
            // 
            groupBox5.BackColor = System.Drawing.Color.Transparent;
            groupBox5.Controls.Add(mslMfd);
            groupBox5.Controls.Add(dgftMfd);
            groupBox5.Controls.Add(agMfd);
            groupBox5.Controls.Add(aaMfd);
            groupBox5.Controls.Add(navMfd);
            groupBox5.Controls.Add(groupBox7);
            groupBox5.Controls.Add(groupBox6);
            groupBox5.Controls.Add(groupBox8);
            groupBox5.Controls.Add(groupBox9);
            groupBox5.Controls.Add(groupBox10);
            groupBox5.Controls.Add(label35);
            groupBox5.Controls.Add(label34);
            groupBox5.Controls.Add(label31);
            groupBox5.Controls.Add(label32);
            groupBox5.Location = new System.Drawing.Point(70, 33);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(377, 440);
            groupBox5.TabIndex = 23;
            groupBox5.TabStop = false;
            groupBox5.Text = "MFDs Defaults";
            // 
            // groupBox7
            // 
            groupBox7.BackColor = System.Drawing.Color.PowderBlue;
            groupBox7.Controls.Add(dgftRightOsb14);
            groupBox7.Controls.Add(label40);
            groupBox7.Controls.Add(dgftRightOsb12);
            groupBox7.Controls.Add(label41);
            groupBox7.Controls.Add(dgftLeftOsb12);
            groupBox7.Controls.Add(dgftRightOsb13);
            groupBox7.Controls.Add(dgftLeftOsb13);
            groupBox7.Controls.Add(dgftLeftOsb14);
            groupBox7.Controls.Add(dgftRightSelected);
            groupBox7.Controls.Add(dgftLeftSelected);
            groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
            groupBox7.Location = new System.Drawing.Point(25, 261);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(337, 68);
            groupBox7.TabIndex = 58;
            groupBox7.TabStop = false;
            groupBox7.Text = "DGFT";
            // 
            // dgftRightOsb14
            // 
            dgftRightOsb14.BackColor = System.Drawing.Color.SkyBlue;
            dgftRightOsb14.FlatStyle = FlatStyle.System;
            dgftRightOsb14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            dgftRightOsb14.FormattingEnabled = true;
            dgftRightOsb14.Location = new System.Drawing.Point(68, 37);
            dgftRightOsb14.Name = "dgftRightOsb14";
            dgftRightOsb14.Size = new System.Drawing.Size(63, 21);
            dgftRightOsb14.TabIndex = 31;
            dgftRightOsb14.SelectedIndexChanged += dgftRightOsb14_SelectedIndexChanged;
            // 
            // dgftRightOsb12
            // 
            dgftRightOsb12.BackColor = System.Drawing.Color.SkyBlue;
            dgftRightOsb12.FlatStyle = FlatStyle.System;
            dgftRightOsb12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            dgftRightOsb12.FormattingEnabled = true;
            dgftRightOsb12.Location = new System.Drawing.Point(206, 37);
            dgftRightOsb12.Name = "dgftRightOsb12";
            dgftRightOsb12.Size = new System.Drawing.Size(63, 21);
            dgftRightOsb12.TabIndex = 1;
            dgftRightOsb12.SelectedIndexChanged += dgftRightOsb12_SelectedIndexChanged;
            // 
            // dgftLeftOsb12
            // 
            dgftLeftOsb12.BackColor = System.Drawing.Color.SkyBlue;
            dgftLeftOsb12.FlatStyle = FlatStyle.System;
            dgftLeftOsb12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            dgftLeftOsb12.FormattingEnabled = true;
            dgftLeftOsb12.Location = new System.Drawing.Point(206, 10);
            dgftLeftOsb12.Name = "dgftLeftOsb12";
            dgftLeftOsb12.Size = new System.Drawing.Size(63, 21);
            dgftLeftOsb12.TabIndex = 13;
            dgftLeftOsb12.SelectedIndexChanged += dgftLeftOsb12_SelectedIndexChanged;
            // 
            // dgftRightOsb13
            // 
            dgftRightOsb13.BackColor = System.Drawing.Color.SkyBlue;
            dgftRightOsb13.FlatStyle = FlatStyle.System;
            dgftRightOsb13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            dgftRightOsb13.FormattingEnabled = true;
            dgftRightOsb13.Location = new System.Drawing.Point(137, 37);
            dgftRightOsb13.Name = "dgftRightOsb13";
            dgftRightOsb13.Size = new System.Drawing.Size(63, 21);
            dgftRightOsb13.TabIndex = 21;
            dgftRightOsb13.SelectedIndexChanged += dgftRightOsb13_SelectedIndexChanged;
            // 
            // dgftLeftOsb13
            // 
            dgftLeftOsb13.BackColor = System.Drawing.Color.SkyBlue;
            dgftLeftOsb13.FlatStyle = FlatStyle.System;
            dgftLeftOsb13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            dgftLeftOsb13.FormattingEnabled = true;
            dgftLeftOsb13.Location = new System.Drawing.Point(137, 10);
            dgftLeftOsb13.Name = "dgftLeftOsb13";
            dgftLeftOsb13.Size = new System.Drawing.Size(63, 21);
            dgftLeftOsb13.TabIndex = 23;
            dgftLeftOsb13.SelectedIndexChanged += dgftLeftOsb13_SelectedIndexChanged;
            // 
            // dgftLeftOsb14
            // 
            dgftLeftOsb14.BackColor = System.Drawing.Color.SkyBlue;
            dgftLeftOsb14.FlatStyle = FlatStyle.System;
            dgftLeftOsb14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            dgftLeftOsb14.FormattingEnabled = true;
            dgftLeftOsb14.Location = new System.Drawing.Point(68, 10);
            dgftLeftOsb14.Name = "dgftLeftOsb14";
            dgftLeftOsb14.Size = new System.Drawing.Size(63, 21);
            dgftLeftOsb14.TabIndex = 33;
            dgftLeftOsb14.SelectedIndexChanged += dgftLeftOsb14_SelectedIndexChanged;
            // 
            // dgftRightSelected
            // 
            dgftRightSelected.BackColor = System.Drawing.Color.SkyBlue;
            dgftRightSelected.FlatStyle = FlatStyle.System;
            dgftRightSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            dgftRightSelected.FormattingEnabled = true;
            dgftRightSelected.Location = new System.Drawing.Point(275, 37);
            dgftRightSelected.Name = "dgftRightSelected";
            dgftRightSelected.Size = new System.Drawing.Size(48, 21);
            dgftRightSelected.TabIndex = 41;
            // 
            // dgftLeftSelected
            // 
            dgftLeftSelected.BackColor = System.Drawing.Color.SkyBlue;
            dgftLeftSelected.FlatStyle = FlatStyle.System;
            dgftLeftSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            dgftLeftSelected.FormattingEnabled = true;
            dgftLeftSelected.Location = new System.Drawing.Point(275, 10);
            dgftLeftSelected.Name = "dgftLeftSelected";
            dgftLeftSelected.Size = new System.Drawing.Size(48, 21);
            dgftLeftSelected.TabIndex = 43;
            // 
            // groupBox6
            // 
            groupBox6.BackColor = System.Drawing.Color.PowderBlue;
            groupBox6.Controls.Add(agRightOsb14);
            groupBox6.Controls.Add(label36);
            groupBox6.Controls.Add(agRightOsb12);
            groupBox6.Controls.Add(label37);
            groupBox6.Controls.Add(agLeftOsb12);
            groupBox6.Controls.Add(agRightOsb13);
            groupBox6.Controls.Add(agLeftOsb13);
            groupBox6.Controls.Add(agLeftOsb14);
            groupBox6.Controls.Add(agRightSelected);
            groupBox6.Controls.Add(agLeftSelected);
            groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
            groupBox6.Location = new System.Drawing.Point(23, 187);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(337, 68);
            groupBox6.TabIndex = 56;
            groupBox6.TabStop = false;
            groupBox6.Text = "AG";
            // 
            // agRightOsb14
            // 
            agRightOsb14.BackColor = System.Drawing.Color.SkyBlue;
            agRightOsb14.FlatStyle = FlatStyle.System;
            agRightOsb14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            agRightOsb14.FormattingEnabled = true;
            agRightOsb14.Location = new System.Drawing.Point(68, 37);
            agRightOsb14.Name = "agRightOsb14";
            agRightOsb14.Size = new System.Drawing.Size(63, 21);
            agRightOsb14.TabIndex = 31;
            agRightOsb14.SelectedIndexChanged += agRightOsb14_SelectedIndexChanged;
            // 
            // agRightOsb12
            // 
            agRightOsb12.BackColor = System.Drawing.Color.SkyBlue;
            agRightOsb12.FlatStyle = FlatStyle.System;
            agRightOsb12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            agRightOsb12.FormattingEnabled = true;
            agRightOsb12.Location = new System.Drawing.Point(206, 37);
            agRightOsb12.Name = "agRightOsb12";
            agRightOsb12.Size = new System.Drawing.Size(63, 21);
            agRightOsb12.TabIndex = 1;
            agRightOsb12.SelectedIndexChanged += agRightOsb12_SelectedIndexChanged;
            // 
            // agLeftOsb12
            // 
            agLeftOsb12.BackColor = System.Drawing.Color.SkyBlue;
            agLeftOsb12.FlatStyle = FlatStyle.System;
            agLeftOsb12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            agLeftOsb12.FormattingEnabled = true;
            agLeftOsb12.Location = new System.Drawing.Point(206, 10);
            agLeftOsb12.Name = "agLeftOsb12";
            agLeftOsb12.Size = new System.Drawing.Size(63, 21);
            agLeftOsb12.TabIndex = 13;
            agLeftOsb12.SelectedIndexChanged += agLeftOsb12_SelectedIndexChanged;
            // 
            // agRightOsb13
            // 
            agRightOsb13.BackColor = System.Drawing.Color.SkyBlue;
            agRightOsb13.FlatStyle = FlatStyle.System;
            agRightOsb13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            agRightOsb13.FormattingEnabled = true;
            agRightOsb13.Location = new System.Drawing.Point(137, 37);
            agRightOsb13.Name = "agRightOsb13";
            agRightOsb13.Size = new System.Drawing.Size(63, 21);
            agRightOsb13.TabIndex = 21;
            agRightOsb13.SelectedIndexChanged += agRightOsb13_SelectedIndexChanged;
            // 
            // agLeftOsb13
            // 
            agLeftOsb13.BackColor = System.Drawing.Color.SkyBlue;
            agLeftOsb13.FlatStyle = FlatStyle.System;
            agLeftOsb13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            agLeftOsb13.FormattingEnabled = true;
            agLeftOsb13.Location = new System.Drawing.Point(137, 10);
            agLeftOsb13.Name = "agLeftOsb13";
            agLeftOsb13.Size = new System.Drawing.Size(63, 21);
            agLeftOsb13.TabIndex = 23;
            agLeftOsb13.SelectedIndexChanged += agLeftOsb13_SelectedIndexChanged;
            // 
            // agLeftOsb14
            // 
            agLeftOsb14.BackColor = System.Drawing.Color.SkyBlue;
            agLeftOsb14.FlatStyle = FlatStyle.System;
            agLeftOsb14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            agLeftOsb14.FormattingEnabled = true;
            agLeftOsb14.Location = new System.Drawing.Point(68, 10);
            agLeftOsb14.Name = "agLeftOsb14";
            agLeftOsb14.Size = new System.Drawing.Size(63, 21);
            agLeftOsb14.TabIndex = 33;
            agLeftOsb14.SelectedIndexChanged += agLeftOsb14_SelectedIndexChanged;
            // 
            // agRightSelected
            // 
            agRightSelected.BackColor = System.Drawing.Color.SkyBlue;
            agRightSelected.FlatStyle = FlatStyle.System;
            agRightSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            agRightSelected.FormattingEnabled = true;
            agRightSelected.Location = new System.Drawing.Point(275, 37);
            agRightSelected.Name = "agRightSelected";
            agRightSelected.Size = new System.Drawing.Size(48, 21);
            agRightSelected.TabIndex = 41;
            // 
            // agLeftSelected
            // 
            agLeftSelected.BackColor = System.Drawing.Color.SkyBlue;
            agLeftSelected.FlatStyle = FlatStyle.System;
            agLeftSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            agLeftSelected.FormattingEnabled = true;
            agLeftSelected.Location = new System.Drawing.Point(275, 10);
            agLeftSelected.Name = "agLeftSelected";
            agLeftSelected.Size = new System.Drawing.Size(48, 21);
            agLeftSelected.TabIndex = 43;
            // 
            // groupBox8
            // 
            groupBox8.BackColor = System.Drawing.Color.PowderBlue;
            groupBox8.Controls.Add(mslRightOsb14);
            groupBox8.Controls.Add(label38);
            groupBox8.Controls.Add(mslRightOsb12);
            groupBox8.Controls.Add(label39);
            groupBox8.Controls.Add(mslLeftOsb12);
            groupBox8.Controls.Add(mslRightOsb13);
            groupBox8.Controls.Add(mslLeftOsb13);
            groupBox8.Controls.Add(mslLeftOsb14);
            groupBox8.Controls.Add(mslRightSelected);
            groupBox8.Controls.Add(mslLeftSelected);
            groupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
            groupBox8.Location = new System.Drawing.Point(25, 335);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(337, 68);
            groupBox8.TabIndex = 57;
            groupBox8.TabStop = false;
            groupBox8.Text = "MSL";
            // 
            // mslRightOsb14
            // 
            mslRightOsb14.BackColor = System.Drawing.Color.SkyBlue;
            mslRightOsb14.FlatStyle = FlatStyle.System;
            mslRightOsb14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            mslRightOsb14.FormattingEnabled = true;
            mslRightOsb14.Location = new System.Drawing.Point(68, 37);
            mslRightOsb14.Name = "mslRightOsb14";
            mslRightOsb14.Size = new System.Drawing.Size(63, 21);
            mslRightOsb14.TabIndex = 31;
            mslRightOsb14.SelectedIndexChanged += mslRightOsb14_SelectedIndexChanged;
            // 
            // mslRightOsb12
            // 
            mslRightOsb12.BackColor = System.Drawing.Color.SkyBlue;
            mslRightOsb12.FlatStyle = FlatStyle.System;
            mslRightOsb12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            mslRightOsb12.FormattingEnabled = true;
            mslRightOsb12.Location = new System.Drawing.Point(206, 37);
            mslRightOsb12.Name = "mslRightOsb12";
            mslRightOsb12.Size = new System.Drawing.Size(63, 21);
            mslRightOsb12.TabIndex = 1;
            mslRightOsb12.SelectedIndexChanged += mslRightOsb12_SelectedIndexChanged;
            // 
            // mslLeftOsb12
            // 
            mslLeftOsb12.BackColor = System.Drawing.Color.SkyBlue;
            mslLeftOsb12.FlatStyle = FlatStyle.System;
            mslLeftOsb12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            mslLeftOsb12.FormattingEnabled = true;
            mslLeftOsb12.Location = new System.Drawing.Point(206, 10);
            mslLeftOsb12.Name = "mslLeftOsb12";
            mslLeftOsb12.Size = new System.Drawing.Size(63, 21);
            mslLeftOsb12.TabIndex = 13;
            mslLeftOsb12.SelectedIndexChanged += mslLeftOsb12_SelectedIndexChanged;
            // 
            // mslRightOsb13
            // 
            mslRightOsb13.BackColor = System.Drawing.Color.SkyBlue;
            mslRightOsb13.FlatStyle = FlatStyle.System;
            mslRightOsb13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            mslRightOsb13.FormattingEnabled = true;
            mslRightOsb13.Location = new System.Drawing.Point(137, 37);
            mslRightOsb13.Name = "mslRightOsb13";
            mslRightOsb13.Size = new System.Drawing.Size(63, 21);
            mslRightOsb13.TabIndex = 21;
            mslRightOsb13.SelectedIndexChanged += mslRightOsb13_SelectedIndexChanged;
            // 
            // mslLeftOsb13
            // 
            mslLeftOsb13.BackColor = System.Drawing.Color.SkyBlue;
            mslLeftOsb13.FlatStyle = FlatStyle.System;
            mslLeftOsb13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            mslLeftOsb13.FormattingEnabled = true;
            mslLeftOsb13.Location = new System.Drawing.Point(137, 10);
            mslLeftOsb13.Name = "mslLeftOsb13";
            mslLeftOsb13.Size = new System.Drawing.Size(63, 21);
            mslLeftOsb13.TabIndex = 23;
            mslLeftOsb13.SelectedIndexChanged += mslLeftOsb13_SelectedIndexChanged;
            // 
            // mslLeftOsb14
            // 
            mslLeftOsb14.BackColor = System.Drawing.Color.SkyBlue;
            mslLeftOsb14.FlatStyle = FlatStyle.System;
            mslLeftOsb14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            mslLeftOsb14.FormattingEnabled = true;
            mslLeftOsb14.Location = new System.Drawing.Point(68, 10);
            mslLeftOsb14.Name = "mslLeftOsb14";
            mslLeftOsb14.Size = new System.Drawing.Size(63, 21);
            mslLeftOsb14.TabIndex = 33;
            mslLeftOsb14.SelectedIndexChanged += mslLeftOsb14_SelectedIndexChanged;
            // 
            // mslRightSelected
            // 
            mslRightSelected.BackColor = System.Drawing.Color.SkyBlue;
            mslRightSelected.FlatStyle = FlatStyle.System;
            mslRightSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            mslRightSelected.FormattingEnabled = true;
            mslRightSelected.Location = new System.Drawing.Point(275, 37);
            mslRightSelected.Name = "mslRightSelected";
            mslRightSelected.Size = new System.Drawing.Size(48, 21);
            mslRightSelected.TabIndex = 41;
            // 
            // mslLeftSelected
            // 
            mslLeftSelected.BackColor = System.Drawing.Color.SkyBlue;
            mslLeftSelected.FlatStyle = FlatStyle.System;
            mslLeftSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            mslLeftSelected.FormattingEnabled = true;
            mslLeftSelected.Location = new System.Drawing.Point(275, 10);
            mslLeftSelected.Name = "mslLeftSelected";
            mslLeftSelected.Size = new System.Drawing.Size(48, 21);
            mslLeftSelected.TabIndex = 43;
            // 
            // groupBox9
            // 
            groupBox9.BackColor = System.Drawing.Color.PowderBlue;
            groupBox9.Controls.Add(aaRightOsb14);
            groupBox9.Controls.Add(label42);
            groupBox9.Controls.Add(aaRightOsb12);
            groupBox9.Controls.Add(label45);
            groupBox9.Controls.Add(aaLeftOsb12);
            groupBox9.Controls.Add(aaRightOsb13);
            groupBox9.Controls.Add(aaLeftOsb13);
            groupBox9.Controls.Add(aaLeftOsb14);
            groupBox9.Controls.Add(aaRightSelected);
            groupBox9.Controls.Add(aaLeftSelected);
            groupBox9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
            groupBox9.Location = new System.Drawing.Point(25, 113);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new System.Drawing.Size(337, 68);
            groupBox9.TabIndex = 59;
            groupBox9.TabStop = false;
            groupBox9.Text = "AA";
            // 
            // aaRightOsb14
            // 
            aaRightOsb14.BackColor = System.Drawing.Color.SkyBlue;
            aaRightOsb14.FlatStyle = FlatStyle.System;
            aaRightOsb14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            aaRightOsb14.FormattingEnabled = true;
            aaRightOsb14.Location = new System.Drawing.Point(68, 37);
            aaRightOsb14.Name = "aaRightOsb14";
            aaRightOsb14.Size = new System.Drawing.Size(63, 21);
            aaRightOsb14.TabIndex = 31;
            aaRightOsb14.SelectedIndexChanged += aaRightOsb14_SelectedIndexChanged;
            // 
            // aaRightOsb12
            // 
            aaRightOsb12.BackColor = System.Drawing.Color.SkyBlue;
            aaRightOsb12.FlatStyle = FlatStyle.System;
            aaRightOsb12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            aaRightOsb12.FormattingEnabled = true;
            aaRightOsb12.Location = new System.Drawing.Point(206, 37);
            aaRightOsb12.Name = "aaRightOsb12";
            aaRightOsb12.Size = new System.Drawing.Size(63, 21);
            aaRightOsb12.TabIndex = 1;
            aaRightOsb12.SelectedIndexChanged += aaRightOsb12_SelectedIndexChanged;
            // 
            // aaLeftOsb12
            // 
            aaLeftOsb12.BackColor = System.Drawing.Color.SkyBlue;
            aaLeftOsb12.FlatStyle = FlatStyle.System;
            aaLeftOsb12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            aaLeftOsb12.FormattingEnabled = true;
            aaLeftOsb12.Location = new System.Drawing.Point(206, 10);
            aaLeftOsb12.Name = "aaLeftOsb12";
            aaLeftOsb12.Size = new System.Drawing.Size(63, 21);
            aaLeftOsb12.TabIndex = 13;
            aaLeftOsb12.SelectedIndexChanged += aaLeftOsb12_SelectedIndexChanged;
            // 
            // aaRightOsb13
            // 
            aaRightOsb13.BackColor = System.Drawing.Color.SkyBlue;
            aaRightOsb13.FlatStyle = FlatStyle.System;
            aaRightOsb13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            aaRightOsb13.FormattingEnabled = true;
            aaRightOsb13.Location = new System.Drawing.Point(137, 37);
            aaRightOsb13.Name = "aaRightOsb13";
            aaRightOsb13.Size = new System.Drawing.Size(63, 21);
            aaRightOsb13.TabIndex = 21;
            aaRightOsb13.SelectedIndexChanged += aaRightOsb13_SelectedIndexChanged;
            // 
            // aaLeftOsb13
            // 
            aaLeftOsb13.BackColor = System.Drawing.Color.SkyBlue;
            aaLeftOsb13.FlatStyle = FlatStyle.System;
            aaLeftOsb13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            aaLeftOsb13.FormattingEnabled = true;
            aaLeftOsb13.Location = new System.Drawing.Point(137, 10);
            aaLeftOsb13.Name = "aaLeftOsb13";
            aaLeftOsb13.Size = new System.Drawing.Size(63, 21);
            aaLeftOsb13.TabIndex = 23;
            aaLeftOsb13.SelectedIndexChanged += aaLeftOsb13_SelectedIndexChanged;
            // 
            // aaLeftOsb14
            // 
            aaLeftOsb14.BackColor = System.Drawing.Color.SkyBlue;
            aaLeftOsb14.FlatStyle = FlatStyle.System;
            aaLeftOsb14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            aaLeftOsb14.FormattingEnabled = true;
            aaLeftOsb14.Location = new System.Drawing.Point(68, 10);
            aaLeftOsb14.Name = "aaLeftOsb14";
            aaLeftOsb14.Size = new System.Drawing.Size(63, 21);
            aaLeftOsb14.TabIndex = 33;
            aaLeftOsb14.SelectedIndexChanged += aaLeftOsb14_SelectedIndexChanged;
            // 
            // aaRightSelected
            // 
            aaRightSelected.BackColor = System.Drawing.Color.SkyBlue;
            aaRightSelected.FlatStyle = FlatStyle.System;
            aaRightSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            aaRightSelected.FormattingEnabled = true;
            aaRightSelected.Location = new System.Drawing.Point(275, 37);
            aaRightSelected.Name = "aaRightSelected";
            aaRightSelected.Size = new System.Drawing.Size(48, 21);
            aaRightSelected.TabIndex = 41;
            // 
            // aaLeftSelected
            // 
            aaLeftSelected.BackColor = System.Drawing.Color.SkyBlue;
            aaLeftSelected.FlatStyle = FlatStyle.System;
            aaLeftSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            aaLeftSelected.FormattingEnabled = true;
            aaLeftSelected.Location = new System.Drawing.Point(275, 10);
            aaLeftSelected.Name = "aaLeftSelected";
            aaLeftSelected.Size = new System.Drawing.Size(48, 21);
            aaLeftSelected.TabIndex = 43;
            // 
            // groupBox10
            // 
            groupBox10.BackColor = System.Drawing.Color.PowderBlue;
            groupBox10.Controls.Add(navRightOsb14);
            groupBox10.Controls.Add(label44);
            groupBox10.Controls.Add(navRightOsb12);
            groupBox10.Controls.Add(label43);
            groupBox10.Controls.Add(navLeftOsb12);
            groupBox10.Controls.Add(navRightOsb13);
            groupBox10.Controls.Add(navLeftOsb13);
            groupBox10.Controls.Add(navLeftOsb14);
            groupBox10.Controls.Add(navRightSelected);
            groupBox10.Controls.Add(navLeftSelected);
            groupBox10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
            groupBox10.Location = new System.Drawing.Point(23, 39);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new System.Drawing.Size(337, 68);
            groupBox10.TabIndex = 55;
            groupBox10.TabStop = false;
            groupBox10.Text = "NAV";
            // 
            // navRightOsb14
            // 
            navRightOsb14.BackColor = System.Drawing.Color.SkyBlue;
            navRightOsb14.FlatStyle = FlatStyle.System;
            navRightOsb14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            navRightOsb14.FormattingEnabled = true;
            navRightOsb14.Location = new System.Drawing.Point(68, 37);
            navRightOsb14.Name = "navRightOsb14";
            navRightOsb14.Size = new System.Drawing.Size(63, 21);
            navRightOsb14.TabIndex = 31;
            navRightOsb14.SelectedIndexChanged += navRightOsb14_SelectedIndexChanged;
            // 
            // navRightOsb12
            // 
            navRightOsb12.BackColor = System.Drawing.Color.SkyBlue;
            navRightOsb12.FlatStyle = FlatStyle.System;
            navRightOsb12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            navRightOsb12.FormattingEnabled = true;
            navRightOsb12.Location = new System.Drawing.Point(206, 37);
            navRightOsb12.Name = "navRightOsb12";
            navRightOsb12.Size = new System.Drawing.Size(63, 21);
            navRightOsb12.TabIndex = 1;
            navRightOsb12.SelectedIndexChanged += navRightOsb12_SelectedIndexChanged;
            // 
            // navLeftOsb12
            // 
            navLeftOsb12.BackColor = System.Drawing.Color.SkyBlue;
            navLeftOsb12.FlatStyle = FlatStyle.System;
            navLeftOsb12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            navLeftOsb12.FormattingEnabled = true;
            navLeftOsb12.Location = new System.Drawing.Point(206, 10);
            navLeftOsb12.Name = "navLeftOsb12";
            navLeftOsb12.Size = new System.Drawing.Size(63, 21);
            navLeftOsb12.TabIndex = 13;
            navLeftOsb12.SelectedIndexChanged += navLeftOsb12_SelectedIndexChanged;
            // 
            // navRightOsb13
            // 
            navRightOsb13.BackColor = System.Drawing.Color.SkyBlue;
            navRightOsb13.FlatStyle = FlatStyle.System;
            navRightOsb13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            navRightOsb13.FormattingEnabled = true;
            navRightOsb13.Location = new System.Drawing.Point(137, 37);
            navRightOsb13.Name = "navRightOsb13";
            navRightOsb13.Size = new System.Drawing.Size(63, 21);
            navRightOsb13.TabIndex = 21;
            navRightOsb13.SelectedIndexChanged += navRightOsb13_SelectedIndexChanged;
            // 
            // navLeftOsb13
            // 
            navLeftOsb13.BackColor = System.Drawing.Color.SkyBlue;
            navLeftOsb13.FlatStyle = FlatStyle.System;
            navLeftOsb13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            navLeftOsb13.FormattingEnabled = true;
            navLeftOsb13.Location = new System.Drawing.Point(137, 10);
            navLeftOsb13.Name = "navLeftOsb13";
            navLeftOsb13.Size = new System.Drawing.Size(63, 21);
            navLeftOsb13.TabIndex = 23;
            navLeftOsb13.SelectedIndexChanged += navLeftOsb13_SelectedIndexChanged;
            // 
            // navLeftOsb14
            // 
            navLeftOsb14.BackColor = System.Drawing.Color.SkyBlue;
            navLeftOsb14.FlatStyle = FlatStyle.System;
            navLeftOsb14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            navLeftOsb14.FormattingEnabled = true;
            navLeftOsb14.Location = new System.Drawing.Point(68, 10);
            navLeftOsb14.Name = "navLeftOsb14";
            navLeftOsb14.Size = new System.Drawing.Size(63, 21);
            navLeftOsb14.TabIndex = 33;
            navLeftOsb14.SelectedIndexChanged += navLeftOsb14_SelectedIndexChanged;
            // 
            // navRightSelected
            // 
            navRightSelected.BackColor = System.Drawing.Color.SkyBlue;
            navRightSelected.FlatStyle = FlatStyle.System;
            navRightSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            navRightSelected.FormattingEnabled = true;
            navRightSelected.Location = new System.Drawing.Point(275, 37);
            navRightSelected.Name = "navRightSelected";
            navRightSelected.Size = new System.Drawing.Size(48, 21);
            navRightSelected.TabIndex = 41;
            // 
            // navLeftSelected
            // 
            navLeftSelected.BackColor = System.Drawing.Color.SkyBlue;
            navLeftSelected.FlatStyle = FlatStyle.System;
            navLeftSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            navLeftSelected.FormattingEnabled = true;
            navLeftSelected.Location = new System.Drawing.Point(275, 10);
            navLeftSelected.Name = "navLeftSelected";
            navLeftSelected.Size = new System.Drawing.Size(48, 21);
            navLeftSelected.TabIndex = 43;
            // 
            // button12
            // 
            button12.BackColor = System.Drawing.Color.PaleTurquoise;
            button12.FlatStyle = FlatStyle.System;
            button12.Location = new System.Drawing.Point(462, 674);
            button12.Name = "button12";
            button12.Size = new System.Drawing.Size(60, 23);
            button12.TabIndex = 10;
            button12.Text = "Cancel";
            button12.UseVisualStyleBackColor = false;
            button12.Click += Close_Click;
            // 
            // button16
            // 
            button16.BackColor = System.Drawing.Color.PaleTurquoise;
            button16.FlatStyle = FlatStyle.System;
            button16.Location = new System.Drawing.Point(3, 674);
            button16.Name = "button16";
            button16.Size = new System.Drawing.Size(113, 23);
            button16.TabIndex = 6;
            button16.Text = "Apply and Close";
            button16.UseVisualStyleBackColor = false;
            button16.Click += ApplyClose_Click;
            // 
            // CMDS
            // 
            CMDS.BackColor = System.Drawing.Color.FromArgb(195, 220, 231);
            CMDS.Controls.Add(groupBox23);
            CMDS.Controls.Add(button20);
            CMDS.Controls.Add(button21);
            CMDS.Controls.Add(label183);
            CMDS.ForeColor = System.Drawing.Color.FromArgb(195, 220, 231);
            CMDS.Location = new System.Drawing.Point(4, 22);
            CMDS.Name = "CMDS";
            CMDS.Padding = new Padding(3);
            CMDS.Size = new System.Drawing.Size(526, 700);
            CMDS.TabIndex = 10;
            CMDS.Text = "CMDS";
            // 
            // groupBox23
            // 
            groupBox23.Controls.Add(groupBox25);
            groupBox23.Controls.Add(groupBox24);
            groupBox23.Controls.Add(groupBox26);
            groupBox23.Controls.Add(groupBox22);
            groupBox23.Controls.Add(label195);
            groupBox23.Controls.Add(label199);
            groupBox23.Controls.Add(label196);
            groupBox23.Controls.Add(label198);
            groupBox23.Controls.Add(label197);
            groupBox23.Controls.Add(groupBox27);
            groupBox23.Controls.Add(groupBox28);
            groupBox23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
            groupBox23.Location = new System.Drawing.Point(10, 173);
            groupBox23.Name = "groupBox23";
            groupBox23.Size = new System.Drawing.Size(507, 355);
            groupBox23.TabIndex = 115;
            groupBox23.TabStop = false;
            groupBox23.Text = "CMDS";
            // 
            // groupBox25
            // 
            groupBox25.BackColor = System.Drawing.Color.PowderBlue;
            groupBox25.Controls.Add(label88);
            groupBox25.Controls.Add(cmdsFlareSalvoIntv4);
            groupBox25.Controls.Add(label87);
            groupBox25.Controls.Add(label86);
            groupBox25.Controls.Add(cmdsProg4);
            groupBox25.Controls.Add(label171);
            groupBox25.Controls.Add(cmdsChaffBurstIntv4);
            groupBox25.Controls.Add(label172);
            groupBox25.Controls.Add(cmdsChaffSalvoIntv4);
            groupBox25.Controls.Add(cmdsFlareBurstQty4);
            groupBox25.Controls.Add(cmdsFlareSalvoQty4);
            groupBox25.Controls.Add(cmdsFlareBurstIntv4);
            groupBox25.Controls.Add(cmdsChaffBurstQty4);
            groupBox25.Controls.Add(cmdsChaffSalvoQty4);
            groupBox25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 177);
            groupBox25.Location = new System.Drawing.Point(36, 188);
            groupBox25.Name = "groupBox25";
            groupBox25.Size = new System.Drawing.Size(465, 52);
            groupBox25.TabIndex = 186;
            groupBox25.TabStop = false;
            // 
            // label88
            // 
            label88.AutoSize = true;
            label88.ForeColor = System.Drawing.SystemColors.ControlText;
            label88.Location = new System.Drawing.Point(31, 20);
            label88.Name = "label88";
            label88.Size = new System.Drawing.Size(13, 13);
            label88.TabIndex = 201;
            label88.Text = "4";
            // 
            // label87
            // 
            label87.AutoSize = true;
    }
}
