namespace GUI
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ControlGroup = new System.Windows.Forms.GroupBox();
            this.AudioTypeGroup = new System.Windows.Forms.GroupBox();
            this.AudioType1 = new System.Windows.Forms.RadioButton();
            this.AudioType2 = new System.Windows.Forms.RadioButton();
            this.SamplingRateGroup = new System.Windows.Forms.GroupBox();
            this.SamplingRate2 = new System.Windows.Forms.RadioButton();
            this.LabelSamplingRate2 = new System.Windows.Forms.Label();
            this.SamplingRate3 = new System.Windows.Forms.RadioButton();
            this.LabelSamplingRate3 = new System.Windows.Forms.Label();
            this.SamplingRate4 = new System.Windows.Forms.RadioButton();
            this.LabelSamplingRate4 = new System.Windows.Forms.Label();
            this.SamplingRate1 = new System.Windows.Forms.RadioButton();
            this.LabelSamplingRate1 = new System.Windows.Forms.Label();
            this.DelayTypeGroup = new System.Windows.Forms.GroupBox();
            this.DelayType1 = new System.Windows.Forms.RadioButton();
            this.DelayType2 = new System.Windows.Forms.RadioButton();
            this.DelayType3 = new System.Windows.Forms.RadioButton();
            this.DelayType4 = new System.Windows.Forms.RadioButton();
            this.DelayType5 = new System.Windows.Forms.RadioButton();
            this.DelayGroup = new System.Windows.Forms.GroupBox();
            this.LabelMSEC = new System.Windows.Forms.Label();
            this.DelayMSec = new System.Windows.Forms.NumericUpDown();
            this.LabelFrames50 = new System.Windows.Forms.Label();
            this.DelayFrames50 = new System.Windows.Forms.NumericUpDown();
            this.LabelFrames60 = new System.Windows.Forms.Label();
            this.DelayFrames60 = new System.Windows.Forms.NumericUpDown();
            this.LabelFEET = new System.Windows.Forms.Label();
            this.DelayFeet = new System.Windows.Forms.NumericUpDown();
            this.LabelMETERS = new System.Windows.Forms.Label();
            this.DelayMeter = new System.Windows.Forms.NumericUpDown();
            this.TemperatureGroup = new System.Windows.Forms.GroupBox();
            this.LabelTemperatureF = new System.Windows.Forms.Label();
            this.TemperatureF = new System.Windows.Forms.NumericUpDown();
            this.LabelTemperatureC = new System.Windows.Forms.Label();
            this.TemperatureC = new System.Windows.Forms.NumericUpDown();
            this.TempCompensation = new System.Windows.Forms.CheckBox();
            this.LevelGroup = new System.Windows.Forms.GroupBox();
            this.LabelADCLevel = new System.Windows.Forms.Label();
            this.ADCLevel = new System.Windows.Forms.NumericUpDown();
            this.LabelDACLevel = new System.Windows.Forms.Label();
            this.DACLevel = new System.Windows.Forms.NumericUpDown();
            this.FixedGain = new System.Windows.Forms.CheckBox();
            this.OptionsGroup = new System.Windows.Forms.GroupBox();
            this.SPDIFMute = new System.Windows.Forms.CheckBox();
            this.DACSoftmute = new System.Windows.Forms.CheckBox();
            this.LockFrontpanel = new System.Windows.Forms.CheckBox();
            this.EnableAutoMute = new System.Windows.Forms.CheckBox();
            this.StatusGroup = new System.Windows.Forms.GroupBox();
            this.SPDIFError = new System.Windows.Forms.PictureBox();
            this.LabelSPDIFError = new System.Windows.Forms.Label();
            this.SPDIFNonPCM = new System.Windows.Forms.PictureBox();
            this.LabelSPDIFNonPCM = new System.Windows.Forms.Label();
            this.AnalogAudioOverflow = new System.Windows.Forms.PictureBox();
            this.LabelAnalogAudioOverflow = new System.Windows.Forms.Label();
            this.SPDIFPLLUnlocked = new System.Windows.Forms.PictureBox();
            this.LabelSPDIFPLLUnlocked = new System.Windows.Forms.Label();
            this.LabelBitStreamType = new System.Windows.Forms.Label();
            this.LabelDeviceName = new System.Windows.Forms.Label();
            this.DeviceName = new System.Windows.Forms.TextBox();
            this.PowerButton = new System.Windows.Forms.Button();
            this.LabelPowerStatus = new System.Windows.Forms.Label();
            this.LabelUSBError = new System.Windows.Forms.Label();
            this.StatusImages = new System.Windows.Forms.ImageList(this.components);
            this.USBTimer = new System.Windows.Forms.Timer(this.components);
            this.HexFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolsToolStripMenuItem, this.helpToolStripMenuItem });
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(560, 24);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.firmwareUpdateToolStripMenuItem });
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // firmwareUpdateToolStripMenuItem
            // 
            this.firmwareUpdateToolStripMenuItem.Enabled = false;
            this.firmwareUpdateToolStripMenuItem.Name = "firmwareUpdateToolStripMenuItem";
            this.firmwareUpdateToolStripMenuItem.Text = "&Firmware Update...";
            this.firmwareUpdateToolStripMenuItem.Click += new System.EventHandler(this.firmwareUpdateToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.aboutToolStripMenuItem });
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // ControlGroup
            // 
            this.ControlGroup.Controls.Add(this.LabelPowerStatus);
            this.ControlGroup.Controls.Add(this.PowerButton);
            this.ControlGroup.Controls.Add(this.DeviceName);
            this.ControlGroup.Controls.Add(this.LabelDeviceName);
            this.ControlGroup.Controls.Add(this.StatusGroup);
            this.ControlGroup.Controls.Add(this.OptionsGroup);
            this.ControlGroup.Controls.Add(this.LevelGroup);
            this.ControlGroup.Controls.Add(this.TemperatureGroup);
            this.ControlGroup.Controls.Add(this.DelayGroup);
            this.ControlGroup.Controls.Add(this.DelayTypeGroup);
            this.ControlGroup.Controls.Add(this.SamplingRateGroup);
            this.ControlGroup.Controls.Add(this.AudioTypeGroup);
            this.ControlGroup.Enabled = false;
            this.ControlGroup.Location = new System.Drawing.Point(12, 32);
            this.ControlGroup.Name = "ControlGroup";
            this.ControlGroup.Size = new System.Drawing.Size(536, 400);
            this.ControlGroup.Text = "Settings";
            // 
            // AudioTypeGroup
            // 
            this.AudioTypeGroup.Controls.Add(this.AudioType2);
            this.AudioTypeGroup.Controls.Add(this.AudioType1);
            this.AudioTypeGroup.Location = new System.Drawing.Point(10, 20);
            this.AudioTypeGroup.Name = "AudioTypeGroup";
            this.AudioTypeGroup.Size = new System.Drawing.Size(150, 70);
            this.AudioTypeGroup.Text = "Audio Input";
            // 
            // AudioType1
            // 
            this.AudioType1.AutoSize = true;
            this.AudioType1.Location = new System.Drawing.Point(10, 20);
            this.AudioType1.Name = "AudioType1";
            this.AudioType1.TabIndex = 0;
            this.AudioType1.Text = "Analog";
            this.AudioType1.CheckedChanged += new System.EventHandler(this.AudioType_CheckedChanged);
            // 
            // AudioType2
            // 
            this.AudioType2.AutoSize = true;
            this.AudioType2.Location = new System.Drawing.Point(10, 43);
            this.AudioType2.Name = "AudioType2";
            this.AudioType2.TabIndex = 1;
            this.AudioType2.Text = "SPDIF";
            this.AudioType2.CheckedChanged += new System.EventHandler(this.AudioType_CheckedChanged);
            // 
            // SamplingRateGroup
            // 
            this.SamplingRateGroup.Controls.Add(this.LabelSamplingRate1);
            this.SamplingRateGroup.Controls.Add(this.SamplingRate1);
            this.SamplingRateGroup.Controls.Add(this.LabelSamplingRate4);
            this.SamplingRateGroup.Controls.Add(this.SamplingRate4);
            this.SamplingRateGroup.Controls.Add(this.LabelSamplingRate3);
            this.SamplingRateGroup.Controls.Add(this.SamplingRate3);
            this.SamplingRateGroup.Controls.Add(this.LabelSamplingRate2);
            this.SamplingRateGroup.Controls.Add(this.SamplingRate2);
            this.SamplingRateGroup.Location = new System.Drawing.Point(10, 96);
            this.SamplingRateGroup.Name = "SamplingRateGroup";
            this.SamplingRateGroup.Size = new System.Drawing.Size(150, 134);
            this.SamplingRateGroup.Text = "Sampling Rate";
            // 
            // SamplingRate2
            // 
            this.SamplingRate2.ImageList = this.StatusImages;
            this.SamplingRate2.Location = new System.Drawing.Point(10, 20);
            this.SamplingRate2.Name = "SamplingRate2";
            this.SamplingRate2.Size = new System.Drawing.Size(40, 24);
            this.SamplingRate2.TabIndex = 2;
            this.SamplingRate2.CheckedChanged += new System.EventHandler(this.SamplingRate_CheckedChanged);
            // 
            // LabelSamplingRate2
            // 
            this.LabelSamplingRate2.AutoSize = true;
            this.LabelSamplingRate2.Location = new System.Drawing.Point(56, 25);
            this.LabelSamplingRate2.Name = "LabelSamplingRate2";
            this.LabelSamplingRate2.Text = "44.1 kHz";
            // 
            // SamplingRate3
            // 
            this.SamplingRate3.ImageList = this.StatusImages;
            this.SamplingRate3.Location = new System.Drawing.Point(10, 48);
            this.SamplingRate3.Name = "SamplingRate3";
            this.SamplingRate3.Size = new System.Drawing.Size(40, 24);
            this.SamplingRate3.TabIndex = 3;
            this.SamplingRate3.CheckedChanged += new System.EventHandler(this.SamplingRate_CheckedChanged);
            // 
            // LabelSamplingRate3
            // 
            this.LabelSamplingRate3.AutoSize = true;
            this.LabelSamplingRate3.Location = new System.Drawing.Point(56, 53);
            this.LabelSamplingRate3.Name = "LabelSamplingRate3";
            this.LabelSamplingRate3.Text = "48 kHz";
            // 
            // SamplingRate4
            // 
            this.SamplingRate4.ImageList = this.StatusImages;
            this.SamplingRate4.Location = new System.Drawing.Point(10, 76);
            this.SamplingRate4.Name = "SamplingRate4";
            this.SamplingRate4.Size = new System.Drawing.Size(40, 24);
            this.SamplingRate4.TabIndex = 4;
            this.SamplingRate4.CheckedChanged += new System.EventHandler(this.SamplingRate_CheckedChanged);
            // 
            // LabelSamplingRate4
            // 
            this.LabelSamplingRate4.AutoSize = true;
            this.LabelSamplingRate4.Location = new System.Drawing.Point(56, 81);
            this.LabelSamplingRate4.Name = "LabelSamplingRate4";
            this.LabelSamplingRate4.Text = "96 kHz";
            // 
            // SamplingRate1
            // 
            this.SamplingRate1.ImageList = this.StatusImages;
            this.SamplingRate1.Location = new System.Drawing.Point(10, 104);
            this.SamplingRate1.Name = "SamplingRate1";
            this.SamplingRate1.Size = new System.Drawing.Size(40, 24);
            this.SamplingRate1.TabIndex = 5;
            this.SamplingRate1.CheckedChanged += new System.EventHandler(this.SamplingRate_CheckedChanged);
            // 
            // LabelSamplingRate1
            // 
            this.LabelSamplingRate1.AutoSize = true;
            this.LabelSamplingRate1.Location = new System.Drawing.Point(56, 109);
            this.LabelSamplingRate1.Name = "LabelSamplingRate1";
            this.LabelSamplingRate1.Text = "192 kHz";
            // 
            // DelayTypeGroup
            // 
            this.DelayTypeGroup.Controls.Add(this.DelayType5);
            this.DelayTypeGroup.Controls.Add(this.DelayType4);
            this.DelayTypeGroup.Controls.Add(this.DelayType3);
            this.DelayTypeGroup.Controls.Add(this.DelayType2);
            this.DelayTypeGroup.Controls.Add(this.DelayType1);
            this.DelayTypeGroup.Location = new System.Drawing.Point(170, 20);
            this.DelayTypeGroup.Name = "DelayTypeGroup";
            this.DelayTypeGroup.Size = new System.Drawing.Size(150, 150);
            this.DelayTypeGroup.Text = "Delay Type";
            // 
            // DelayType1
            // 
            this.DelayType1.AutoSize = true;
            this.DelayType1.Location = new System.Drawing.Point(10, 20);
            this.DelayType1.Name = "DelayType1";
            this.DelayType1.TabIndex = 6;
            this.DelayType1.Text = "Milliseconds";
            this.DelayType1.CheckedChanged += new System.EventHandler(this.DelayType_CheckedChanged);
            // 
            // DelayType2
            // 
            this.DelayType2.AutoSize = true;
            this.DelayType2.Location = new System.Drawing.Point(10, 45);
            this.DelayType2.Name = "DelayType2";
            this.DelayType2.TabIndex = 7;
            this.DelayType2.Text = "Frames 50 Hz";
            this.DelayType2.CheckedChanged += new System.EventHandler(this.DelayType_CheckedChanged);
            // 
            // DelayType3
            // 
            this.DelayType3.AutoSize = true;
            this.DelayType3.Location = new System.Drawing.Point(10, 70);
            this.DelayType3.Name = "DelayType3";
            this.DelayType3.TabIndex = 8;
            this.DelayType3.Text = "Frames 60 Hz";
            this.DelayType3.CheckedChanged += new System.EventHandler(this.DelayType_CheckedChanged);
            // 
            // DelayType4
            // 
            this.DelayType4.AutoSize = true;
            this.DelayType4.Location = new System.Drawing.Point(10, 95);
            this.DelayType4.Name = "DelayType4";
            this.DelayType4.TabIndex = 9;
            this.DelayType4.Text = "Feet";
            this.DelayType4.CheckedChanged += new System.EventHandler(this.DelayType_CheckedChanged);
            // 
            // DelayType5
            // 
            this.DelayType5.AutoSize = true;
            this.DelayType5.Location = new System.Drawing.Point(10, 120);
            this.DelayType5.Name = "DelayType5";
            this.DelayType5.TabIndex = 10;
            this.DelayType5.Text = "Meters";
            this.DelayType5.CheckedChanged += new System.EventHandler(this.DelayType_CheckedChanged);
            // 
            // DelayGroup
            // 
            this.DelayGroup.Controls.Add(this.DelayMeter);
            this.DelayGroup.Controls.Add(this.LabelMETERS);
            this.DelayGroup.Controls.Add(this.DelayFeet);
            this.DelayGroup.Controls.Add(this.LabelFEET);
            this.DelayGroup.Controls.Add(this.DelayFrames60);
            this.DelayGroup.Controls.Add(this.LabelFrames60);
            this.DelayGroup.Controls.Add(this.DelayFrames50);
            this.DelayGroup.Controls.Add(this.LabelFrames50);
            this.DelayGroup.Controls.Add(this.DelayMSec);
            this.DelayGroup.Controls.Add(this.LabelMSEC);
            this.DelayGroup.Location = new System.Drawing.Point(330, 20);
            this.DelayGroup.Name = "DelayGroup";
            this.DelayGroup.Size = new System.Drawing.Size(196, 150);
            this.DelayGroup.Text = "Delay";
            // 
            // LabelMSEC
            // 
            this.LabelMSEC.AutoSize = true;
            this.LabelMSEC.Location = new System.Drawing.Point(10, 22);
            this.LabelMSEC.Name = "LabelMSEC";
            this.LabelMSEC.Text = "MSec (0-340)";
            // 
            // DelayMSec
            // 
            this.DelayMSec.Location = new System.Drawing.Point(110, 20);
            this.DelayMSec.Maximum = new decimal(new int[] { 340, 0, 0, 0 });
            this.DelayMSec.Name = "DelayMSec";
            this.DelayMSec.Size = new System.Drawing.Size(70, 20);
            this.DelayMSec.TabIndex = 11;
            this.DelayMSec.ValueChanged += new System.EventHandler(this.DelayMSec_ValueChanged);
            // 
            // LabelFrames50
            // 
            this.LabelFrames50.AutoSize = true;
            this.LabelFrames50.Location = new System.Drawing.Point(10, 47);
            this.LabelFrames50.Name = "LabelFrames50";
            this.LabelFrames50.Text = "Frames 50 Hz";
            // 
            // DelayFrames50
            // 
            this.DelayFrames50.Location = new System.Drawing.Point(110, 45);
            this.DelayFrames50.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.DelayFrames50.Name = "DelayFrames50";
            this.DelayFrames50.Size = new System.Drawing.Size(70, 20);
            this.DelayFrames50.TabIndex = 12;
            this.DelayFrames50.ValueChanged += new System.EventHandler(this.DelayFrames50_ValueChanged);
            // 
            // LabelFrames60
            // 
            this.LabelFrames60.AutoSize = true;
            this.LabelFrames60.Location = new System.Drawing.Point(10, 72);
            this.LabelFrames60.Name = "LabelFrames60";
            this.LabelFrames60.Text = "Frames 60 Hz";
            // 
            // DelayFrames60
            // 
            this.DelayFrames60.Location = new System.Drawing.Point(110, 70);
            this.DelayFrames60.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.DelayFrames60.Name = "DelayFrames60";
            this.DelayFrames60.Size = new System.Drawing.Size(70, 20);
            this.DelayFrames60.TabIndex = 13;
            this.DelayFrames60.ValueChanged += new System.EventHandler(this.DelayFrames60_ValueChanged);
            // 
            // LabelFEET
            // 
            this.LabelFEET.AutoSize = true;
            this.LabelFEET.Location = new System.Drawing.Point(10, 97);
            this.LabelFEET.Name = "LabelFEET";
            this.LabelFEET.Text = "Feet";
            // 
            // DelayFeet
            // 
            this.DelayFeet.Location = new System.Drawing.Point(110, 95);
            this.DelayFeet.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.DelayFeet.Name = "DelayFeet";
            this.DelayFeet.Size = new System.Drawing.Size(70, 20);
            this.DelayFeet.TabIndex = 14;
            this.DelayFeet.ValueChanged += new System.EventHandler(this.DelayFeet_ValueChanged);
            // 
            // LabelMETERS
            // 
            this.LabelMETERS.AutoSize = true;
            this.LabelMETERS.Location = new System.Drawing.Point(10, 122);
            this.LabelMETERS.Name = "LabelMETERS";
            this.LabelMETERS.Text = "Meters";
            // 
            // DelayMeter
            // 
            this.DelayMeter.Location = new System.Drawing.Point(110, 120);
            this.DelayMeter.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.DelayMeter.Name = "DelayMeter";
            this.DelayMeter.Size = new System.Drawing.Size(70, 20);
            this.DelayMeter.TabIndex = 15;
            this.DelayMeter.ValueChanged += new System.EventHandler(this.DelayMeter_ValueChanged);
            // 
            // TemperatureGroup
            // 
            this.TemperatureGroup.Controls.Add(this.TempCompensation);
            this.TemperatureGroup.Controls.Add(this.TemperatureC);
            this.TemperatureGroup.Controls.Add(this.LabelTemperatureC);
            this.TemperatureGroup.Controls.Add(this.TemperatureF);
            this.TemperatureGroup.Controls.Add(this.LabelTemperatureF);
            this.TemperatureGroup.Location = new System.Drawing.Point(170, 176);
            this.TemperatureGroup.Name = "TemperatureGroup";
            this.TemperatureGroup.Size = new System.Drawing.Size(356, 54);
            this.TemperatureGroup.Text = "Temperature";
            // 
            // LabelTemperatureF
            // 
            this.LabelTemperatureF.AutoSize = true;
            this.LabelTemperatureF.Location = new System.Drawing.Point(10, 24);
            this.LabelTemperatureF.Name = "LabelTemperatureF";
            this.LabelTemperatureF.Text = "°F";
            // 
            // TemperatureF
            // 
            this.TemperatureF.Location = new System.Drawing.Point(35, 20);
            this.TemperatureF.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.TemperatureF.Name = "TemperatureF";
            this.TemperatureF.Size = new System.Drawing.Size(70, 20);
            this.TemperatureF.TabIndex = 16;
            this.TemperatureF.ValueChanged += new System.EventHandler(this.TemperatureF_ValueChanged);
            // 
            // LabelTemperatureC
            // 
            this.LabelTemperatureC.AutoSize = true;
            this.LabelTemperatureC.Location = new System.Drawing.Point(120, 24);
            this.LabelTemperatureC.Name = "LabelTemperatureC";
            this.LabelTemperatureC.Text = "°C";
            // 
            // TemperatureC
            // 
            this.TemperatureC.Location = new System.Drawing.Point(145, 20);
            this.TemperatureC.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.TemperatureC.Name = "TemperatureC";
            this.TemperatureC.Size = new System.Drawing.Size(70, 20);
            this.TemperatureC.TabIndex = 17;
            this.TemperatureC.ValueChanged += new System.EventHandler(this.TemperatureC_ValueChanged);
            // 
            // TempCompensation
            // 
            this.TempCompensation.AutoSize = true;
            this.TempCompensation.Location = new System.Drawing.Point(230, 21);
            this.TempCompensation.Name = "TempCompensation";
            this.TempCompensation.TabIndex = 18;
            this.TempCompensation.Text = "Compensation";
            this.TempCompensation.CheckedChanged += new System.EventHandler(this.TempCompensation_CheckedChanged);
            // 
            // LevelGroup
            // 
            this.LevelGroup.Controls.Add(this.FixedGain);
            this.LevelGroup.Controls.Add(this.DACLevel);
            this.LevelGroup.Controls.Add(this.LabelDACLevel);
            this.LevelGroup.Controls.Add(this.ADCLevel);
            this.LevelGroup.Controls.Add(this.LabelADCLevel);
            this.LevelGroup.Location = new System.Drawing.Point(10, 236);
            this.LevelGroup.Name = "LevelGroup";
            this.LevelGroup.Size = new System.Drawing.Size(250, 80);
            this.LevelGroup.Text = "Levels";
            // 
            // LabelADCLevel
            // 
            this.LabelADCLevel.AutoSize = true;
            this.LabelADCLevel.Location = new System.Drawing.Point(10, 22);
            this.LabelADCLevel.Name = "LabelADCLevel";
            this.LabelADCLevel.Text = "ADC (dB)";
            // 
            // ADCLevel
            // 
            this.ADCLevel.DecimalPlaces = 1;
            this.ADCLevel.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.ADCLevel.Location = new System.Drawing.Point(80, 20);
            this.ADCLevel.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.ADCLevel.Minimum = new decimal(new int[] { 1035, 0, 0, -2147418112 });
            this.ADCLevel.Name = "ADCLevel";
            this.ADCLevel.Size = new System.Drawing.Size(70, 20);
            this.ADCLevel.TabIndex = 19;
            this.ADCLevel.ValueChanged += new System.EventHandler(this.ADCLevel_ValueChanged);
            // 
            // LabelDACLevel
            // 
            this.LabelDACLevel.AutoSize = true;
            this.LabelDACLevel.Location = new System.Drawing.Point(10, 50);
            this.LabelDACLevel.Name = "LabelDACLevel";
            this.LabelDACLevel.Text = "DAC (dB)";
            // 
            // DACLevel
            // 
            this.DACLevel.DecimalPlaces = 1;
            this.DACLevel.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.DACLevel.Location = new System.Drawing.Point(80, 48);
            this.DACLevel.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.DACLevel.Minimum = new decimal(new int[] { 1155, 0, 0, -2147418112 });
            this.DACLevel.Name = "DACLevel";
            this.DACLevel.Size = new System.Drawing.Size(70, 20);
            this.DACLevel.TabIndex = 20;
            this.DACLevel.ValueChanged += new System.EventHandler(this.DACLevel_ValueChanged);
            // 
            // FixedGain
            // 
            this.FixedGain.AutoSize = true;
            this.FixedGain.Location = new System.Drawing.Point(165, 21);
            this.FixedGain.Name = "FixedGain";
            this.FixedGain.TabIndex = 21;
            this.FixedGain.Text = "Fixed gain";
            this.FixedGain.CheckedChanged += new System.EventHandler(this.FixedGain_CheckedChanged);
            // 
            // OptionsGroup
            // 
            this.OptionsGroup.Controls.Add(this.EnableAutoMute);
            this.OptionsGroup.Controls.Add(this.LockFrontpanel);
            this.OptionsGroup.Controls.Add(this.DACSoftmute);
            this.OptionsGroup.Controls.Add(this.SPDIFMute);
            this.OptionsGroup.Location = new System.Drawing.Point(270, 236);
            this.OptionsGroup.Name = "OptionsGroup";
            this.OptionsGroup.Size = new System.Drawing.Size(256, 80);
            this.OptionsGroup.Text = "Options";
            // 
            // SPDIFMute
            // 
            this.SPDIFMute.AutoSize = true;
            this.SPDIFMute.Location = new System.Drawing.Point(10, 20);
            this.SPDIFMute.Name = "SPDIFMute";
            this.SPDIFMute.TabIndex = 22;
            this.SPDIFMute.Text = "SPDIF mute";
            this.SPDIFMute.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // DACSoftmute
            // 
            this.DACSoftmute.AutoSize = true;
            this.DACSoftmute.Location = new System.Drawing.Point(130, 20);
            this.DACSoftmute.Name = "DACSoftmute";
            this.DACSoftmute.TabIndex = 23;
            this.DACSoftmute.Text = "DAC soft mute";
            this.DACSoftmute.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // LockFrontpanel
            // 
            this.LockFrontpanel.AutoSize = true;
            this.LockFrontpanel.Location = new System.Drawing.Point(10, 48);
            this.LockFrontpanel.Name = "LockFrontpanel";
            this.LockFrontpanel.TabIndex = 24;
            this.LockFrontpanel.Text = "Lock front panel";
            this.LockFrontpanel.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // EnableAutoMute
            // 
            this.EnableAutoMute.AutoSize = true;
            this.EnableAutoMute.Location = new System.Drawing.Point(130, 48);
            this.EnableAutoMute.Name = "EnableAutoMute";
            this.EnableAutoMute.TabIndex = 25;
            this.EnableAutoMute.Text = "Auto mute";
            this.EnableAutoMute.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // StatusGroup
            // 
            this.StatusGroup.Controls.Add(this.LabelBitStreamType);
            this.StatusGroup.Controls.Add(this.LabelSPDIFPLLUnlocked);
            this.StatusGroup.Controls.Add(this.SPDIFPLLUnlocked);
            this.StatusGroup.Controls.Add(this.LabelAnalogAudioOverflow);
            this.StatusGroup.Controls.Add(this.AnalogAudioOverflow);
            this.StatusGroup.Controls.Add(this.LabelSPDIFNonPCM);
            this.StatusGroup.Controls.Add(this.SPDIFNonPCM);
            this.StatusGroup.Controls.Add(this.LabelSPDIFError);
            this.StatusGroup.Controls.Add(this.SPDIFError);
            this.StatusGroup.Location = new System.Drawing.Point(10, 322);
            this.StatusGroup.Name = "StatusGroup";
            this.StatusGroup.Size = new System.Drawing.Size(350, 70);
            this.StatusGroup.Text = "Status";
            // 
            // SPDIFError
            // 
            this.SPDIFError.Location = new System.Drawing.Point(10, 20);
            this.SPDIFError.Name = "SPDIFError";
            this.SPDIFError.Size = new System.Drawing.Size(16, 16);
            // 
            // LabelSPDIFError
            // 
            this.LabelSPDIFError.AutoSize = true;
            this.LabelSPDIFError.Location = new System.Drawing.Point(30, 21);
            this.LabelSPDIFError.Name = "LabelSPDIFError";
            this.LabelSPDIFError.Text = "SPDIF error";
            // 
            // SPDIFNonPCM
            // 
            this.SPDIFNonPCM.Location = new System.Drawing.Point(10, 44);
            this.SPDIFNonPCM.Name = "SPDIFNonPCM";
            this.SPDIFNonPCM.Size = new System.Drawing.Size(16, 16);
            // 
            // LabelSPDIFNonPCM
            // 
            this.LabelSPDIFNonPCM.AutoSize = true;
            this.LabelSPDIFNonPCM.Location = new System.Drawing.Point(30, 45);
            this.LabelSPDIFNonPCM.Name = "LabelSPDIFNonPCM";
            this.LabelSPDIFNonPCM.Text = "Non-PCM";
            // 
            // AnalogAudioOverflow
            // 
            this.AnalogAudioOverflow.Location = new System.Drawing.Point(130, 20);
            this.AnalogAudioOverflow.Name = "AnalogAudioOverflow";
            this.AnalogAudioOverflow.Size = new System.Drawing.Size(16, 16);
            // 
            // LabelAnalogAudioOverflow
            // 
            this.LabelAnalogAudioOverflow.AutoSize = true;
            this.LabelAnalogAudioOverflow.Location = new System.Drawing.Point(150, 21);
            this.LabelAnalogAudioOverflow.Name = "LabelAnalogAudioOverflow";
            this.LabelAnalogAudioOverflow.Text = "Analog overflow";
            // 
            // SPDIFPLLUnlocked
            // 
            this.SPDIFPLLUnlocked.Location = new System.Drawing.Point(130, 44);
            this.SPDIFPLLUnlocked.Name = "SPDIFPLLUnlocked";
            this.SPDIFPLLUnlocked.Size = new System.Drawing.Size(16, 16);
            // 
            // LabelSPDIFPLLUnlocked
            // 
            this.LabelSPDIFPLLUnlocked.AutoSize = true;
            this.LabelSPDIFPLLUnlocked.Location = new System.Drawing.Point(150, 45);
            this.LabelSPDIFPLLUnlocked.Name = "LabelSPDIFPLLUnlocked";
            this.LabelSPDIFPLLUnlocked.Text = "PLL unlocked";
            // 
            // LabelBitStreamType
            // 
            this.LabelBitStreamType.AutoSize = true;
            this.LabelBitStreamType.Location = new System.Drawing.Point(250, 21);
            this.LabelBitStreamType.Name = "LabelBitStreamType";
            this.LabelBitStreamType.Text = "";
            // 
            // LabelDeviceName
            // 
            this.LabelDeviceName.AutoSize = true;
            this.LabelDeviceName.Location = new System.Drawing.Point(370, 326);
            this.LabelDeviceName.Name = "LabelDeviceName";
            this.LabelDeviceName.Text = "Name";
            // 
            // DeviceName
            // 
            this.DeviceName.Location = new System.Drawing.Point(370, 342);
            this.DeviceName.MaxLength = 8;
            this.DeviceName.Name = "DeviceName";
            this.DeviceName.Size = new System.Drawing.Size(80, 20);
            this.DeviceName.TabIndex = 26;
            this.DeviceName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DeviceName_KeyDown);
            this.DeviceName.Leave += new System.EventHandler(this.DeviceName_Leave);
            // 
            // PowerButton
            // 
            this.PowerButton.ImageList = this.StatusImages;
            this.PowerButton.Location = new System.Drawing.Point(460, 330);
            this.PowerButton.Name = "PowerButton";
            this.PowerButton.Size = new System.Drawing.Size(66, 40);
            this.PowerButton.TabIndex = 27;
            this.PowerButton.Text = "Power";
            this.PowerButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.PowerButton.Click += new System.EventHandler(this.PowerButton_Click);
            // 
            // LabelPowerStatus
            // 
            this.LabelPowerStatus.AutoSize = true;
            this.LabelPowerStatus.Location = new System.Drawing.Point(460, 375);
            this.LabelPowerStatus.Name = "LabelPowerStatus";
            this.LabelPowerStatus.Text = "";
            // 
            // LabelUSBError
            // 
            this.LabelUSBError.Location = new System.Drawing.Point(12, 438);
            this.LabelUSBError.Name = "LabelUSBError";
            this.LabelUSBError.Size = new System.Drawing.Size(536, 20);
            // 
            // StatusImages
            // 
            this.StatusImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.StatusImages.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // USBTimer
            // 
            this.USBTimer.Interval = 1000;
            this.USBTimer.Tick += new System.EventHandler(this.USBTimer_Tick);
            // 
            // HexFileDialog
            // 
            this.HexFileDialog.Filter = "Intel HEX files (*.hex)|*.hex|All files (*.*)|*.*";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(560, 466);
            this.Controls.Add(this.LabelUSBError);
            this.Controls.Add(this.ControlGroup);
            this.Controls.Add(this.MainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.MainMenu;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "AD-340 Audio Delay";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem firmwareUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        public System.Windows.Forms.GroupBox ControlGroup;
        private System.Windows.Forms.GroupBox AudioTypeGroup;
        public System.Windows.Forms.RadioButton AudioType1;
        public System.Windows.Forms.RadioButton AudioType2;
        private System.Windows.Forms.GroupBox SamplingRateGroup;
        public System.Windows.Forms.RadioButton SamplingRate2;
        public System.Windows.Forms.Label LabelSamplingRate2;
        public System.Windows.Forms.RadioButton SamplingRate3;
        private System.Windows.Forms.Label LabelSamplingRate3;
        public System.Windows.Forms.RadioButton SamplingRate4;
        public System.Windows.Forms.Label LabelSamplingRate4;
        public System.Windows.Forms.RadioButton SamplingRate1;
        private System.Windows.Forms.Label LabelSamplingRate1;
        private System.Windows.Forms.GroupBox DelayTypeGroup;
        public System.Windows.Forms.RadioButton DelayType1;
        public System.Windows.Forms.RadioButton DelayType2;
        public System.Windows.Forms.RadioButton DelayType3;
        public System.Windows.Forms.RadioButton DelayType4;
        public System.Windows.Forms.RadioButton DelayType5;
        private System.Windows.Forms.GroupBox DelayGroup;
        public System.Windows.Forms.Label LabelMSEC;
        public System.Windows.Forms.NumericUpDown DelayMSec;
        private System.Windows.Forms.Label LabelFrames50;
        public System.Windows.Forms.NumericUpDown DelayFrames50;
        private System.Windows.Forms.Label LabelFrames60;
        public System.Windows.Forms.NumericUpDown DelayFrames60;
        public System.Windows.Forms.Label LabelFEET;
        public System.Windows.Forms.NumericUpDown DelayFeet;
        public System.Windows.Forms.Label LabelMETERS;
        public System.Windows.Forms.NumericUpDown DelayMeter;
        private System.Windows.Forms.GroupBox TemperatureGroup;
        private System.Windows.Forms.Label LabelTemperatureF;
        public System.Windows.Forms.NumericUpDown TemperatureF;
        private System.Windows.Forms.Label LabelTemperatureC;
        public System.Windows.Forms.NumericUpDown TemperatureC;
        public System.Windows.Forms.CheckBox TempCompensation;
        private System.Windows.Forms.GroupBox LevelGroup;
        private System.Windows.Forms.Label LabelADCLevel;
        public System.Windows.Forms.NumericUpDown ADCLevel;
        private System.Windows.Forms.Label LabelDACLevel;
        public System.Windows.Forms.NumericUpDown DACLevel;
        public System.Windows.Forms.CheckBox FixedGain;
        private System.Windows.Forms.GroupBox OptionsGroup;
        public System.Windows.Forms.CheckBox SPDIFMute;
        public System.Windows.Forms.CheckBox DACSoftmute;
        public System.Windows.Forms.CheckBox LockFrontpanel;
        public System.Windows.Forms.CheckBox EnableAutoMute;
        private System.Windows.Forms.GroupBox StatusGroup;
        public System.Windows.Forms.PictureBox SPDIFError;
        private System.Windows.Forms.Label LabelSPDIFError;
        public System.Windows.Forms.PictureBox SPDIFNonPCM;
        private System.Windows.Forms.Label LabelSPDIFNonPCM;
        public System.Windows.Forms.PictureBox AnalogAudioOverflow;
        private System.Windows.Forms.Label LabelAnalogAudioOverflow;
        public System.Windows.Forms.PictureBox SPDIFPLLUnlocked;
        private System.Windows.Forms.Label LabelSPDIFPLLUnlocked;
        public System.Windows.Forms.Label LabelBitStreamType;
        private System.Windows.Forms.Label LabelDeviceName;
        public System.Windows.Forms.TextBox DeviceName;
        public System.Windows.Forms.Button PowerButton;
        public System.Windows.Forms.Label LabelPowerStatus;
        public System.Windows.Forms.Label LabelUSBError;
        private System.Windows.Forms.ImageList StatusImages;
        private System.Windows.Forms.Timer USBTimer;
        private System.Windows.Forms.OpenFileDialog HexFileDialog;
    }
}
