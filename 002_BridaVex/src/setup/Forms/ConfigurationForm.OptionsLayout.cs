/*
 * Sets the location, size, tab order, colors, text and tooltip of each configuration form control,
 * and wires the change and click handlers for several of them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.IO.Compression;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;

using BridaVex;
using Newtonsoft.Json;
using Color = System.Drawing.Color;
using Rectangle = System.Drawing.Rectangle;
using Point = System.Drawing.Point;
using System.Windows;
using MessageBox = System.Windows.Forms.MessageBox;
using Microsoft.VisualBasic;


namespace BridaVex.setup.Forms
{
    public partial class ConfigurationForm : Form
    {




        /// <summary>
        /// Long tooltips come from the form's resources through a ComponentResourceManager. The
        /// controls and toolTip1 must already exist before this runs, because it only sets their
        /// properties and never creates them.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.globalGroundRange.Location = new System.Drawing.Point(166, 46);
            this.globalGroundRange.Name = "globalGroundRange";
            this.globalGroundRange.Size = new System.Drawing.Size(95, 21);
            this.globalGroundRange.TabIndex = 3;
            this.toolTip1.SetToolTip(this.globalGroundRange, "Global range for all groun targets");
            // 
            // threatsGroundWp
            // 
            this.threatsGroundWp.BackColor = System.Drawing.Color.SkyBlue;
            this.threatsGroundWp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.threatsGroundWp.FormattingEnabled = true;
            this.threatsGroundWp.Location = new System.Drawing.Point(166, 73);
            this.threatsGroundWp.Name = "threatsGroundWp";
            this.threatsGroundWp.Size = new System.Drawing.Size(95, 21);
            this.threatsGroundWp.TabIndex = 3;
            this.toolTip1.SetToolTip(this.threatsGroundWp, resources.GetString("threatsGroundWp.ToolTip"));
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label23.Location = new System.Drawing.Point(14, 22);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(118, 13);
            this.label23.TabIndex = 2;
            this.label23.Text = "Max Number of Threats";
            this.toolTip1.SetToolTip(this.label23, "Reported Ground units");
            // 
            // threatsGroundCount
            // 
            this.threatsGroundCount.BackColor = System.Drawing.Color.SkyBlue;
            this.threatsGroundCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.threatsGroundCount.FormattingEnabled = true;
            this.threatsGroundCount.Location = new System.Drawing.Point(166, 19);
            this.threatsGroundCount.Name = "threatsGroundCount";
            this.threatsGroundCount.Size = new System.Drawing.Size(95, 21);
            this.threatsGroundCount.TabIndex = 3;
            this.toolTip1.SetToolTip(this.threatsGroundCount, "Number of Ground threats to report");
            // 
            // useGlobalGroundRange
            // 
            this.useGlobalGroundRange.AutoSize = true;
            this.useGlobalGroundRange.BackColor = System.Drawing.Color.Transparent;
            this.useGlobalGroundRange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.useGlobalGroundRange.Location = new System.Drawing.Point(15, 49);
            this.useGlobalGroundRange.Name = "useGlobalGroundRange";
            this.useGlobalGroundRange.Size = new System.Drawing.Size(136, 17);
            this.useGlobalGroundRange.TabIndex = 11;
            this.useGlobalGroundRange.Text = "Use Max Global Range";
            this.toolTip1.SetToolTip(this.useGlobalGroundRange, "Use the Global Ground range for all ground threats.\r\nOtherwise range will be cal" +
        "culated according to:\r\n\'Max ground threat range * 1.5\', where \'Max ground range\' " +
        "\r\nis BMS range for that threat/weapon");
            this.useGlobalGroundRange.UseVisualStyleBackColor = false;
            this.useGlobalGroundRange.CheckedChanged += new System.EventHandler(this.useGlobalGroundRange_CheckedChanged);
            // 
            // selectGroundWP
            // 
            this.selectGroundWP.AutoSize = true;
            this.selectGroundWP.BackColor = System.Drawing.Color.Transparent;
            this.selectGroundWP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.selectGroundWP.Location = new System.Drawing.Point(15, 102);
            this.selectGroundWP.Name = "selectGroundWP";
            this.selectGroundWP.Size = new System.Drawing.Size(223, 17);
            this.selectGroundWP.TabIndex = 11;
            this.selectGroundWP.Text = "Select the \'Start Wp\' after entering to ICP.";
            this.toolTip1.SetToolTip(this.selectGroundWP, "Select \'Start WP\' after reporting the threats \r\nand entering to the nav system w" +
        "hen using \r\nthe Set/Get... commands\r\n");
            this.selectGroundWP.UseVisualStyleBackColor = false;
            // 
            // VolumeStep
            // 
            this.VolumeStep.BackColor = System.Drawing.Color.SkyBlue;
            this.VolumeStep.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.VolumeStep.FormattingEnabled = true;
            this.VolumeStep.Location = new System.Drawing.Point(371, 115);
            this.VolumeStep.Name = "VolumeStep";
            this.VolumeStep.Size = new System.Drawing.Size(77, 21);
            this.VolumeStep.TabIndex = 26;
            this.toolTip1.SetToolTip(this.VolumeStep, "Volume step for vocal sommand to change\r\nsystem volume");
            // 
            // EnableLaseCode
            // 
            this.EnableLaseCode.AutoSize = true;
            this.EnableLaseCode.BackColor = System.Drawing.Color.Transparent;
            this.EnableLaseCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.EnableLaseCode.Location = new System.Drawing.Point(263, 124);
            this.EnableLaseCode.Name = "EnableLaseCode";
            this.EnableLaseCode.Size = new System.Drawing.Size(79, 17);
            this.EnableLaseCode.TabIndex = 39;
            this.EnableLaseCode.Text = "Laser code";
            this.toolTip1.SetToolTip(this.EnableLaseCode, "Ask if Laser code was set.\r\n\'Laser code is set\' will clear this.\r\nor \'Set laser/" +
        "body code\'\r\n");
            this.EnableLaseCode.UseVisualStyleBackColor = false;
            // 
            // ExtLights
            // 
            this.ExtLights.AutoSize = true;
            this.ExtLights.BackColor = System.Drawing.Color.Transparent;
            this.ExtLights.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ExtLights.Location = new System.Drawing.Point(8, 421);
            this.ExtLights.Name = "ExtLights";
            this.ExtLights.Size = new System.Drawing.Size(95, 17);
            this.ExtLights.TabIndex = 18;
            this.ExtLights.Text = "External Lights";
            this.toolTip1.SetToolTip(this.ExtLights, "Turn External Lights on");
            this.ExtLights.UseVisualStyleBackColor = false;
            this.ExtLights.CheckedChanged += new System.EventHandler(this.ExtLights_CheckedChanged);
            // 
            // ExtLightsFlash
            // 
            this.ExtLightsFlash.AutoSize = true;
            this.ExtLightsFlash.BackColor = System.Drawing.Color.Transparent;
            this.ExtLightsFlash.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ExtLightsFlash.Location = new System.Drawing.Point(8, 444);
            this.ExtLightsFlash.Name = "ExtLightsFlash";
            this.ExtLightsFlash.Size = new System.Drawing.Size(123, 17);
            this.ExtLightsFlash.TabIndex = 19;
            this.ExtLightsFlash.Text = "External Lights Flash";
            this.toolTip1.SetToolTip(this.ExtLightsFlash, "External Lights Flash");
            this.ExtLightsFlash.UseVisualStyleBackColor = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label27.ForeColor = System.Drawing.Color.Firebrick;
            this.label27.Location = new System.Drawing.Point(187, 239);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(85, 18);
            this.label27.TabIndex = 21;
            this.label27.Text = "Donations";
            this.toolTip1.SetToolTip(this.label27, "When reached, more idle detent fwd");
            // 
            // airwatchInterval
            // 
            this.airwatchInterval.BackColor = System.Drawing.Color.SkyBlue;
            this.airwatchInterval.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.airwatchInterval.FormattingEnabled = true;
            this.airwatchInterval.Location = new System.Drawing.Point(164, 51);
            this.airwatchInterval.Name = "airwatchInterval";
            this.airwatchInterval.Size = new System.Drawing.Size(95, 21);
            this.airwatchInterval.TabIndex = 15;
            this.toolTip1.SetToolTip(this.airwatchInterval, "Report interval");
            // 
            // Interval
            // 
            this.Interval.AutoSize = true;
            this.Interval.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Interval.Location = new System.Drawing.Point(14, 53);
            this.Interval.Name = "Interval";
            this.Interval.Size = new System.Drawing.Size(76, 13);
            this.Interval.TabIndex = 0;
            this.Interval.Text = "Check Interval";
            this.toolTip1.SetToolTip(this.Interval, "Reporter Air threats");
            // 
            // airwatchRange
            // 
            this.airwatchRange.BackColor = System.Drawing.Color.SkyBlue;
            this.airwatchRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.airwatchRange.FormattingEnabled = true;
            this.airwatchRange.Location = new System.Drawing.Point(163, 78);
            this.airwatchRange.Name = "airwatchRange";
            this.airwatchRange.Size = new System.Drawing.Size(95, 21);
            this.airwatchRange.TabIndex = 1;
            this.toolTip1.SetToolTip(this.airwatchRange, "Max Air threats radius to report");
            // 
            // enableAirWatch
            // 
            this.enableAirWatch.AutoSize = true;
            this.enableAirWatch.BackColor = System.Drawing.Color.Transparent;
            this.enableAirWatch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.enableAirWatch.Location = new System.Drawing.Point(17, 25);
            this.enableAirWatch.Name = "enableAirWatch";
            this.enableAirWatch.Size = new System.Drawing.Size(59, 17);
            this.enableAirWatch.TabIndex = 12;
            this.enableAirWatch.Text = "Enable";
            this.toolTip1.SetToolTip(this.enableAirWatch, "Constantly check for air threats");
            this.enableAirWatch.UseVisualStyleBackColor = false;
            this.enableAirWatch.CheckedChanged += new System.EventHandler(this.enableAirWatch_CheckedChanged);
            // 
            // airwatchCount
            // 
            this.airwatchCount.BackColor = System.Drawing.Color.SkyBlue;
            this.airwatchCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.airwatchCount.FormattingEnabled = true;
            this.airwatchCount.Location = new System.Drawing.Point(163, 105);
            this.airwatchCount.Name = "airwatchCount";
            this.airwatchCount.Size = new System.Drawing.Size(95, 21);
            this.airwatchCount.TabIndex = 17;
            this.toolTip1.SetToolTip(this.airwatchCount, "Max number of Air threats to report.");
            // 
            // fenceInLightsOff
            // 
            this.fenceInLightsOff.AutoSize = true;
            this.fenceInLightsOff.BackColor = System.Drawing.Color.Transparent;
            this.fenceInLightsOff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fenceInLightsOff.Location = new System.Drawing.Point(10, 270);
            this.fenceInLightsOff.Name = "fenceInLightsOff";
            this.fenceInLightsOff.Size = new System.Drawing.Size(137, 17);
            this.fenceInLightsOff.TabIndex = 37;
            this.fenceInLightsOff.Text = "Fence-In force lights off";
            this.toolTip1.SetToolTip(this.fenceInLightsOff, "Fence in command forces lights off\r\n");
            this.fenceInLightsOff.UseVisualStyleBackColor = false;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label40.Location = new System.Drawing.Point(25, 18);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(25, 13);
            this.label40.TabIndex = 0;
            this.label40.Text = "Left";
            this.toolTip1.SetToolTip(this.label40, "Com1 volume level");
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label41.Location = new System.Drawing.Point(25, 45);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(32, 13);
            this.label41.TabIndex = 2;
            this.label41.Text = "Right";
            this.toolTip1.SetToolTip(this.label41, "Com2 volume level");
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label36.Location = new System.Drawing.Point(25, 18);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(25, 13);
            this.label36.TabIndex = 0;
            this.label36.Text = "Left";
            this.toolTip1.SetToolTip(this.label36, "Com1 volume level");
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label37.Location = new System.Drawing.Point(25, 45);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(32, 13);
            this.label37.TabIndex = 2;
            this.label37.Text = "Right";
            this.toolTip1.SetToolTip(this.label37, "Com2 volume level");
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label38.Location = new System.Drawing.Point(25, 18);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(25, 13);
            this.label38.TabIndex = 0;
            this.label38.Text = "Left";
            this.toolTip1.SetToolTip(this.label38, "Com1 volume level");
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label39.Location = new System.Drawing.Point(25, 45);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(32, 13);
            this.label39.TabIndex = 2;
            this.label39.Text = "Right";
            this.toolTip1.SetToolTip(this.label39, "Com2 volume level");
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label42.Location = new System.Drawing.Point(25, 18);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(25, 13);
            this.label42.TabIndex = 0;
            this.label42.Text = "Left";
            this.toolTip1.SetToolTip(this.label42, "Com1 volume level");
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label45.Location = new System.Drawing.Point(25, 45);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(32, 13);
            this.label45.TabIndex = 2;
            this.label45.Text = "Right";
            this.toolTip1.SetToolTip(this.label45, "Com2 volume level");
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label44.Location = new System.Drawing.Point(25, 18);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(25, 13);
            this.label44.TabIndex = 0;
            this.label44.Text = "Left";
            this.toolTip1.SetToolTip(this.label44, "Com1 volume level");
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label43.Location = new System.Drawing.Point(25, 45);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(32, 13);
            this.label43.TabIndex = 2;
            this.label43.Text = "Right";
            this.toolTip1.SetToolTip(this.label43, "Com2 volume level");
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(298, 23);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(49, 13);
            this.label35.TabIndex = 54;
            this.label35.Text = "Selected";
            this.toolTip1.SetToolTip(this.label35, "When reached, more idle detent fwd");
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(237, 23);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(41, 13);
            this.label34.TabIndex = 53;
            this.label34.Text = "OSB12";
            this.toolTip1.SetToolTip(this.label34, "When reached, more idle detent fwd");
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(169, 23);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(41, 13);
            this.label31.TabIndex = 52;
            this.label31.Text = "OSB13";
            this.toolTip1.SetToolTip(this.label31, "When reached, more idle detent fwd");
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(99, 23);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(41, 13);
            this.label32.TabIndex = 51;
            this.label32.Text = "OSB14";
            this.toolTip1.SetToolTip(this.label32, "When reached, more idle detent fwd");
            // 
            // LoadDefaultMfds
            // 
            this.LoadDefaultMfds.AutoSize = true;
            this.LoadDefaultMfds.BackColor = System.Drawing.Color.Transparent;
            this.LoadDefaultMfds.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LoadDefaultMfds.Location = new System.Drawing.Point(189, 398);
            this.LoadDefaultMfds.Name = "LoadDefaultMfds";
            this.LoadDefaultMfds.Size = new System.Drawing.Size(118, 17);
            this.LoadDefaultMfds.TabIndex = 28;
            this.LoadDefaultMfds.Text = "Load Default MFDs";
            this.toolTip1.SetToolTip(this.LoadDefaultMfds, "Load default MFDs pages set in MFDs tab.");
            this.LoadDefaultMfds.UseVisualStyleBackColor = false;
            // 
            // nearestOnlyBlue
            // 
            this.nearestOnlyBlue.AutoSize = true;
            this.nearestOnlyBlue.BackColor = System.Drawing.Color.Transparent;
            this.nearestOnlyBlue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nearestOnlyBlue.Location = new System.Drawing.Point(183, 201);
            this.nearestOnlyBlue.Name = "nearestOnlyBlue";
            this.nearestOnlyBlue.Size = new System.Drawing.Size(113, 17);
            this.nearestOnlyBlue.TabIndex = 38;
            this.nearestOnlyBlue.Text = "Nearest only \'Blue\'";
            this.toolTip1.SetToolTip(this.nearestOnlyBlue, "Report only \"Blue\" force airport whne asking for nearest runways.");
            this.nearestOnlyBlue.UseVisualStyleBackColor = false;
            // 
            // BrowseForEditor
            // 
            this.BrowseForEditor.BackColor = System.Drawing.Color.PaleTurquoise;
            this.BrowseForEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BrowseForEditor.Location = new System.Drawing.Point(371, 162);
            this.BrowseForEditor.Name = "BrowseForEditor";
            this.BrowseForEditor.Size = new System.Drawing.Size(77, 23);
            this.BrowseForEditor.TabIndex = 27;
            this.BrowseForEditor.Text = "Browse";
            this.toolTip1.SetToolTip(this.BrowseForEditor, "Select defualt text editor show briefing.");
            this.BrowseForEditor.UseVisualStyleBackColor = false;
            this.BrowseForEditor.Click += new System.EventHandler(this.BrowseForEditor_Click);
            // 
            // selectedEditor
            // 
            this.selectedEditor.Location = new System.Drawing.Point(154, 164);
            this.selectedEditor.Margin = new System.Windows.Forms.Padding(2);
            this.selectedEditor.Name = "selectedEditor";
            this.selectedEditor.ReadOnly = true;
            this.selectedEditor.Size = new System.Drawing.Size(175, 20);
            this.selectedEditor.TabIndex = 28;
            this.toolTip1.SetToolTip(this.selectedEditor, "Select defualt text editor show briefing.");
            // 
            // briefingHtml
            // 
            this.briefingHtml.AutoSize = true;
            this.briefingHtml.BackColor = System.Drawing.Color.Transparent;
            this.briefingHtml.Location = new System.Drawing.Point(22, 141);
            this.briefingHtml.Name = "briefingHtml";
            this.briefingHtml.Size = new System.Drawing.Size(172, 17);
            this.briefingHtml.TabIndex = 30;
            this.briefingHtml.Text = "Open (html) Briefing in browser.";
            this.toolTip1.SetToolTip(this.briefingHtml, "Opens Briefing in browser.\r\nMake sure you enable \"html\" brieifng in falcun configu" +
        "ration.\r\nAlso you need to \"Print\" brieifng in the mission Briefing.\r\nThis option" +
        " modifies \"set g_bBriefHTML\" option.\r\n");
            this.briefingHtml.UseVisualStyleBackColor = false;
            this.briefingHtml.CheckedChanged += new System.EventHandler(this.briefingHtml_CheckedChanged);
            // 
            // unPrepForRefuel
            // 
            this.unPrepForRefuel.AutoSize = true;
            this.unPrepForRefuel.BackColor = System.Drawing.Color.Transparent;
            this.unPrepForRefuel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.unPrepForRefuel.Location = new System.Drawing.Point(183, 270);
            this.unPrepForRefuel.Name = "unPrepForRefuel";
            this.unPrepForRefuel.Size = new System.Drawing.Size(100, 17);
            this.unPrepForRefuel.TabIndex = 39;
            this.unPrepForRefuel.Text = "Done Refueling";
            this.toolTip1.SetToolTip(this.unPrepForRefuel, "Close air refueling door, ICP RTN & DED Off Hud,\r\nwhen \"Done Refueling\"");
            this.unPrepForRefuel.UseVisualStyleBackColor = false;
            this.unPrepForRefuel.CheckedChanged += new System.EventHandler(this.unPrepForRefuel_CheckedChanged);
            // 
            // toggleSpotlight
            // 
            this.toggleSpotlight.AutoSize = true;
            this.toggleSpotlight.BackColor = System.Drawing.Color.Transparent;
            this.toggleSpotlight.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toggleSpotlight.Location = new System.Drawing.Point(8, 375);
            this.toggleSpotlight.Name = "toggleSpotlight";
            this.toggleSpotlight.Size = new System.Drawing.Size(101, 17);
            this.toggleSpotlight.TabIndex = 29;
            this.toggleSpotlight.Text = "Toggle spotlight";
            this.toolTip1.SetToolTip(this.toggleSpotlight, "Toggle spotlight at night.");
            this.toggleSpotlight.UseVisualStyleBackColor = false;
            this.toggleSpotlight.CheckedChanged += new System.EventHandler(this.toggleSpotlight_CheckedChanged);
            // 
            // labelxxx
            // 
            this.labelxxx.AutoSize = true;
            this.labelxxx.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelxxx.Location = new System.Drawing.Point(8, 111);
            this.labelxxx.Name = "labelxxx";
            this.labelxxx.Size = new System.Drawing.Size(29, 13);
            this.labelxxx.TabIndex = 30;
            this.labelxxx.Text = "MSL";
            this.toolTip1.SetToolTip(this.labelxxx, "Com2 volume level");
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label55.Location = new System.Drawing.Point(9, 138);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(38, 13);
            this.label55.TabIndex = 32;
            this.label55.Text = "Threat";
            this.toolTip1.SetToolTip(this.label55, "Com2 volume level");
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label56.Location = new System.Drawing.Point(9, 165);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(48, 13);
            this.label56.TabIndex = 34;
            this.label56.Text = "Intercom";
            this.toolTip1.SetToolTip(this.label56, "Com2 volume level");
            // 
            // RepeatPosition
            // 
            this.RepeatPosition.AutoSize = true;
            this.RepeatPosition.BackColor = System.Drawing.Color.Transparent;
            this.RepeatPosition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RepeatPosition.Location = new System.Drawing.Point(46, 18);
            this.RepeatPosition.Name = "RepeatPosition";
            this.RepeatPosition.Size = new System.Drawing.Size(104, 17);
            this.RepeatPosition.TabIndex = 40;
            this.RepeatPosition.Text = "Repeat  Position";
            this.toolTip1.SetToolTip(this.RepeatPosition, "When entering new Nav points, \r\nrepeate the coordinate to enter (lat/long)");
            this.RepeatPosition.UseVisualStyleBackColor = false;
            // 
            // SelectPosition
            // 
            this.SelectPosition.AutoSize = true;
            this.SelectPosition.BackColor = System.Drawing.Color.Transparent;
            this.SelectPosition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SelectPosition.Location = new System.Drawing.Point(46, 41);
            this.SelectPosition.Name = "SelectPosition";
            this.SelectPosition.Size = new System.Drawing.Size(96, 17);
            this.SelectPosition.TabIndex = 41;
            this.SelectPosition.Text = "Select Position";
            this.toolTip1.SetToolTip(this.SelectPosition, "When entering new Nav points, \r\nselect this point after entering to DED.");
            this.SelectPosition.UseVisualStyleBackColor = false;
            this.SelectPosition.Visible = false;
            // 
            // hmcsAlign
            // 
            this.hmcsAlign.AutoSize = true;
            this.hmcsAlign.BackColor = System.Drawing.Color.Transparent;
            this.hmcsAlign.ForeColor = System.Drawing.SystemColors.ControlText;
            this.hmcsAlign.Location = new System.Drawing.Point(189, 444);
            this.hmcsAlign.Name = "hmcsAlign";
            this.hmcsAlign.Size = new System.Drawing.Size(123, 17);
            this.hmcsAlign.TabIndex = 37;
            this.hmcsAlign.Text = "Init HMCS Alignment";
            this.toolTip1.SetToolTip(this.hmcsAlign, "Init HMCS alignment sequence at the end of \r\nStartUp sequence");
            this.hmcsAlign.UseVisualStyleBackColor = false;
            // 
            // CheckGearUp
            // 
            this.CheckGearUp.AutoSize = true;
            this.CheckGearUp.BackColor = System.Drawing.Color.Transparent;
            this.CheckGearUp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CheckGearUp.Location = new System.Drawing.Point(263, 78);
            this.CheckGearUp.Name = "CheckGearUp";
            this.CheckGearUp.Size = new System.Drawing.Size(136, 17);
            this.CheckGearUp.TabIndex = 40;
            this.CheckGearUp.Text = "Verify Landing Gear Up";
            this.toolTip1.SetToolTip(this.CheckGearUp, "Verify Landing Gear when speed exceeds the\r\n\"Gear down\" limit.");
            this.CheckGearUp.UseVisualStyleBackColor = false;
            // 
            // FlcsBit
            // 
            this.FlcsBit.AutoSize = true;
            this.FlcsBit.BackColor = System.Drawing.Color.Transparent;
            this.FlcsBit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FlcsBit.Location = new System.Drawing.Point(8, 513);
            this.FlcsBit.Name = "FlcsBit";
            this.FlcsBit.Size = new System.Drawing.Size(86, 17);
            this.FlcsBit.TabIndex = 38;
            this.FlcsBit.Text = "FLCS Check";
            this.toolTip1.SetToolTip(this.FlcsBit, "Run FLCS Bit test");
            this.FlcsBit.UseVisualStyleBackColor = false;
            // 
            // isSetEcm
            // 
            this.isSetEcm.AutoSize = true;
            this.isSetEcm.BackColor = System.Drawing.Color.Transparent;
            this.isSetEcm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.isSetEcm.Location = new System.Drawing.Point(8, 305);
            this.isSetEcm.Name = "isSetEcm";
            this.isSetEcm.Size = new System.Drawing.Size(98, 17);
            this.isSetEcm.TabIndex = 39;
            this.isSetEcm.Text = "Set ECM Mode";
            this.toolTip1.SetToolTip(this.isSetEcm, "Set ECM mode\r\nSPJ - Self Protect Jammer\r\nNBJ - Noise Barrage Jammer");
            this.isSetEcm.UseVisualStyleBackColor = false;
            this.isSetEcm.CheckedChanged += new System.EventHandler(this.isSetEcm_CheckedChanged);
            // 
            // nightStart
            // 
            this.nightStart.BackColor = System.Drawing.Color.SkyBlue;
            this.nightStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nightStart.FormattingEnabled = true;
            this.nightStart.Location = new System.Drawing.Point(95, 19);
            this.nightStart.Name = "nightStart";
            this.nightStart.Size = new System.Drawing.Size(72, 21);
            this.nightStart.TabIndex = 44;
            this.toolTip1.SetToolTip(this.nightStart, "Night start time");
            // 
            // nightEnd
            // 
            this.nightEnd.BackColor = System.Drawing.Color.SkyBlue;
            this.nightEnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nightEnd.FormattingEnabled = true;
            this.nightEnd.Location = new System.Drawing.Point(95, 43);
            this.nightEnd.Name = "nightEnd";
            this.nightEnd.Size = new System.Drawing.Size(72, 21);
            this.nightEnd.TabIndex = 46;
            this.toolTip1.SetToolTip(this.nightEnd, "Night end time");
            // 
            // flirStby
            // 
            this.flirStby.AutoSize = true;
            this.flirStby.BackColor = System.Drawing.Color.Transparent;
            this.flirStby.ForeColor = System.Drawing.SystemColors.ControlText;
            this.flirStby.Location = new System.Drawing.Point(189, 467);
            this.flirStby.Name = "flirStby";
            this.flirStby.Size = new System.Drawing.Size(80, 17);
            this.flirStby.TabIndex = 41;
            this.flirStby.Text = "FLIR STBY";
            this.toolTip1.SetToolTip(this.flirStby, "Turn Flir on");
            this.flirStby.UseVisualStyleBackColor = false;
            // 
            // enableSGinMP
            // 
            this.enableSGinMP.BackColor = System.Drawing.Color.PaleTurquoise;
            this.enableSGinMP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.enableSGinMP.Location = new System.Drawing.Point(3, 633);
            this.enableSGinMP.Name = "enableSGinMP";
            this.enableSGinMP.Size = new System.Drawing.Size(113, 23);
            this.enableSGinMP.TabIndex = 14;
            this.enableSGinMP.Text = "Enable in MP";
            this.toolTip1.SetToolTip(this.enableSGinMP, "Patch original BMS file and allow \r\nSkyGuard during Multi Player");
            this.enableSGinMP.UseVisualStyleBackColor = false;
            this.enableSGinMP.Visible = false;
            this.enableSGinMP.Click += new System.EventHandler(this.button18_Click);
            // 
            // label184
            // 
            this.label184.AutoSize = true;
            this.label184.Location = new System.Drawing.Point(179, 295);
            this.label184.Name = "label184";
            this.label184.Size = new System.Drawing.Size(108, 13);
            this.label184.TabIndex = 63;
            this.label184.Text = "Selected runway Stpt";
            this.toolTip1.SetToolTip(this.label184, "Steerpoint to store selected runway when using the command:\r\nstore [selected;][a" +
        "irport;airfield;runway];store [selected;][airport;airfield;runway] as [nav poin" +
        "t;steerpoint]\r\n");
            // 
            // SetDebugMode
            // 
            this.SetDebugMode.AutoSize = true;
            this.SetDebugMode.BackColor = System.Drawing.Color.Transparent;
            this.SetDebugMode.Checked = true;
            this.SetDebugMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SetDebugMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SetDebugMode.Location = new System.Drawing.Point(6, 23);
            this.SetDebugMode.Name = "SetDebugMode";
            this.SetDebugMode.Size = new System.Drawing.Size(87, 17);
            this.SetDebugMode.TabIndex = 58;
            this.SetDebugMode.Text = "Debug mode";
            this.toolTip1.SetToolTip(this.SetDebugMode, "Run the plugin in debug mode.\r\nThis will produce a lot more entries in VA log\r\n");
            this.SetDebugMode.UseVisualStyleBackColor = false;
            this.SetDebugMode.CheckedChanged += new System.EventHandler(this.SetDebugMode_CheckedChanged);
            // 
            // openVAlog
            // 
            this.openVAlog.ForeColor = System.Drawing.SystemColors.ControlText;
            this.openVAlog.Location = new System.Drawing.Point(117, 19);
            this.openVAlog.Name = "openVAlog";
            this.openVAlog.Size = new System.Drawing.Size(115, 23);
            this.openVAlog.TabIndex = 66;
            this.openVAlog.Text = "Open VA Log";
            this.toolTip1.SetToolTip(this.openVAlog, "Opens VA command log");
            this.openVAlog.UseVisualStyleBackColor = true;
            this.openVAlog.Click += new System.EventHandler(this.openVAlog_Click);
            // 
            // fenceOutLightsOn
            // 
            this.fenceOutLightsOn.AutoSize = true;
            this.fenceOutLightsOn.BackColor = System.Drawing.Color.Transparent;
            this.fenceOutLightsOn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fenceOutLightsOn.Location = new System.Drawing.Point(10, 314);
            this.fenceOutLightsOn.Name = "fenceOutLightsOn";
            this.fenceOutLightsOn.Size = new System.Drawing.Size(156, 17);
            this.fenceOutLightsOn.TabIndex = 65;
            this.fenceOutLightsOn.Text = "Fence-Out forces Lights On";
            this.toolTip1.SetToolTip(this.fenceOutLightsOn, "Fence out command forces Lights on");
            this.fenceOutLightsOn.UseVisualStyleBackColor = false;
            // 
            // CreateKeyFileButton
            // 
            this.CreateKeyFileButton.BackColor = System.Drawing.Color.PaleTurquoise;
            this.CreateKeyFileButton.Location = new System.Drawing.Point(3, 3);
            this.CreateKeyFileButton.Name = "CreateKeyFileButton";
            this.CreateKeyFileButton.Size = new System.Drawing.Size(113, 23);
            this.CreateKeyFileButton.TabIndex = 10;
            this.CreateKeyFileButton.Text = "Add keystrokes";
            this.toolTip1.SetToolTip(this.CreateKeyFileButton, "Add all missing keystrokes");
            this.CreateKeyFileButton.UseVisualStyleBackColor = false;
            this.CreateKeyFileButton.Click += new System.EventHandler(this.CreateKeyFileButton_Click);
            // 
            // useAlternateLauncher
            // 
            this.useAlternateLauncher.AutoSize = true;
            this.useAlternateLauncher.BackColor = System.Drawing.Color.Transparent;
            this.useAlternateLauncher.ForeColor = System.Drawing.SystemColors.ControlText;
            this.useAlternateLauncher.Location = new System.Drawing.Point(199, 76);
            this.useAlternateLauncher.Name = "useAlternateLauncher";
            this.useAlternateLauncher.Size = new System.Drawing.Size(111, 17);
            this.useAlternateLauncher.TabIndex = 12;
            this.useAlternateLauncher.Text = "Use Alt. Launcher";
            this.toolTip1.SetToolTip(this.useAlternateLauncher, "When Alternate Launcher is used \"BMS - Auto\"\r\nmust be selected");
            this.useAlternateLauncher.UseVisualStyleBackColor = false;
            this.useAlternateLauncher.CheckedChanged += new System.EventHandler(this.useAlternateLauncher_CheckedChanged);
            // 
            // showAllphrasesBtn
            // 
            this.showAllphrasesBtn.BackColor = System.Drawing.Color.PaleTurquoise;
            this.showAllphrasesBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.showAllphrasesBtn.Location = new System.Drawing.Point(47, 631);
            this.showAllphrasesBtn.Name = "showAllphrasesBtn";
            this.showAllphrasesBtn.Size = new System.Drawing.Size(119, 23);
            this.showAllphrasesBtn.TabIndex = 21;
            this.showAllphrasesBtn.Text = "Show All Phrases";
            this.toolTip1.SetToolTip(this.showAllphrasesBtn, "Select the key file to use. This should be the same keyfile you use in Falcon.");
            this.showAllphrasesBtn.UseVisualStyleBackColor = false;
            // 
            // showTheaterBtn
            // 
            this.showTheaterBtn.BackColor = System.Drawing.Color.PaleTurquoise;
            this.showTheaterBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.showTheaterBtn.Location = new System.Drawing.Point(47, 602);
            this.showTheaterBtn.Name = "showTheaterBtn";
            this.showTheaterBtn.Size = new System.Drawing.Size(119, 23);
            this.showTheaterBtn.TabIndex = 17;
            this.showTheaterBtn.Text = "Show Theater data";
            this.toolTip1.SetToolTip(this.showTheaterBtn, "Select the key file to use. This should be the same keyfile you use in Falcon.");
            this.showTheaterBtn.UseVisualStyleBackColor = false;
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.Color.PaleTurquoise;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button6.Location = new System.Drawing.Point(3, 674);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(113, 23);
            this.button6.TabIndex = 14;
            this.button6.Text = "Apply and Close";
            this.toolTip1.SetToolTip(this.button6, "Apply All changes and close the form");
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new System.EventHandler(this.ApplyClose_Click);
            // 
            // sharedMemoryBtn
            // 
            this.sharedMemoryBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.sharedMemoryBtn.Location = new System.Drawing.Point(313, 48);
            this.sharedMemoryBtn.Name = "sharedMemoryBtn";
            this.sharedMemoryBtn.Size = new System.Drawing.Size(115, 23);
            this.sharedMemoryBtn.TabIndex = 68;
            this.sharedMemoryBtn.Text = "Shared Mem";
            this.toolTip1.SetToolTip(this.sharedMemoryBtn, "Open SharedMemory Viewer\r\n");
            this.sharedMemoryBtn.UseVisualStyleBackColor = true;
            this.sharedMemoryBtn.Visible = false;
            this.sharedMemoryBtn.Click += new System.EventHandler(this.sharedMemoryBtn_Click);
            // 
            // setNavMode
            // 
            this.setNavMode.AutoSize = true;
            this.setNavMode.BackColor = System.Drawing.Color.Transparent;
            this.setNavMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.setNavMode.Location = new System.Drawing.Point(8, 536);
            this.setNavMode.Name = "setNavMode";
            this.setNavMode.Size = new System.Drawing.Size(105, 17);
            this.setNavMode.TabIndex = 44;
            this.setNavMode.Text = "Set MFD to NAV";
            this.toolTip1.SetToolTip(this.setNavMode, "Set MFD to NAV mode.\r\nThis will press A-G button twice.");
            this.setNavMode.UseVisualStyleBackColor = false;
            // 
            // backupXml
            // 
            this.backupXml.AutoSize = true;
            this.backupXml.BackColor = System.Drawing.Color.Transparent;
            this.backupXml.ForeColor = System.Drawing.SystemColors.ControlText;
            this.backupXml.Location = new System.Drawing.Point(33, 84);
            this.backupXml.Name = "backupXml";
            this.backupXml.Size = new System.Drawing.Size(102, 17);
            this.backupXml.TabIndex = 21;
            this.backupXml.Text = "Backup xml files";
            this.toolTip1.SetToolTip(this.backupXml, "Backup xml files.\r\nThese are the launcher config files for the inout devices.");
            this.backupXml.UseVisualStyleBackColor = false;
            // 
            // toggleSpotlightOff
            // 
            this.toggleSpotlightOff.AutoSize = true;
            this.toggleSpotlightOff.BackColor = System.Drawing.Color.Transparent;
            this.toggleSpotlightOff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toggleSpotlightOff.Location = new System.Drawing.Point(8, 398);
            this.toggleSpotlightOff.Name = "toggleSpotlightOff";
            this.toggleSpotlightOff.Size = new System.Drawing.Size(118, 17);
            this.toggleSpotlightOff.TabIndex = 45;
            this.toggleSpotlightOff.Text = "Toggle spotlight Off";
            this.toolTip1.SetToolTip(this.toggleSpotlightOff, "Toggle spotlight off after turning internal lights on.");
            this.toggleSpotlightOff.UseVisualStyleBackColor = false;
            // 
            // fenceInLaserCmbt
            // 
            this.fenceInLaserCmbt.AutoSize = true;
            this.fenceInLaserCmbt.BackColor = System.Drawing.Color.Transparent;
            this.fenceInLaserCmbt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fenceInLaserCmbt.Location = new System.Drawing.Point(10, 291);
            this.fenceInLaserCmbt.Name = "fenceInLaserCmbt";
            this.fenceInLaserCmbt.Size = new System.Drawing.Size(143, 17);
            this.fenceInLaserCmbt.TabIndex = 66;
            this.fenceInLaserCmbt.Text = "Fence-In set laser CMBT";
            this.toolTip1.SetToolTip(this.fenceInLaserCmbt, "Fence in command set laser to CMBT mode.");
            this.fenceInLaserCmbt.UseVisualStyleBackColor = false;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(4, 44);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(88, 13);
            this.label52.TabIndex = 32;
            this.label52.Text = "Phrase Max rows";
            this.toolTip1.SetToolTip(this.label52, "The maximun number of rows to show when \r\nshowing the filtered phrases in 3D. ");
            // 
            // ShowPhrasesIn3D
            // 
            this.ShowPhrasesIn3D.AutoSize = true;
            this.ShowPhrasesIn3D.BackColor = System.Drawing.Color.Transparent;
            this.ShowPhrasesIn3D.Location = new System.Drawing.Point(6, 19);
            this.ShowPhrasesIn3D.Name = "ShowPhrasesIn3D";
            this.ShowPhrasesIn3D.Size = new System.Drawing.Size(232, 17);
            this.ShowPhrasesIn3D.TabIndex = 31;
            this.ShowPhrasesIn3D.Text = "Show phrases filters  in 3D as part of a Chat";
            this.toolTip1.SetToolTip(this.ShowPhrasesIn3D, resources.GetString("ShowPhrasesIn3D.ToolTip"));
            this.ShowPhrasesIn3D.UseVisualStyleBackColor = false;
            this.ShowPhrasesIn3D.CheckedChanged += new System.EventHandler(this.ShowPhrasesIn3D_CheckedChanged);
            // 
            // BmsMaxRows
            // 
            this.BmsMaxRows.BackColor = System.Drawing.Color.SkyBlue;
            this.BmsMaxRows.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BmsMaxRows.FormattingEnabled = true;
            this.BmsMaxRows.Location = new System.Drawing.Point(138, 42);
            this.BmsMaxRows.Name = "BmsMaxRows";
            this.BmsMaxRows.Size = new System.Drawing.Size(77, 21);
            this.BmsMaxRows.TabIndex = 33;
            this.toolTip1.SetToolTip(this.BmsMaxRows, "The maximun number of rows to show when \r\nshowing the filtered phrases in 3D. \r\nMa" +
        "ke sure BMS is not running when changing this.");
            this.BmsMaxRows.SelectedIndexChanged += new System.EventHandler(this.BmsMaxRows_SelectedIndexChanged);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(4, 74);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(83, 13);
            this.label57.TabIndex = 34;
            this.label57.Text = "Phrase Duration";
            this.toolTip1.SetToolTip(this.label57, "The maximun number of rows to show when \r\nshowing the filtered phrases in 3D. ");
            // 
            // PhraseDuration
            // 
            this.PhraseDuration.BackColor = System.Drawing.Color.SkyBlue;
            this.PhraseDuration.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PhraseDuration.FormattingEnabled = true;
            this.PhraseDuration.Location = new System.Drawing.Point(138, 69);
            this.PhraseDuration.Name = "PhraseDuration";
            this.PhraseDuration.Size = new System.Drawing.Size(77, 21);
            this.PhraseDuration.TabIndex = 35;
            this.toolTip1.SetToolTip(this.PhraseDuration, "How long will the phrases be visible in 3D.\r\nThis changes config option \'g_nMessa" +
        "geScrollTime\'.\r\nMake sure BMS is not running when changing this.\r\n");
            this.PhraseDuration.SelectedIndexChanged += new System.EventHandler(this.PhraseDuration_SelectedIndexChanged);
            // 
            // repeatPhraseFilter
            // 
            this.repeatPhraseFilter.AutoSize = true;
            this.repeatPhraseFilter.BackColor = System.Drawing.Color.Transparent;
            this.repeatPhraseFilter.Location = new System.Drawing.Point(290, 19);
            this.repeatPhraseFilter.Name = "repeatPhraseFilter";
            this.repeatPhraseFilter.Size = new System.Drawing.Size(122, 17);
            this.repeatPhraseFilter.TabIndex = 36;
            this.repeatPhraseFilter.Text = "Repeat Phrase Filter";
            this.toolTip1.SetToolTip(this.repeatPhraseFilter, "Repeate the phrase filter aloud.");
            this.repeatPhraseFilter.UseVisualStyleBackColor = false;
            // 
            // OK_UseIn3D
            // 
            this.OK_UseIn3D.AutoSize = true;
            this.OK_UseIn3D.BackColor = System.Drawing.Color.Transparent;
            this.OK_UseIn3D.Location = new System.Drawing.Point(6, 127);
            this.OK_UseIn3D.Name = "OK_UseIn3D";
            this.OK_UseIn3D.Size = new System.Drawing.Size(126, 17);
            this.OK_UseIn3D.TabIndex = 39;
            this.OK_UseIn3D.Text = "Use OpenKneeboard";
            this.toolTip1.SetToolTip(this.OK_UseIn3D, resources.GetString("OK_UseIn3D.ToolTip"));
            this.OK_UseIn3D.UseVisualStyleBackColor = false;
            this.OK_UseIn3D.CheckedChanged += new System.EventHandler(this.OK_UseIn3D_CheckedChanged);
            // 
            // OK_Browse
            // 
            this.OK_Browse.BackColor = System.Drawing.Color.PaleTurquoise;
            this.OK_Browse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OK_Browse.Location = new System.Drawing.Point(354, 121);
            this.OK_Browse.Name = "OK_Browse";
            this.OK_Browse.Size = new System.Drawing.Size(77, 23);
            this.OK_Browse.TabIndex = 106;
            this.OK_Browse.Text = "Browse";
            this.toolTip1.SetToolTip(this.OK_Browse, "Select defualt text editor show briefing.");
            this.OK_Browse.UseVisualStyleBackColor = false;
            this.OK_Browse.Click += new System.EventHandler(this.OK_Browse_Click);
            // 
            // OK_ChangeProfile
            // 
            this.OK_ChangeProfile.AutoSize = true;
            this.OK_ChangeProfile.BackColor = System.Drawing.Color.Transparent;
            this.OK_ChangeProfile.Location = new System.Drawing.Point(6, 173);
            this.OK_ChangeProfile.Name = "OK_ChangeProfile";
            this.OK_ChangeProfile.Size = new System.Drawing.Size(94, 17);
            this.OK_ChangeProfile.TabIndex = 107;
            this.OK_ChangeProfile.Text = "Change profile";
            this.toolTip1.SetToolTip(this.OK_ChangeProfile, resources.GetString("OK_ChangeProfile.ToolTip"));
            this.OK_ChangeProfile.UseVisualStyleBackColor = false;
            this.OK_ChangeProfile.CheckedChanged += new System.EventHandler(this.OK_ChangeProfile_CheckedChanged);
            // 
            // OK_AutoHide
            // 
            this.OK_AutoHide.AutoSize = true;
            this.OK_AutoHide.BackColor = System.Drawing.Color.Transparent;
            this.OK_AutoHide.Location = new System.Drawing.Point(6, 150);
            this.OK_AutoHide.Name = "OK_AutoHide";
            this.OK_AutoHide.Size = new System.Drawing.Size(151, 17);
            this.OK_AutoHide.TabIndex = 109;
            this.OK_AutoHide.Text = "AutoHide OpenKneeboard";
            this.toolTip1.SetToolTip(this.OK_AutoHide, "AutoHide Kneeboard after \"Phrase Duration\"\r\n");
            this.OK_AutoHide.UseVisualStyleBackColor = false;
            // 
            // OK_UseNightProfile
            // 
            this.OK_UseNightProfile.AutoSize = true;
            this.OK_UseNightProfile.BackColor = System.Drawing.Color.Transparent;
            this.OK_UseNightProfile.Location = new System.Drawing.Point(6, 196);
            this.OK_UseNightProfile.Name = "OK_UseNightProfile";
            this.OK_UseNightProfile.Size = new System.Drawing.Size(83, 17);
            this.OK_UseNightProfile.TabIndex = 125;
            this.OK_UseNightProfile.Text = "Profile Night";
            this.toolTip1.SetToolTip(this.OK_UseNightProfile, "Change Open Kneeboard profile when displaying OK.\r\nThis will use different profil" +
        "e for Day/Night\r\nWARNING: Changing profiles will discard all of \r\nthe user\'s not" +
        "es, bookmarks, and all other state.\r\n\r\n");
            this.OK_UseNightProfile.UseVisualStyleBackColor = false;
            this.OK_UseNightProfile.CheckedChanged += new System.EventHandler(this.OK_UseNightProfile_CheckedChanged);
            // 
            // OK_ProfileNameNight
            // 
            this.OK_ProfileNameNight.FormattingEnabled = true;
            this.OK_ProfileNameNight.Location = new System.Drawing.Point(138, 197);
            this.OK_ProfileNameNight.Name = "OK_ProfileNameNight";
            this.OK_ProfileNameNight.Size = new System.Drawing.Size(115, 21);
            this.OK_ProfileNameNight.TabIndex = 126;
            this.toolTip1.SetToolTip(this.OK_ProfileNameNight, "Night Profile name");
            // 
            // OK_ProfileNameDay
            // 
            this.OK_ProfileNameDay.FormattingEnabled = true;
            this.OK_ProfileNameDay.Location = new System.Drawing.Point(138, 171);
            this.OK_ProfileNameDay.Name = "OK_ProfileNameDay";
            this.OK_ProfileNameDay.Size = new System.Drawing.Size(115, 21);
            this.OK_ProfileNameDay.TabIndex = 127;
            this.toolTip1.SetToolTip(this.OK_ProfileNameDay, "Day Profile name");
            // 
            // OK_useNightBrightness
            // 
            this.OK_useNightBrightness.AutoSize = true;
            this.OK_useNightBrightness.BackColor = System.Drawing.Color.Transparent;
            this.OK_useNightBrightness.Location = new System.Drawing.Point(6, 223);
            this.OK_useNightBrightness.Name = "OK_useNightBrightness";
            this.OK_useNightBrightness.Size = new System.Drawing.Size(103, 17);
            this.OK_useNightBrightness.TabIndex = 128;
            this.OK_useNightBrightness.Text = "Night Brightness";
            this.toolTip1.SetToolTip(this.OK_useNightBrightness, "Change Open Kneeboard brightness when\r\ndisplaying phrases at nigth.\r\n");
            this.OK_useNightBrightness.UseVisualStyleBackColor = false;
            this.OK_useNightBrightness.CheckedChanged += new System.EventHandler(this.OK_useNightBrightness_CheckedChanged);
            // 
            // OK_nightBrightness
            // 
            this.OK_nightBrightness.BackColor = System.Drawing.Color.SkyBlue;
            this.OK_nightBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OK_nightBrightness.FormattingEnabled = true;
            this.OK_nightBrightness.Location = new System.Drawing.Point(176, 223);
            this.OK_nightBrightness.Name = "OK_nightBrightness";
            this.OK_nightBrightness.Size = new System.Drawing.Size(77, 21);
            this.OK_nightBrightness.TabIndex = 129;
            this.toolTip1.SetToolTip(this.OK_nightBrightness, "The maximun number of rows to show when \r\nshowing the filtered phrases in 3D. \r\nMa" +
        "ke sure BMS is not running when changing this.");
            // 
            // checkCfg
            // 
            this.checkCfg.AutoSize = true;
            this.checkCfg.BackColor = System.Drawing.Color.Transparent;
            this.checkCfg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkCfg.Location = new System.Drawing.Point(22, 189);
            this.checkCfg.Name = "checkCfg";
            this.checkCfg.Size = new System.Drawing.Size(135, 17);
            this.checkCfg.TabIndex = 202;
            this.checkCfg.Text = "Always check User.cfg";
            this.toolTip1.SetToolTip(this.checkCfg, "When checked, will check \"Falcon BMS User.cfg\"\r\nfile everytime the plugin starts" +
        ".\r\nBest to leave this checked.");
            this.checkCfg.UseVisualStyleBackColor = false;
            // 
            // MusicPlaylistFilePreset
            // 
            this.MusicPlaylistFilePreset.BackColor = System.Drawing.Color.Thistle;
            this.MusicPlaylistFilePreset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MusicPlaylistFilePreset.FormattingEnabled = true;
            this.MusicPlaylistFilePreset.Location = new System.Drawing.Point(387, 86);
            this.MusicPlaylistFilePreset.Name = "MusicPlaylistFilePreset";
            this.MusicPlaylistFilePreset.Size = new System.Drawing.Size(45, 21);
            this.MusicPlaylistFilePreset.TabIndex = 102;
            this.toolTip1.SetToolTip(this.MusicPlaylistFilePreset, "Save uo tp 4 presets");
            this.MusicPlaylistFilePreset.SelectedIndexChanged += new System.EventHandler(this.MusicPreset_SelectedIndexChanged);
            // 
            // VlcVolumeInc
            // 
            this.VlcVolumeInc.BackColor = System.Drawing.Color.SkyBlue;
            this.VlcVolumeInc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.VlcVolumeInc.FormattingEnabled = true;
            this.VlcVolumeInc.Location = new System.Drawing.Point(251, 120);
            this.VlcVolumeInc.Name = "VlcVolumeInc";
            this.VlcVolumeInc.Size = new System.Drawing.Size(51, 21);
            this.VlcVolumeInc.TabIndex = 121;
            this.toolTip1.SetToolTip(this.VlcVolumeInc, "5 or 10% volume up/down steps.");
            // 
            // VlcShuffle
            // 
            this.VlcShuffle.AutoSize = true;
            this.VlcShuffle.BackColor = System.Drawing.Color.Transparent;
            this.VlcShuffle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.VlcShuffle.Location = new System.Drawing.Point(6, 145);
            this.VlcShuffle.Name = "VlcShuffle";
            this.VlcShuffle.Size = new System.Drawing.Size(90, 17);
            this.VlcShuffle.TabIndex = 124;
            this.VlcShuffle.Text = "Shuffle Music";
            this.toolTip1.SetToolTip(this.VlcShuffle, "VLC will not be show\r\nTo terminate use the vocal command : \r\n\"stop playing music" +
        "\"\r\nor kill using task manager.");
            this.VlcShuffle.UseVisualStyleBackColor = false;
            // 
            // MusicFolderPreset
            // 
            this.MusicFolderPreset.BackColor = System.Drawing.Color.Thistle;
            this.MusicFolderPreset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MusicFolderPreset.FormattingEnabled = true;
            this.MusicFolderPreset.Location = new System.Drawing.Point(386, 56);
            this.MusicFolderPreset.Name = "MusicFolderPreset";
            this.MusicFolderPreset.Size = new System.Drawing.Size(46, 21);
            this.MusicFolderPreset.TabIndex = 129;
            this.toolTip1.SetToolTip(this.MusicFolderPreset, "Save uo tp 4 presets");
            this.MusicFolderPreset.SelectedIndexChanged += new System.EventHandler(this.MusicFolderPreset_SelectedIndexChanged);
            // 
            // blueCountry1
            // 
            this.blueCountry1.BackColor = System.Drawing.Color.SkyBlue;
            this.blueCountry1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.blueCountry1.FormattingEnabled = true;
            this.blueCountry1.Location = new System.Drawing.Point(328, 72);
            this.blueCountry1.Name = "blueCountry1";
            this.blueCountry1.Size = new System.Drawing.Size(95, 21);
            this.blueCountry1.TabIndex = 15;
            this.toolTip1.SetToolTip(this.blueCountry1, "Select the 2nd \'enemy\' country to report threats for,\r\nor \"None\"");
            this.blueCountry1.SelectedIndexChanged += new System.EventHandler(this.blueCountry1_SelectedIndexChanged);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label63.Location = new System.Drawing.Point(288, 78);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(34, 13);
            this.label63.TabIndex = 14;
            this.label63.Text = "Blue I";
            this.toolTip1.SetToolTip(this.label63, "Blue country");
            // 
            // blueCountry2
            // 
            this.blueCountry2.BackColor = System.Drawing.Color.SkyBlue;
            this.blueCountry2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.blueCountry2.FormattingEnabled = true;
            this.blueCountry2.Location = new System.Drawing.Point(328, 99);
            this.blueCountry2.Name = "blueCountry2";
            this.blueCountry2.Size = new System.Drawing.Size(95, 21);
            this.blueCountry2.TabIndex = 16;
            this.toolTip1.SetToolTip(this.blueCountry2, "Select the 2nd \'enemy\' country to report threats for,\r\nor \"None\"");
            this.blueCountry2.SelectedIndexChanged += new System.EventHandler(this.blueCountry2_SelectedIndexChanged);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label64.Location = new System.Drawing.Point(288, 102);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(37, 13);
            this.label64.TabIndex = 17;
            this.label64.Text = "Blue II";
            this.toolTip1.SetToolTip(this.label64, "Blue country");
            // 
            // northUp
            // 
            this.northUp.AutoSize = true;
            this.northUp.BackColor = System.Drawing.Color.Transparent;
            this.northUp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.northUp.Location = new System.Drawing.Point(15, 48);
            this.northUp.Name = "northUp";
            this.northUp.Size = new System.Drawing.Size(69, 17);
            this.northUp.TabIndex = 12;
            this.northUp.Text = "North Up";
            this.toolTip1.SetToolTip(this.northUp, "Constantly check for air threats");
            this.northUp.UseVisualStyleBackColor = false;
            // 
            // airShowBlue
            // 
            this.airShowBlue.AutoSize = true;
            this.airShowBlue.BackColor = System.Drawing.Color.Transparent;
            this.airShowBlue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.airShowBlue.Location = new System.Drawing.Point(15, 71);
            this.airShowBlue.Name = "airShowBlue";
            this.airShowBlue.Size = new System.Drawing.Size(90, 17);
            this.airShowBlue.TabIndex = 13;
            this.airShowBlue.Text = "Show air blue";
            this.toolTip1.SetToolTip(this.airShowBlue, "Show Blue forces as well in dynamic map\r\nShow only Red forces for Air units in the" +
        " map when not selected");
            this.airShowBlue.UseVisualStyleBackColor = false;
            // 
            // showDynamicMapWithAirWatch
            // 
            this.showDynamicMapWithAirWatch.AutoSize = true;
            this.showDynamicMapWithAirWatch.BackColor = System.Drawing.Color.Transparent;
            this.showDynamicMapWithAirWatch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.showDynamicMapWithAirWatch.Location = new System.Drawing.Point(163, 25);
            this.showDynamicMapWithAirWatch.Name = "showDynamicMapWithAirWatch";
            this.showDynamicMapWithAirWatch.Size = new System.Drawing.Size(106, 17);
            this.showDynamicMapWithAirWatch.TabIndex = 14;
            this.showDynamicMapWithAirWatch.Text = "Show Map in OK";
            this.toolTip1.SetToolTip(this.showDynamicMapWithAirWatch, "Show Dynamic Map when AirWatch is reporting threats. \r\nThe map will be show in Op" +
        "enKneeboard\r\n");
            this.showDynamicMapWithAirWatch.UseVisualStyleBackColor = false;
            // 
            // groundShowBlue
            // 
            this.groundShowBlue.AutoSize = true;
            this.groundShowBlue.BackColor = System.Drawing.Color.Transparent;
            this.groundShowBlue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groundShowBlue.Location = new System.Drawing.Point(15, 94);
            this.groundShowBlue.Name = "groundShowBlue";
            this.groundShowBlue.Size = new System.Drawing.Size(112, 17);
            this.groundShowBlue.TabIndex = 14;
            this.groundShowBlue.Text = "Show ground blue";
            this.toolTip1.SetToolTip(this.groundShowBlue, "Show Blue forces as well in dynamic map\r\nShow only Red forces for Ground units in" +
        " the map when not selected\r\n\r\n");
            this.groundShowBlue.UseVisualStyleBackColor = false;
            // 
            // DrawThreatCircle
            // 
            this.DrawThreatCircle.AutoSize = true;
            this.DrawThreatCircle.BackColor = System.Drawing.Color.Transparent;
            this.DrawThreatCircle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DrawThreatCircle.Location = new System.Drawing.Point(162, 48);
            this.DrawThreatCircle.Name = "DrawThreatCircle";
            this.DrawThreatCircle.Size = new System.Drawing.Size(114, 17);
            this.DrawThreatCircle.TabIndex = 15;
            this.DrawThreatCircle.Text = "Draw Threat Circle";
            this.toolTip1.SetToolTip(this.DrawThreatCircle, "Draw ground threat, max range circle.");
            this.DrawThreatCircle.UseVisualStyleBackColor = false;
            // 
            // FillThreatCircle
            // 
            this.FillThreatCircle.AutoSize = true;
            this.FillThreatCircle.BackColor = System.Drawing.Color.Transparent;
            this.FillThreatCircle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FillThreatCircle.Location = new System.Drawing.Point(162, 71);
            this.FillThreatCircle.Name = "FillThreatCircle";
            this.FillThreatCircle.Size = new System.Drawing.Size(101, 17);
            this.FillThreatCircle.TabIndex = 16;
            this.FillThreatCircle.Text = "Fill Threat Circle";
            this.toolTip1.SetToolTip(this.FillThreatCircle, "Fill ground threat, max range circle.");
            this.FillThreatCircle.UseVisualStyleBackColor = false;
            // 
            // openErrorFile
            // 
            this.openErrorFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.openErrorFile.Location = new System.Drawing.Point(313, 19);
            this.openErrorFile.Name = "openErrorFile";
            this.openErrorFile.Size = new System.Drawing.Size(115, 23);
            this.openErrorFile.TabIndex = 69;
            this.openErrorFile.Text = "Show Error File";
            this.toolTip1.SetToolTip(this.openErrorFile, "Show recent error log\r\n");
            this.openErrorFile.UseVisualStyleBackColor = true;
            this.openErrorFile.Click += new System.EventHandler(this.openErrorFile_Click);
            // 
            // useNativeBmsIcons
            // 
            this.useNativeBmsIcons.AutoSize = true;
            this.useNativeBmsIcons.BackColor = System.Drawing.Color.Transparent;
            this.useNativeBmsIcons.ForeColor = System.Drawing.SystemColors.ControlText;
            this.useNativeBmsIcons.Location = new System.Drawing.Point(162, 24);
            this.useNativeBmsIcons.Name = "useNativeBmsIcons";
            this.useNativeBmsIcons.Size = new System.Drawing.Size(107, 17);
            this.useNativeBmsIcons.TabIndex = 17;
            this.useNativeBmsIcons.Text = "Use Native icons";
            this.toolTip1.SetToolTip(this.useNativeBmsIcons, "Use native BMS icons and colors\r\nfor air units when possible.");
            this.useNativeBmsIcons.UseVisualStyleBackColor = false;
            // 
            // DrawMapWp
            // 
            this.DrawMapWp.AutoSize = true;
            this.DrawMapWp.BackColor = System.Drawing.Color.Transparent;
            this.DrawMapWp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DrawMapWp.Location = new System.Drawing.Point(162, 94);
            this.DrawMapWp.Name = "DrawMapWp";
            this.DrawMapWp.Size = new System.Drawing.Size(107, 17);
            this.DrawMapWp.TabIndex = 19;
            this.DrawMapWp.Text = "Draw Steerpoints";
            this.toolTip1.SetToolTip(this.DrawMapWp, "Draw navigation Steerpoints");
            this.DrawMapWp.UseVisualStyleBackColor = false;
            // 
            // useRedBlueCountryNames
            // 
            this.useRedBlueCountryNames.AutoSize = true;
            this.useRedBlueCountryNames.BackColor = System.Drawing.Color.Transparent;
            this.useRedBlueCountryNames.ForeColor = System.Drawing.SystemColors.ControlText;
            this.useRedBlueCountryNames.Location = new System.Drawing.Point(6, 49);
            this.useRedBlueCountryNames.Name = "useRedBlueCountryNames";
            this.useRedBlueCountryNames.Size = new System.Drawing.Size(59, 17);
            this.useRedBlueCountryNames.TabIndex = 18;
            this.useRedBlueCountryNames.Text = "Enable";
            this.toolTip1.SetToolTip(this.useRedBlueCountryNames, "Use specific country names instead of existing BMS color code.\r\nWhen checked wi" +
        "ll show red/blue threats for the named countries only.\r\nWhen unchecked will use" +
        " the current theater red/blue colors ");
            this.useRedBlueCountryNames.UseVisualStyleBackColor = false;
            this.useRedBlueCountryNames.CheckedChanged += new System.EventHandler(this.nameRedBlueCountry_CheckedChanged);
            // 
            // addTheaterBtn
            // 
            this.addTheaterBtn.BackColor = System.Drawing.Color.PaleTurquoise;
            this.addTheaterBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.addTheaterBtn.Location = new System.Drawing.Point(36, 59);
            this.addTheaterBtn.Name = "addTheaterBtn";
            this.addTheaterBtn.Size = new System.Drawing.Size(119, 23);
            this.addTheaterBtn.TabIndex = 201;
            this.addTheaterBtn.Text = "Add Theater";
            this.toolTip1.SetToolTip(this.addTheaterBtn, "Select Theater \'Campaign\' folder");
            this.addTheaterBtn.UseVisualStyleBackColor = false;
            this.addTheaterBtn.Click += new System.EventHandler(this.addTheaterBtn_Click);
            // 
            // cmdsFlareSalvoIntv6
            // 
            this.cmdsFlareSalvoIntv6.Location = new System.Drawing.Point(333, 27);
            this.cmdsFlareSalvoIntv6.Name = "cmdsFlareSalvoIntv6";
            this.cmdsFlareSalvoIntv6.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareSalvoIntv6.TabIndex = 17;
            this.cmdsFlareSalvoIntv6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.cmdsFlareSalvoIntv6, "Time in this foramt:\r\nhh:mm:ss");
            // 
            // label177
            // 
            this.label177.AutoSize = true;
            this.label177.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label177.Location = new System.Drawing.Point(84, 30);
            this.label177.Name = "label177";
            this.label177.Size = new System.Drawing.Size(30, 13);
            this.label177.TabIndex = 182;
            this.label177.Text = "Flare";
            this.toolTip1.SetToolTip(this.label177, "Com1 volume level");
            // 
            // label178
            // 
            this.label178.AutoSize = true;
            this.label178.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label178.Location = new System.Drawing.Point(82, 7);
            this.label178.Name = "label178";
            this.label178.Size = new System.Drawing.Size(32, 13);
            this.label178.TabIndex = 181;
            this.label178.Text = "Chaff";
            this.toolTip1.SetToolTip(this.label178, "Com1 volume level");
            // 
            // cmdsChaffSalvoIntv6
            // 
            this.cmdsChaffSalvoIntv6.Location = new System.Drawing.Point(333, 4);
            this.cmdsChaffSalvoIntv6.Name = "cmdsChaffSalvoIntv6";
            this.cmdsChaffSalvoIntv6.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffSalvoIntv6.TabIndex = 7;
        }
    }
}
