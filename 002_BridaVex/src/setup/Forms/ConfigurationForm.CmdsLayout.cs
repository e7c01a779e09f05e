using System.Windows.Forms;

namespace BridaVex.setup.Forms
{
    public partial class ConfigurationForm : Form
    {
        /// <summary>
        /// Lays out the CMDS programs and the Commands, SkyGuard, Backup and Registration tabs.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.label87.Location = new System.Drawing.Point(378, 7);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(12, 13);
            this.label87.TabIndex = 200;
            this.label87.Text = "s";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(378, 30);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(12, 13);
            this.label86.TabIndex = 199;
            this.label86.Text = "s";
            this.label76.Name = "label76";
            this.label77.Name = "label77";
            this.label78.Name = "label78";
            this.label79.Name = "label79";
            this.label80.Name = "label80";
            this.groupBox23.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox25.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // cmdsProg4
            // 
            this.cmdsProg4.AutoSize = true;
            this.cmdsProg4.Location = new System.Drawing.Point(12, 20);
            this.cmdsProg4.Name = "cmdsProg4";
            this.cmdsProg4.Size = new System.Drawing.Size(15, 14);
            this.cmdsProg4.TabIndex = 0;
            this.cmdsProg4.UseVisualStyleBackColor = true;
            // 
            // label172
            // 
            this.label172.AutoSize = true;
            this.label172.Location = new System.Drawing.Point(84, 30);
            this.label172.Name = "label172";
            this.label172.Size = new System.Drawing.Size(30, 13);
            this.label172.TabIndex = 182;
            this.label172.Text = "Flare";
            // 
            // cmdsChaffBurstQty4
            // 
            this.cmdsChaffBurstQty4.Location = new System.Drawing.Point(135, 4);
            this.cmdsChaffBurstQty4.Name = "cmdsChaffBurstQty4";
            this.cmdsChaffBurstQty4.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstQty4.TabIndex = 2;
            this.cmdsChaffBurstQty4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsChaffBurstIntv4
            // 
            this.cmdsChaffBurstIntv4.Location = new System.Drawing.Point(201, 4);
            this.cmdsChaffBurstIntv4.Name = "cmdsChaffBurstIntv4";
            this.cmdsChaffBurstIntv4.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstIntv4.TabIndex = 3;
            this.cmdsChaffBurstIntv4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmdsFlareBurstQty4
            // 
            this.cmdsFlareBurstQty4.Location = new System.Drawing.Point(135, 27);
            this.cmdsFlareBurstQty4.Name = "cmdsFlareBurstQty4";
            this.cmdsFlareBurstQty4.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstQty4.TabIndex = 12;
            this.cmdsFlareBurstQty4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsFlareBurstIntv4
            // 
            this.cmdsFlareBurstIntv4.Location = new System.Drawing.Point(201, 27);
            this.cmdsFlareBurstIntv4.Name = "cmdsFlareBurstIntv4";
            this.cmdsFlareBurstIntv4.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstIntv4.TabIndex = 13;
            this.cmdsFlareBurstIntv4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox24
            // 
            this.groupBox24.BackColor = System.Drawing.Color.PowderBlue;
            this.groupBox24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.groupBox24.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox24.Controls.Add(this.label94);
            this.groupBox24.Controls.Add(this.cmdsProg2);
            this.groupBox24.Controls.Add(this.label168);
            this.groupBox24.Controls.Add(this.label169);
            this.groupBox24.Controls.Add(this.cmdsChaffBurstQty2);
            this.groupBox24.Controls.Add(this.cmdsChaffBurstIntv2);
            this.groupBox24.Controls.Add(this.cmdsChaffSalvoQty2);
            this.groupBox24.Controls.Add(this.cmdsChaffSalvoIntv2);
            this.groupBox24.Controls.Add(this.cmdsFlareBurstQty2);
            this.groupBox24.Controls.Add(this.cmdsFlareBurstIntv2);
            this.groupBox24.Controls.Add(this.cmdsFlareSalvoQty2);
            this.groupBox24.Controls.Add(this.cmdsFlareSalvoIntv2);
            this.groupBox24.Controls.Add(this.label93);
            this.groupBox24.Controls.Add(this.label92);
            this.groupBox24.Location = new System.Drawing.Point(36, 80);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(465, 52);
            this.groupBox24.TabIndex = 182;
            this.groupBox24.TabStop = false;
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label94.Location = new System.Drawing.Point(31, 20);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(13, 13);
            this.label94.TabIndex = 202;
            this.label94.Text = "2";
            // 
            // cmdsProg2
            // 
            this.cmdsProg2.AutoSize = true;
            this.cmdsProg2.Location = new System.Drawing.Point(12, 20);
            this.cmdsProg2.Name = "cmdsProg2";
            this.cmdsProg2.Size = new System.Drawing.Size(15, 14);
            this.cmdsProg2.TabIndex = 0;
            this.cmdsProg2.UseVisualStyleBackColor = true;
            // 
            // label169
            // 
            this.label169.AutoSize = true;
            this.label169.Location = new System.Drawing.Point(84, 30);
            this.label169.Name = "label169";
            this.label169.Size = new System.Drawing.Size(30, 13);
            this.label169.TabIndex = 182;
            this.label169.Text = "Flare";
            // 
            // cmdsChaffBurstQty2
            // 
            this.cmdsChaffBurstQty2.Location = new System.Drawing.Point(135, 4);
            this.cmdsChaffBurstQty2.Name = "cmdsChaffBurstQty2";
            this.cmdsChaffBurstQty2.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstQty2.TabIndex = 2;
            this.cmdsChaffBurstQty2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsChaffBurstIntv2
            // 
            this.cmdsChaffBurstIntv2.Location = new System.Drawing.Point(201, 4);
            this.cmdsChaffBurstIntv2.Name = "cmdsChaffBurstIntv2";
            this.cmdsChaffBurstIntv2.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstIntv2.TabIndex = 3;
            this.cmdsChaffBurstIntv2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmdsFlareBurstQty2
            // 
            this.cmdsFlareBurstQty2.Location = new System.Drawing.Point(135, 27);
            this.cmdsFlareBurstQty2.Name = "cmdsFlareBurstQty2";
            this.cmdsFlareBurstQty2.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstQty2.TabIndex = 12;
            this.cmdsFlareBurstQty2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsFlareBurstIntv2
            // 
            this.cmdsFlareBurstIntv2.Location = new System.Drawing.Point(201, 27);
            this.cmdsFlareBurstIntv2.Name = "cmdsFlareBurstIntv2";
            this.cmdsFlareBurstIntv2.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstIntv2.TabIndex = 13;
            this.cmdsFlareBurstIntv2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(378, 7);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(12, 13);
            this.label93.TabIndex = 199;
            this.label93.Text = "s";
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(378, 30);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(12, 13);
            this.label92.TabIndex = 199;
            this.label92.Text = "s";
            // 
            // groupBox26
            // 
            this.groupBox26.BackColor = System.Drawing.Color.PowderBlue;
            this.groupBox26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.groupBox26.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox26.Controls.Add(this.label91);
            this.groupBox26.Controls.Add(this.cmdsProg3);
            this.groupBox26.Controls.Add(this.label175);
            this.groupBox26.Controls.Add(this.label176);
            this.groupBox26.Controls.Add(this.cmdsChaffBurstQty3);
            this.groupBox26.Controls.Add(this.cmdsChaffBurstIntv3);
            this.groupBox26.Controls.Add(this.cmdsChaffSalvoQty3);
            this.groupBox26.Controls.Add(this.cmdsChaffSalvoIntv3);
            this.groupBox26.Controls.Add(this.cmdsFlareBurstQty3);
            this.groupBox26.Controls.Add(this.cmdsFlareBurstIntv3);
            this.groupBox26.Controls.Add(this.cmdsFlareSalvoQty3);
            this.groupBox26.Controls.Add(this.cmdsFlareSalvoIntv3);
            this.groupBox26.Controls.Add(this.label90);
            this.groupBox26.Controls.Add(this.label89);
            this.groupBox26.Location = new System.Drawing.Point(36, 134);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(465, 52);
            this.groupBox26.TabIndex = 183;
            this.groupBox26.TabStop = false;
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label91.Location = new System.Drawing.Point(31, 20);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(13, 13);
            this.label91.TabIndex = 203;
            this.label91.Text = "3";
            // 
            // cmdsProg3
            // 
            this.cmdsProg3.AutoSize = true;
            this.cmdsProg3.Location = new System.Drawing.Point(12, 20);
            this.cmdsProg3.Name = "cmdsProg3";
            this.cmdsProg3.Size = new System.Drawing.Size(15, 14);
            this.cmdsProg3.TabIndex = 0;
            this.cmdsProg3.UseVisualStyleBackColor = true;
            // 
            // label176
            // 
            this.label176.AutoSize = true;
            this.label176.Location = new System.Drawing.Point(84, 30);
            this.label176.Name = "label176";
            this.label176.Size = new System.Drawing.Size(30, 13);
            this.label176.TabIndex = 182;
            this.label176.Text = "Flare";
            // 
            // cmdsChaffBurstQty3
            // 
            this.cmdsChaffBurstQty3.Location = new System.Drawing.Point(135, 4);
            this.cmdsChaffBurstQty3.Name = "cmdsChaffBurstQty3";
            this.cmdsChaffBurstQty3.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstQty3.TabIndex = 2;
            this.cmdsChaffBurstQty3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsChaffBurstIntv3
            // 
            this.cmdsChaffBurstIntv3.Location = new System.Drawing.Point(201, 4);
            this.cmdsChaffBurstIntv3.Name = "cmdsChaffBurstIntv3";
            this.cmdsChaffBurstIntv3.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstIntv3.TabIndex = 3;
            this.cmdsChaffBurstIntv3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmdsFlareBurstQty3
            // 
            this.cmdsFlareBurstQty3.Location = new System.Drawing.Point(135, 27);
            this.cmdsFlareBurstQty3.Name = "cmdsFlareBurstQty3";
            this.cmdsFlareBurstQty3.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstQty3.TabIndex = 12;
            this.cmdsFlareBurstQty3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsFlareBurstIntv3
            // 
            this.cmdsFlareBurstIntv3.Location = new System.Drawing.Point(201, 27);
            this.cmdsFlareBurstIntv3.Name = "cmdsFlareBurstIntv3";
            this.cmdsFlareBurstIntv3.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstIntv3.TabIndex = 13;
            this.cmdsFlareBurstIntv3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(378, 7);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(12, 13);
            this.label90.TabIndex = 199;
            this.label90.Text = "s";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(378, 30);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(12, 13);
            this.label89.TabIndex = 199;
            this.label89.Text = "s";
            // 
            // groupBox22
            // 
            this.groupBox22.BackColor = System.Drawing.Color.PowderBlue;
            this.groupBox22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.groupBox22.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox22.Controls.Add(this.label97);
            this.groupBox22.Controls.Add(this.cmdsProg1);
            this.groupBox22.Controls.Add(this.label165);
            this.groupBox22.Controls.Add(this.label174);
            this.groupBox22.Controls.Add(this.cmdsChaffBurstQty1);
            this.groupBox22.Controls.Add(this.cmdsChaffBurstIntv1);
            this.groupBox22.Controls.Add(this.cmdsChaffSalvoQty1);
            this.groupBox22.Controls.Add(this.cmdsChaffSalvoIntv1);
            this.groupBox22.Controls.Add(this.cmdsFlareBurstQty1);
            this.groupBox22.Controls.Add(this.cmdsFlareBurstIntv1);
            this.groupBox22.Controls.Add(this.cmdsFlareSalvoQty1);
            this.groupBox22.Controls.Add(this.cmdsFlareSalvoIntv1);
            this.groupBox22.Controls.Add(this.label96);
            this.groupBox22.Controls.Add(this.label95);
            this.groupBox22.Location = new System.Drawing.Point(36, 26);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(465, 52);
            this.groupBox22.TabIndex = 181;
            this.groupBox22.TabStop = false;
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label97.Location = new System.Drawing.Point(31, 20);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(13, 13);
            this.label97.TabIndex = 201;
            this.label97.Text = "1";
            // 
            // cmdsProg1
            // 
            this.cmdsProg1.AutoSize = true;
            this.cmdsProg1.Location = new System.Drawing.Point(12, 20);
            this.cmdsProg1.Name = "cmdsProg1";
            this.cmdsProg1.Size = new System.Drawing.Size(15, 14);
            this.cmdsProg1.TabIndex = 0;
            this.cmdsProg1.UseVisualStyleBackColor = true;
            // 
            // label174
            // 
            this.label174.AutoSize = true;
            this.label174.Location = new System.Drawing.Point(84, 30);
            this.label174.Name = "label174";
            this.label174.Size = new System.Drawing.Size(30, 13);
            this.label174.TabIndex = 182;
            this.label174.Text = "Flare";
            // 
            // cmdsChaffBurstQty1
            // 
            this.cmdsChaffBurstQty1.Location = new System.Drawing.Point(135, 4);
            this.cmdsChaffBurstQty1.Name = "cmdsChaffBurstQty1";
            this.cmdsChaffBurstQty1.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstQty1.TabIndex = 2;
            this.cmdsChaffBurstQty1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsChaffBurstIntv1
            // 
            this.cmdsChaffBurstIntv1.Location = new System.Drawing.Point(201, 4);
            this.cmdsChaffBurstIntv1.Name = "cmdsChaffBurstIntv1";
            this.cmdsChaffBurstIntv1.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstIntv1.TabIndex = 3;
            this.cmdsChaffBurstIntv1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmdsFlareBurstQty1
            // 
            this.cmdsFlareBurstQty1.Location = new System.Drawing.Point(135, 27);
            this.cmdsFlareBurstQty1.Name = "cmdsFlareBurstQty1";
            this.cmdsFlareBurstQty1.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstQty1.TabIndex = 12;
            this.cmdsFlareBurstQty1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsFlareBurstIntv1
            // 
            this.cmdsFlareBurstIntv1.Location = new System.Drawing.Point(201, 27);
            this.cmdsFlareBurstIntv1.Name = "cmdsFlareBurstIntv1";
            this.cmdsFlareBurstIntv1.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstIntv1.TabIndex = 13;
            this.cmdsFlareBurstIntv1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(378, 7);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(12, 13);
            this.label96.TabIndex = 199;
            this.label96.Text = "s";
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(378, 30);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(12, 13);
            this.label95.TabIndex = 199;
            this.label95.Text = "s";
            // 
            // groupBox27
            // 
            this.groupBox27.BackColor = System.Drawing.Color.PowderBlue;
            this.groupBox27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.groupBox27.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox27.Controls.Add(this.label99);
            this.groupBox27.Controls.Add(this.cmdsProg6);
            this.groupBox27.Controls.Add(this.label178);
            this.groupBox27.Controls.Add(this.label177);
            this.groupBox27.Controls.Add(this.cmdsChaffBurstQty6);
            this.groupBox27.Controls.Add(this.cmdsChaffBurstIntv6);
            this.groupBox27.Controls.Add(this.cmdsChaffSalvoQty6);
            this.groupBox27.Controls.Add(this.cmdsChaffSalvoIntv6);
            this.groupBox27.Controls.Add(this.cmdsFlareBurstQty6);
            this.groupBox27.Controls.Add(this.cmdsFlareBurstIntv6);
            this.groupBox27.Controls.Add(this.cmdsFlareSalvoQty6);
            this.groupBox27.Controls.Add(this.cmdsFlareSalvoIntv6);
            this.groupBox27.Controls.Add(this.label182);
            this.groupBox27.Controls.Add(this.label179);
            this.groupBox27.Location = new System.Drawing.Point(36, 296);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(465, 52);
            this.groupBox27.TabIndex = 186;
            this.groupBox27.TabStop = false;
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label99.Location = new System.Drawing.Point(31, 20);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(13, 13);
            this.label99.TabIndex = 206;
            this.label99.Text = "6";
            // 
            // cmdsProg6
            // 
            this.cmdsProg6.AutoSize = true;
            this.cmdsProg6.Location = new System.Drawing.Point(12, 20);
            this.cmdsProg6.Name = "cmdsProg6";
            this.cmdsProg6.Size = new System.Drawing.Size(15, 14);
            this.cmdsProg6.TabIndex = 0;
            this.cmdsProg6.UseVisualStyleBackColor = true;
            // 
            // cmdsChaffBurstQty6
            // 
            this.cmdsChaffBurstQty6.Location = new System.Drawing.Point(135, 4);
            this.cmdsChaffBurstQty6.Name = "cmdsChaffBurstQty6";
            this.cmdsChaffBurstQty6.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstQty6.TabIndex = 2;
            this.cmdsChaffBurstQty6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsChaffBurstIntv6
            // 
            this.cmdsChaffBurstIntv6.Location = new System.Drawing.Point(201, 4);
            this.cmdsChaffBurstIntv6.Name = "cmdsChaffBurstIntv6";
            this.cmdsChaffBurstIntv6.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstIntv6.TabIndex = 3;
            this.cmdsChaffBurstIntv6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmdsFlareBurstQty6
            // 
            this.cmdsFlareBurstQty6.Location = new System.Drawing.Point(135, 27);
            this.cmdsFlareBurstQty6.Name = "cmdsFlareBurstQty6";
            this.cmdsFlareBurstQty6.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstQty6.TabIndex = 12;
            this.cmdsFlareBurstQty6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsFlareBurstIntv6
            // 
            this.cmdsFlareBurstIntv6.Location = new System.Drawing.Point(201, 27);
            this.cmdsFlareBurstIntv6.Name = "cmdsFlareBurstIntv6";
            this.cmdsFlareBurstIntv6.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstIntv6.TabIndex = 13;
            this.cmdsFlareBurstIntv6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label182
            // 
            this.label182.AutoSize = true;
            this.label182.Location = new System.Drawing.Point(378, 7);
            this.label182.Name = "label182";
            this.label182.Size = new System.Drawing.Size(12, 13);
            this.label182.TabIndex = 199;
            this.label182.Text = "s";
            // 
            // label179
            // 
            this.label179.AutoSize = true;
            this.label179.Location = new System.Drawing.Point(378, 30);
            this.label179.Name = "label179";
            this.label179.Size = new System.Drawing.Size(12, 13);
            this.label179.TabIndex = 199;
            this.label179.Text = "s";
            // 
            // groupBox28
            // 
            this.groupBox28.BackColor = System.Drawing.Color.PowderBlue;
            this.groupBox28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.groupBox28.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox28.Controls.Add(this.label98);
            this.groupBox28.Controls.Add(this.cmdsProg5);
            this.groupBox28.Controls.Add(this.label181);
            this.groupBox28.Controls.Add(this.label180);
            this.groupBox28.Controls.Add(this.cmdsChaffBurstQty5);
            this.groupBox28.Controls.Add(this.cmdsChaffBurstIntv5);
            this.groupBox28.Controls.Add(this.cmdsChaffSalvoQty5);
            this.groupBox28.Controls.Add(this.cmdsChaffSalvoIntv5);
            this.groupBox28.Controls.Add(this.cmdsFlareBurstQty5);
            this.groupBox28.Controls.Add(this.cmdsFlareBurstIntv5);
            this.groupBox28.Controls.Add(this.cmdsFlareSalvoQty5);
            this.groupBox28.Controls.Add(this.cmdsFlareSalvoIntv5);
            this.groupBox28.Controls.Add(this.label83);
            this.groupBox28.Controls.Add(this.label82);
            this.groupBox28.Location = new System.Drawing.Point(36, 242);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(465, 52);
            this.groupBox28.TabIndex = 185;
            this.groupBox28.TabStop = false;
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label98.Location = new System.Drawing.Point(31, 20);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(13, 13);
            this.label98.TabIndex = 205;
            this.label98.Text = "5";
            // 
            // cmdsProg5
            // 
            this.cmdsProg5.AutoSize = true;
            this.cmdsProg5.Location = new System.Drawing.Point(12, 20);
            this.cmdsProg5.Name = "cmdsProg5";
            this.cmdsProg5.Size = new System.Drawing.Size(15, 14);
            this.cmdsProg5.TabIndex = 0;
            this.cmdsProg5.UseVisualStyleBackColor = true;
            // 
            // cmdsChaffBurstQty5
            // 
            this.cmdsChaffBurstQty5.Location = new System.Drawing.Point(135, 4);
            this.cmdsChaffBurstQty5.Name = "cmdsChaffBurstQty5";
            this.cmdsChaffBurstQty5.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstQty5.TabIndex = 2;
            this.cmdsChaffBurstQty5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsChaffBurstIntv5
            // 
            this.cmdsChaffBurstIntv5.Location = new System.Drawing.Point(201, 4);
            this.cmdsChaffBurstIntv5.Name = "cmdsChaffBurstIntv5";
            this.cmdsChaffBurstIntv5.Size = new System.Drawing.Size(42, 20);
            this.cmdsChaffBurstIntv5.TabIndex = 3;
            this.cmdsChaffBurstIntv5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmdsFlareBurstQty5
            // 
            this.cmdsFlareBurstQty5.Location = new System.Drawing.Point(135, 27);
            this.cmdsFlareBurstQty5.Name = "cmdsFlareBurstQty5";
            this.cmdsFlareBurstQty5.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstQty5.TabIndex = 12;
            this.cmdsFlareBurstQty5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdsFlareBurstIntv5
            // 
            this.cmdsFlareBurstIntv5.Location = new System.Drawing.Point(201, 27);
            this.cmdsFlareBurstIntv5.Name = "cmdsFlareBurstIntv5";
            this.cmdsFlareBurstIntv5.Size = new System.Drawing.Size(42, 20);
            this.cmdsFlareBurstIntv5.TabIndex = 13;
            this.cmdsFlareBurstIntv5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(378, 7);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(12, 13);
            this.label83.TabIndex = 199;
            this.label83.Text = "s";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(378, 30);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(12, 13);
            this.label82.TabIndex = 199;
            this.label82.Text = "s";
            // 
            // label195
            // 
            this.label195.AutoSize = true;
            this.label195.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label195.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label195.Location = new System.Drawing.Point(44, 14);
            this.label195.Name = "label195";
            this.label195.Size = new System.Drawing.Size(29, 13);
            this.label195.TabIndex = 190;
            this.label195.Text = "Prog";
            // 
            // label196
            // 
            this.label196.AutoSize = true;
            this.label196.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label196.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label196.Location = new System.Drawing.Point(168, 14);
            this.label196.Name = "label196";
            this.label196.Size = new System.Drawing.Size(50, 13);
            this.label196.TabIndex = 191;
            this.label196.Text = "Burst Qty";
            // 
            // label197
            // 
            this.label197.AutoSize = true;
            this.label197.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label197.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label197.Location = new System.Drawing.Point(232, 14);
            this.label197.Name = "label197";
            this.label197.Size = new System.Drawing.Size(52, 13);
            this.label197.TabIndex = 192;
            this.label197.Text = "Burst Intv";
            // 
            // label198
            // 
            this.label198.AutoSize = true;
            this.label198.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label198.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label198.Location = new System.Drawing.Point(300, 14);
            this.label198.Name = "label198";
            this.label198.Size = new System.Drawing.Size(51, 13);
            this.label198.TabIndex = 193;
            this.label198.Text = "Salvo Qty";
            // 
            // label199
            // 
            this.label199.AutoSize = true;
            this.label199.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label199.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label199.Location = new System.Drawing.Point(364, 14);
            this.label199.Name = "label199";
            this.label199.Size = new System.Drawing.Size(53, 13);
            this.label199.TabIndex = 194;
            this.label199.Text = "Salvo Intv";
            // 
            // button20
            // 
            this.button20.BackColor = System.Drawing.Color.PaleTurquoise;
            this.button20.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button20.Location = new System.Drawing.Point(462, 674);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(60, 23);
            this.button20.TabIndex = 10;
            this.button20.Text = "Cancel";
            this.button20.UseVisualStyleBackColor = false;
            this.button20.Click += new System.EventHandler(this.button20_Click_1);
            // 
            // button21
            // 
            this.button21.BackColor = System.Drawing.Color.PaleTurquoise;
            this.button21.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button21.Location = new System.Drawing.Point(2, 674);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(113, 23);
            this.button21.TabIndex = 11;
            this.button21.Text = "Apply and Close";
            this.button21.UseVisualStyleBackColor = false;
            this.button21.Click += new System.EventHandler(this.button21_Click_1);
            // 
            // label183
            // 
            this.label183.Location = new System.Drawing.Point(10, 20);
            this.label183.Name = "label183";
            this.label183.Size = new System.Drawing.Size(480, 26);
            this.label183.TabIndex = 12;
            this.label183.Text = "Programs 1-6 are entered into the jet's CMDS when 'Load Default CMDS' is checked on the Startup tab.\r\nBurst interval 0.02-19.999 s, salvo interval 0.5-159.99 s, quantities 0-99.";
            this.label183.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // CommandsTab
            // 
            this.CommandsTab.Controls.Add(this.commandPanel);
            this.CommandsTab.Location = new System.Drawing.Point(4, 22);
            this.CommandsTab.Name = "CommandsTab";
            this.CommandsTab.Size = new System.Drawing.Size(526, 700);
            this.CommandsTab.TabIndex = 5;
            this.CommandsTab.Text = "Commands";
            this.CommandsTab.UseVisualStyleBackColor = true;
            // 
            // commandPanel
            // 
            this.commandPanel.BackColor = System.Drawing.Color.FromArgb(195, 220, 231);
            this.commandPanel.Controls.Add(this.StatusReportBox1);
            this.commandPanel.Controls.Add(this.useRadioCallbacks);
            this.commandPanel.Controls.Add(this.nearestOnlyBlue);
            this.commandPanel.Controls.Add(this.IsAutoSave);
            this.commandPanel.Controls.Add(this.label6);
            this.commandPanel.Controls.Add(this.AutoSaveInterval);
            this.commandPanel.Controls.Add(this.label7);
            this.commandPanel.Controls.Add(this.AutoAVTR);
            this.commandPanel.Controls.Add(this.RadioComChecker);
            this.commandPanel.Controls.Add(this.fenceInLightsOff);
            this.commandPanel.Controls.Add(this.unPrepForRefuel);
            this.commandPanel.Controls.Add(this.fenceInLaserCmbt);
            this.commandPanel.Controls.Add(this.label184);
            this.commandPanel.Controls.Add(this.SelectedStpt);
            this.commandPanel.Controls.Add(this.fenceOutLightsOn);
            this.commandPanel.Controls.Add(this.RestrictionBox1);
            this.commandPanel.Controls.Add(this.groupBox12);
            this.commandPanel.Controls.Add(this.groupBox14);
            this.commandPanel.Controls.Add(this.FilterUserCommands);
            this.commandPanel.Controls.Add(this.button7);
            this.commandPanel.Controls.Add(this.button8);
            this.commandPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commandPanel.Location = new System.Drawing.Point(0, 0);
            this.commandPanel.Name = "commandPanel";
            this.commandPanel.Size = new System.Drawing.Size(526, 700);
            this.commandPanel.TabIndex = 7;
            // 
            // FilterUserCommands
            // 
            this.FilterUserCommands.AutoSize = true;
            this.FilterUserCommands.Location = new System.Drawing.Point(10, 555);
            this.FilterUserCommands.Name = "FilterUserCommands";
            this.FilterUserCommands.Size = new System.Drawing.Size(124, 17);
            this.FilterUserCommands.TabIndex = 30;
            this.FilterUserCommands.Text = "Filter user commands";
            this.FilterUserCommands.BackColor = System.Drawing.Color.Transparent;
            this.FilterUserCommands.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolTip1.SetToolTip(this.FilterUserCommands, "Leave out the commands disabled in the phrase list.");
            this.FilterUserCommands.UseVisualStyleBackColor = false;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(10, 46);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(52, 13);
            this.label59.TabIndex = 2;
            this.label59.Text = "Night end";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(10, 22);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(58, 13);
            this.label58.TabIndex = 1;
            this.label58.Text = "Night start";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.label58);
            this.groupBox14.Controls.Add(this.nightStart);
            this.groupBox14.Controls.Add(this.label59);
            this.groupBox14.Controls.Add(this.nightEnd);
            this.groupBox14.Location = new System.Drawing.Point(266, 466);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(250, 75);
            this.groupBox14.TabIndex = 28;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Night time";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.RepeatPosition);
            this.groupBox12.Controls.Add(this.SelectPosition);
            this.groupBox12.Location = new System.Drawing.Point(6, 466);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(250, 75);
            this.groupBox12.TabIndex = 27;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Nav points";
            // 
            // StatusReportBox1
            // 
            this.StatusReportBox1.Controls.Add(this.EnableStatusReport);
            this.StatusReportBox1.Controls.Add(this.StatusReportInterval);
            this.StatusReportBox1.Controls.Add(this.label12);
            this.StatusReportBox1.Controls.Add(this.EnableFuel);
            this.StatusReportBox1.Controls.Add(this.FuelFlowThreshold);
            this.StatusReportBox1.Controls.Add(this.label10);
            this.StatusReportBox1.Controls.Add(this.EnableSpeedBrake);
            this.StatusReportBox1.Controls.Add(this.SpeedBrakeThreshold);
            this.StatusReportBox1.Controls.Add(this.label9);
            this.StatusReportBox1.Controls.Add(this.EnableGearDown);
            this.StatusReportBox1.Controls.Add(this.GearDownThreshold);
            this.StatusReportBox1.Controls.Add(this.label20);
            this.StatusReportBox1.Controls.Add(this.label19);
            this.StatusReportBox1.Controls.Add(this.SpeedLimitDelta);
            this.StatusReportBox1.Controls.Add(this.StatusLabel);
            this.StatusReportBox1.Controls.Add(this.EnableAVTR);
            this.StatusReportBox1.Controls.Add(this.CheckGearUp);
            this.StatusReportBox1.Controls.Add(this.EnableEjecSeat);
            this.StatusReportBox1.Controls.Add(this.EnableLaseCode);
            this.StatusReportBox1.Controls.Add(this.EnableJoystickLoaded);
            this.StatusReportBox1.Location = new System.Drawing.Point(6, 6);
            this.StatusReportBox1.Name = "StatusReportBox1";
            this.StatusReportBox1.Size = new System.Drawing.Size(510, 180);
            this.StatusReportBox1.TabIndex = 20;
            this.StatusReportBox1.TabStop = false;
            this.StatusReportBox1.Text = "Status report";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(178, 131);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(22, 13);
            this.label20.TabIndex = 40;
            this.label20.Text = "kts";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(178, 106);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(22, 13);
            this.label9.TabIndex = 39;
            this.label9.Text = "kts";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(178, 29);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(23, 13);
            this.label12.TabIndex = 36;
            this.label12.Text = "min";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(178, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 13);
            this.label10.TabIndex = 37;
            this.label10.Text = "x1000";
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new System.Drawing.Point(260, 30);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(43, 13);
            this.StatusLabel.TabIndex = 38;
            this.StatusLabel.Text = "Checks:";
            this.StatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // RestrictionBox1
            // 
            this.RestrictionBox1.Controls.Add(this.UseFreeSpeech);
            this.RestrictionBox1.Controls.Add(this.FreeSpeechText);
            this.RestrictionBox1.Controls.Add(this.RestrictToCallSign);
            this.RestrictionBox1.Controls.Add(this.RestrictText1);
            this.RestrictionBox1.Location = new System.Drawing.Point(6, 340);
            this.RestrictionBox1.Name = "RestrictionBox1";
            this.RestrictionBox1.Size = new System.Drawing.Size(510, 120);
            this.RestrictionBox1.TabIndex = 26;
            this.RestrictionBox1.TabStop = false;
            this.RestrictionBox1.Text = "Free speech";
            this.richTextBox1.Name = "richTextBox1";
            // 
            // FreeSpeechText
            // 
            this.FreeSpeechText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FreeSpeechText.Location = new System.Drawing.Point(35, 20);
            this.FreeSpeechText.Name = "FreeSpeechText";
            this.FreeSpeechText.Size = new System.Drawing.Size(465, 55);
            this.FreeSpeechText.TabIndex = 9;
            this.FreeSpeechText.Text = "Enables using free speech in Radio Commands.\r\nE.g. instead of saying: \"request QNH\", you can now say: \"Viper 1-2, request QNH\". You could also say \"Micky mouse, declare\"...";
            this.FreeSpeechText.ReadOnly = true;
            // 
            // RestrictText1
            // 
            this.RestrictText1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RestrictText1.Location = new System.Drawing.Point(35, 84);
            this.RestrictText1.Name = "RestrictText1";
            this.RestrictText1.Size = new System.Drawing.Size(465, 25);
            this.RestrictText1.TabIndex = 14;
            this.RestrictText1.Text = "Restrict phrase before radio command to #. e.g. viper 3 say fuel, or say fuel";
            this.RestrictText1.ReadOnly = true;
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.PaleTurquoise;
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button7.Location = new System.Drawing.Point(462, 674);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(60, 23);
            this.button7.TabIndex = 31;
            this.button7.Text = "Cancel";
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new System.EventHandler(this.Close_Click);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.Color.PaleTurquoise;
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button8.Location = new System.Drawing.Point(2, 674);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(113, 23);
            this.button8.TabIndex = 32;
            this.button8.Text = "Apply and Close";
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Click += new System.EventHandler(this.ApplyClose_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(183, 226);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "AutoSave interval";
            // 
            // SkyGuard
            // 
            this.SkyGuard.Controls.Add(this.mapPanel);
            this.SkyGuard.Location = new System.Drawing.Point(4, 22);
            this.SkyGuard.Name = "SkyGuard";
            this.SkyGuard.Size = new System.Drawing.Size(526, 700);
            this.SkyGuard.TabIndex = 6;
            this.SkyGuard.Text = "SkyGuard";
            this.SkyGuard.UseVisualStyleBackColor = true;
            // 
            // mapPanel
            // 
            this.mapPanel.BackColor = System.Drawing.Color.FromArgb(195, 220, 231);
            this.mapPanel.Controls.Add(this.mapGroup);
            this.mapPanel.Controls.Add(this.groupBox2);
            this.mapPanel.Controls.Add(this.groupBox3);
            this.mapPanel.Controls.Add(this.groupBox4);
            this.mapPanel.Controls.Add(this.groupBox16);
            this.mapPanel.Controls.Add(this.enableSGinMP);
            this.mapPanel.Controls.Add(this.label5);
            this.mapPanel.Controls.Add(this.button14);
            this.mapPanel.Controls.Add(this.button15);
            this.mapPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapPanel.Location = new System.Drawing.Point(0, 0);
            this.mapPanel.Name = "mapPanel";
            this.mapPanel.Size = new System.Drawing.Size(526, 700);
            this.mapPanel.TabIndex = 8;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.highResMap);
            this.groupBox16.Controls.Add(this.useNativeBmsIcons);
            this.groupBox16.Controls.Add(this.DrawMapBullseye);
            this.groupBox16.Controls.Add(this.northUp);
            this.groupBox16.Controls.Add(this.DrawThreatCircle);
            this.groupBox16.Controls.Add(this.airShowBlue);
            this.groupBox16.Controls.Add(this.FillThreatCircle);
            this.groupBox16.Controls.Add(this.groundShowBlue);
            this.groupBox16.Controls.Add(this.DrawMapWp);
            this.groupBox16.Controls.Add(this.richTextBox4);
            this.groupBox16.Location = new System.Drawing.Point(6, 505);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(510, 122);
            this.groupBox16.TabIndex = 5;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Dynamic map";
            // 
            // richTextBox4
            // 
            this.richTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox4.BackColor = System.Drawing.Color.FromArgb(195, 220, 231);
            this.richTextBox4.Location = new System.Drawing.Point(289, 48);
            this.richTextBox4.Name = "richTextBox4";
            this.richTextBox4.Size = new System.Drawing.Size(210, 65);
            this.richTextBox4.TabIndex = 18;
            this.richTextBox4.Text = "The dynamic map is drawn for the threats reported above and shown in OpenKneeboard.";
            this.richTextBox4.ReadOnly = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(122, 638);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(216, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Allow SkyGuard reports in multiplayer.";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.enableAirWatch);
            this.groupBox4.Controls.Add(this.showDynamicMapWithAirWatch);
            this.groupBox4.Controls.Add(this.Interval);
            this.groupBox4.Controls.Add(this.airwatchInterval);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.airwatchRange);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.airwatchCountLabel);
            this.groupBox4.Controls.Add(this.airwatchCount);
            this.groupBox4.Location = new System.Drawing.Point(6, 365);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(510, 135);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Air watch";
            // 
            // airwatchCountLabel
            // 
            this.airwatchCountLabel.AutoSize = true;
            this.airwatchCountLabel.Location = new System.Drawing.Point(14, 107);
            this.airwatchCountLabel.Name = "airwatchCountLabel";
            this.airwatchCountLabel.Size = new System.Drawing.Size(120, 13);
            this.airwatchCountLabel.TabIndex = 6;
            this.airwatchCountLabel.Text = "Max Number of Threats";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(262, 54);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(23, 13);
            this.label28.TabIndex = 7;
            this.label28.Text = "min";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(14, 80);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(39, 13);
            this.label29.TabIndex = 8;
            this.label29.Text = "Range";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(262, 81);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(21, 13);
            this.label30.TabIndex = 9;
            this.label30.Text = "nm";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.threatsGroundCount);
            this.groupBox3.Controls.Add(this.useGlobalGroundRange);
            this.groupBox3.Controls.Add(this.globalGroundRange);
            this.groupBox3.Controls.Add(this.label26);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.threatsGroundWp);
            this.groupBox3.Controls.Add(this.selectGroundWP);
            this.groupBox3.Location = new System.Drawing.Point(6, 230);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(510, 130);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Ground threats";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(265, 49);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(21, 13);
            this.label26.TabIndex = 16;
            this.label26.Text = "nm";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.threatsAirLabel);
            this.groupBox2.Controls.Add(this.threatsAirCount);
            this.groupBox2.Controls.Add(this.threatAirRangelabel);
            this.groupBox2.Controls.Add(this.threatsAirRange);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Location = new System.Drawing.Point(6, 145);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(510, 80);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Air threats";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(265, 51);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(21, 13);
            this.label22.TabIndex = 16;
            this.label22.Text = "nm";
            // 
            // threatAirRangelabel
            // 
            this.threatAirRangelabel.AutoSize = true;
            this.threatAirRangelabel.Location = new System.Drawing.Point(14, 51);
            this.threatAirRangelabel.Name = "threatAirRangelabel";
            this.threatAirRangelabel.Size = new System.Drawing.Size(59, 13);
            this.threatAirRangelabel.TabIndex = 14;
            this.threatAirRangelabel.Text = "Max Range";
            // 
            // button14
            // 
            this.button14.BackColor = System.Drawing.Color.PaleTurquoise;
            this.button14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button14.Location = new System.Drawing.Point(462, 674);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(60, 23);
            this.button14.TabIndex = 10;
            this.button14.Text = "Cancel";
            this.button14.UseVisualStyleBackColor = false;
            this.button14.Click += new System.EventHandler(this.Close_Click);
            // 
            // button15
            // 
            this.button15.BackColor = System.Drawing.Color.PaleTurquoise;
            this.button15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button15.Location = new System.Drawing.Point(2, 674);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(113, 23);
            this.button15.TabIndex = 11;
            this.button15.Text = "Apply and Close";
            this.button15.UseVisualStyleBackColor = false;
            this.button15.Click += new System.EventHandler(this.ApplyClose_Click);
            // 
            // mapGroup
            // 
            this.mapGroup.Controls.Add(this.threatsMissionlabel);
            this.mapGroup.Controls.Add(this.threatsMission);
            this.mapGroup.Controls.Add(this.useRedBlueCountryNames);
            this.mapGroup.Controls.Add(this.label24);
            this.mapGroup.Controls.Add(this.redCountry1);
            this.mapGroup.Controls.Add(this.redCountrylabel);
            this.mapGroup.Controls.Add(this.redCountry2);
            this.mapGroup.Controls.Add(this.label63);
            this.mapGroup.Controls.Add(this.blueCountry1);
            this.mapGroup.Controls.Add(this.label64);
            this.mapGroup.Controls.Add(this.blueCountry2);
            this.mapGroup.Location = new System.Drawing.Point(6, 6);
            this.mapGroup.Name = "mapGroup";
            this.mapGroup.Size = new System.Drawing.Size(510, 135);
            this.mapGroup.TabIndex = 1;
            this.mapGroup.TabStop = false;
            this.mapGroup.Text = "Threats";
            // 
            // threatsMissionlabel
            // 
            this.threatsMissionlabel.AutoSize = true;
            this.threatsMissionlabel.Location = new System.Drawing.Point(6, 22);
            this.threatsMissionlabel.Name = "threatsMissionlabel";
            this.threatsMissionlabel.Size = new System.Drawing.Size(69, 13);
            this.threatsMissionlabel.TabIndex = 12;
            this.threatsMissionlabel.Text = "Mission type";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 75);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(72, 13);
            this.label24.TabIndex = 11;
            this.label24.Text = "Red Country I";
            // 
            // Backup
            // 
            this.Backup.Controls.Add(this.backupPanel);
            this.Backup.Location = new System.Drawing.Point(4, 22);
            this.Backup.Name = "Backup";
            this.Backup.Size = new System.Drawing.Size(526, 700);
            this.Backup.TabIndex = 7;
            this.Backup.Text = "Backup";
            this.Backup.UseVisualStyleBackColor = true;
            // 
            // backupPanel
            // 
            this.backupPanel.BackColor = System.Drawing.Color.FromArgb(195, 220, 231);
            this.backupPanel.Controls.Add(this.callSignLbl);
            this.backupPanel.Controls.Add(this.isJoystickReadOnly);
            this.backupPanel.Controls.Add(this.backupXml);
            this.backupPanel.Controls.Add(this.backupBtn);
            this.backupPanel.Controls.Add(this.restoreBtn);
            this.backupPanel.Controls.Add(this.userConfig);
            this.backupPanel.Controls.Add(this.button17);
            this.backupPanel.Controls.Add(this.button13);
            this.backupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backupPanel.Location = new System.Drawing.Point(0, 0);
            this.backupPanel.Name = "backupPanel";
            this.backupPanel.Size = new System.Drawing.Size(526, 700);
            this.backupPanel.TabIndex = 9;
            // 
            // callSignLbl
            // 
            this.callSignLbl.AutoSize = true;
            this.callSignLbl.Location = new System.Drawing.Point(33, 30);
            this.callSignLbl.Name = "callSignLbl";
            this.callSignLbl.Size = new System.Drawing.Size(53, 13);
            this.callSignLbl.TabIndex = 20;
            this.callSignLbl.Text = "Call Sign:";
            // 
            // button13
            // 
            this.button13.BackColor = System.Drawing.Color.PaleTurquoise;
            this.button13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button13.Location = new System.Drawing.Point(462, 674);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(60, 23);
            this.button13.TabIndex = 21;
            this.button13.Text = "Cancel";
            this.button13.UseVisualStyleBackColor = false;
            this.button13.Click += new System.EventHandler(this.Close_Click);
            // 
            // restoreBtn
            // 
            this.restoreBtn.BackColor = System.Drawing.Color.PaleTurquoise;
            this.restoreBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.restoreBtn.Location = new System.Drawing.Point(33, 136);
            this.restoreBtn.Name = "restoreBtn";
            this.restoreBtn.Size = new System.Drawing.Size(113, 23);
            this.restoreBtn.TabIndex = 11;
            this.restoreBtn.Text = "Restore";
            this.restoreBtn.UseVisualStyleBackColor = false;
            this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
            this.toolTip1.SetToolTip(this.restoreBtn, "Restore the backed up files");
            // 
            // button17
            // 
            this.button17.BackColor = System.Drawing.Color.PaleTurquoise;
            this.button17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button17.Location = new System.Drawing.Point(2, 674);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(113, 23);
            this.button17.TabIndex = 22;
            this.button17.Text = "Apply and Close";
            this.button17.UseVisualStyleBackColor = false;
            this.button17.Click += new System.EventHandler(this.ApplyClose_Click);
            // 
            // Reg
            // 
            this.Reg.Controls.Add(this.panel4);
            this.Reg.Location = new System.Drawing.Point(4, 22);
            this.Reg.Name = "Reg";
            this.Reg.Size = new System.Drawing.Size(526, 700);
            this.Reg.TabIndex = 8;
            this.Reg.Text = "Registration";
            this.Reg.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(195, 220, 231);
            this.panel4.Controls.Add(this.richTextBox3);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Controls.Add(this.linkLabel4);
            this.panel4.Controls.Add(this.label17);
            this.panel4.Controls.Add(this.linkLabel3);
            this.panel4.Controls.Add(this.label18);
            this.panel4.Controls.Add(this.groupBox1);
            this.panel4.Controls.Add(this.button19);
            this.panel4.Controls.Add(this.button11);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(526, 700);
            this.panel4.TabIndex = 10;
        }
    }
}
