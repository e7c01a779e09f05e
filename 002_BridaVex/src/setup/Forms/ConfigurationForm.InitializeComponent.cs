/*
 * Builds the configuration form's controls with their positions, tooltips and event handlers, with
 * layout suspended, then runs five further setup steps in order.
 */
namespace BridaVex.setup.Forms
{
    using System;
    using System.Drawing;

    using System.Windows.Forms;

    using System.ComponentModel;

    public partial class ConfigurationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every control is constructed before the later setup steps run, so those steps can
        /// reference any of them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button2 = new System.Windows.Forms.Button();
            this.UseFreeSpeech = new System.Windows.Forms.CheckBox();
            this.RestrictToCallSign = new System.Windows.Forms.CheckBox();
            this.EnableStatusReport = new System.Windows.Forms.CheckBox();
            this.IsAutoSave = new System.Windows.Forms.CheckBox();
            this.StatusReportInterval = new System.Windows.Forms.ComboBox();
            this.AutoSaveInterval = new System.Windows.Forms.ComboBox();
            this.FuelFlowThreshold = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.EnableFuel = new System.Windows.Forms.CheckBox();
            this.SpeedBrakeThreshold = new System.Windows.Forms.ComboBox();
            this.EnableSpeedBrake = new System.Windows.Forms.CheckBox();
            this.EnableAVTR = new System.Windows.Forms.CheckBox();
            this.AutoAVTR = new System.Windows.Forms.CheckBox();
            this.RadioComChecker = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.IsCloseCanopy = new System.Windows.Forms.CheckBox();
            this.IsRwrTest = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.IsRdrAlt = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TestClr = new System.Windows.Forms.CheckBox();
            this.DteLoad = new System.Windows.Forms.CheckBox();
            this.TaxiLights = new System.Windows.Forms.CheckBox();
            this.CheckIfEngineIsOn = new System.Windows.Forms.CheckBox();
            this.ReturnToFalcon = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.EnableEjecSeat = new System.Windows.Forms.CheckBox();
            this.EnableGearDown = new System.Windows.Forms.CheckBox();
            this.GearDownThreshold = new System.Windows.Forms.ComboBox();
            this.FlcsReset = new System.Windows.Forms.CheckBox();
            this.SpeedLimitDelta = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.EnableJoystickLoaded = new System.Windows.Forms.CheckBox();
            this.backupBtn = new System.Windows.Forms.Button();
            this.userConfig = new System.Windows.Forms.CheckBox();
            this.isJoystickReadOnly = new System.Windows.Forms.CheckBox();
            this.useRadioCallbacks = new System.Windows.Forms.CheckBox();
            this.redCountrylabel = new System.Windows.Forms.Label();
            this.redCountry1 = new System.Windows.Forms.ComboBox();
            this.redCountry2 = new System.Windows.Forms.ComboBox();
            this.threatsMission = new System.Windows.Forms.ComboBox();
            this.threatsAirCount = new System.Windows.Forms.ComboBox();
            this.threatsAirLabel = new System.Windows.Forms.Label();
            this.threatsAirRange = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.globalGroundRange = new System.Windows.Forms.ComboBox();
            this.threatsGroundWp = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.threatsGroundCount = new System.Windows.Forms.ComboBox();
            this.useGlobalGroundRange = new System.Windows.Forms.CheckBox();
            this.selectGroundWP = new System.Windows.Forms.CheckBox();
            this.VolumeStep = new System.Windows.Forms.ComboBox();
            this.EnableLaseCode = new System.Windows.Forms.CheckBox();
            this.ExtLights = new System.Windows.Forms.CheckBox();
            this.ExtLightsFlash = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.airwatchInterval = new System.Windows.Forms.ComboBox();
            this.Interval = new System.Windows.Forms.Label();
            this.airwatchRange = new System.Windows.Forms.ComboBox();
            this.enableAirWatch = new System.Windows.Forms.CheckBox();
            this.airwatchCount = new System.Windows.Forms.ComboBox();
            this.fenceInLightsOff = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.LoadDefaultMfds = new System.Windows.Forms.CheckBox();
            this.nearestOnlyBlue = new System.Windows.Forms.CheckBox();
            this.BrowseForEditor = new System.Windows.Forms.Button();
            this.selectedEditor = new System.Windows.Forms.TextBox();
            this.briefingHtml = new System.Windows.Forms.CheckBox();
            this.unPrepForRefuel = new System.Windows.Forms.CheckBox();
            this.toggleSpotlight = new System.Windows.Forms.CheckBox();
            this.labelxxx = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.RepeatPosition = new System.Windows.Forms.CheckBox();
            this.SelectPosition = new System.Windows.Forms.CheckBox();
            this.hmcsAlign = new System.Windows.Forms.CheckBox();
            this.CheckGearUp = new System.Windows.Forms.CheckBox();
            this.FlcsBit = new System.Windows.Forms.CheckBox();
            this.isSetEcm = new System.Windows.Forms.CheckBox();
            this.nightStart = new System.Windows.Forms.ComboBox();
            this.nightEnd = new System.Windows.Forms.ComboBox();
            this.flirStby = new System.Windows.Forms.CheckBox();
            this.enableSGinMP = new System.Windows.Forms.Button();
            this.label184 = new System.Windows.Forms.Label();
            this.SetDebugMode = new System.Windows.Forms.CheckBox();
            this.openVAlog = new System.Windows.Forms.Button();
            this.fenceOutLightsOn = new System.Windows.Forms.CheckBox();
            this.CreateKeyFileButton = new System.Windows.Forms.Button();
            this.useAlternateLauncher = new System.Windows.Forms.CheckBox();
            this.showAllphrasesBtn = new System.Windows.Forms.Button();
            this.showTheaterBtn = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.sharedMemoryBtn = new System.Windows.Forms.Button();
            this.setNavMode = new System.Windows.Forms.CheckBox();
            this.backupXml = new System.Windows.Forms.CheckBox();
            this.toggleSpotlightOff = new System.Windows.Forms.CheckBox();
            this.fenceInLaserCmbt = new System.Windows.Forms.CheckBox();
            this.label52 = new System.Windows.Forms.Label();
            this.ShowPhrasesIn3D = new System.Windows.Forms.CheckBox();
            this.BmsMaxRows = new System.Windows.Forms.ComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.PhraseDuration = new System.Windows.Forms.ComboBox();
            this.repeatPhraseFilter = new System.Windows.Forms.CheckBox();
            this.OK_UseIn3D = new System.Windows.Forms.CheckBox();
            this.OK_Browse = new System.Windows.Forms.Button();
            this.OK_ChangeProfile = new System.Windows.Forms.CheckBox();
            this.OK_AutoHide = new System.Windows.Forms.CheckBox();
            this.OK_UseNightProfile = new System.Windows.Forms.CheckBox();
            this.OK_ProfileNameNight = new System.Windows.Forms.ComboBox();
            this.OK_ProfileNameDay = new System.Windows.Forms.ComboBox();
            this.OK_useNightBrightness = new System.Windows.Forms.CheckBox();
            this.OK_nightBrightness = new System.Windows.Forms.ComboBox();
            this.checkCfg = new System.Windows.Forms.CheckBox();
            this.MusicPlaylistFilePreset = new System.Windows.Forms.ComboBox();
            this.VlcVolumeInc = new System.Windows.Forms.ComboBox();
            this.VlcShuffle = new System.Windows.Forms.CheckBox();
            this.MusicFolderPreset = new System.Windows.Forms.ComboBox();
            this.blueCountry1 = new System.Windows.Forms.ComboBox();
            this.label63 = new System.Windows.Forms.Label();
            this.blueCountry2 = new System.Windows.Forms.ComboBox();
            this.label64 = new System.Windows.Forms.Label();
            this.northUp = new System.Windows.Forms.CheckBox();
            this.airShowBlue = new System.Windows.Forms.CheckBox();
            this.showDynamicMapWithAirWatch = new System.Windows.Forms.CheckBox();
            this.groundShowBlue = new System.Windows.Forms.CheckBox();
            this.DrawThreatCircle = new System.Windows.Forms.CheckBox();
            this.FillThreatCircle = new System.Windows.Forms.CheckBox();
            this.openErrorFile = new System.Windows.Forms.Button();
            this.useNativeBmsIcons = new System.Windows.Forms.CheckBox();
            this.DrawMapWp = new System.Windows.Forms.CheckBox();
            this.useRedBlueCountryNames = new System.Windows.Forms.CheckBox();
            this.addTheaterBtn = new System.Windows.Forms.Button();
            this.cmdsFlareSalvoIntv6 = new System.Windows.Forms.TextBox();
            this.label177 = new System.Windows.Forms.Label();
            this.label178 = new System.Windows.Forms.Label();
            this.cmdsChaffSalvoIntv6 = new System.Windows.Forms.TextBox();
            this.cmdsFlareSalvoQty6 = new System.Windows.Forms.TextBox();
            this.cmdsChaffSalvoQty6 = new System.Windows.Forms.TextBox();
            this.cmdsFlareSalvoIntv4 = new System.Windows.Forms.TextBox();
            this.label171 = new System.Windows.Forms.Label();
            this.cmdsChaffSalvoIntv4 = new System.Windows.Forms.TextBox();
            this.cmdsFlareSalvoQty4 = new System.Windows.Forms.TextBox();
            this.cmdsChaffSalvoQty4 = new System.Windows.Forms.TextBox();
            this.cmdsFlareSalvoIntv5 = new System.Windows.Forms.TextBox();
            this.label180 = new System.Windows.Forms.Label();
            this.label181 = new System.Windows.Forms.Label();
            this.cmdsChaffSalvoIntv5 = new System.Windows.Forms.TextBox();
            this.cmdsFlareSalvoQty5 = new System.Windows.Forms.TextBox();
            this.cmdsChaffSalvoQty5 = new System.Windows.Forms.TextBox();
            this.cmdsFlareSalvoIntv2 = new System.Windows.Forms.TextBox();
            this.label168 = new System.Windows.Forms.Label();
            this.cmdsChaffSalvoIntv2 = new System.Windows.Forms.TextBox();
            this.cmdsFlareSalvoQty2 = new System.Windows.Forms.TextBox();
            this.cmdsChaffSalvoQty2 = new System.Windows.Forms.TextBox();
            this.cmdsFlareSalvoIntv3 = new System.Windows.Forms.TextBox();
            this.label175 = new System.Windows.Forms.Label();
            this.cmdsChaffSalvoIntv3 = new System.Windows.Forms.TextBox();
            this.cmdsFlareSalvoQty3 = new System.Windows.Forms.TextBox();
            this.cmdsChaffSalvoQty3 = new System.Windows.Forms.TextBox();
            this.cmdsFlareSalvoIntv1 = new System.Windows.Forms.TextBox();
            this.label165 = new System.Windows.Forms.Label();
            this.cmdsChaffSalvoIntv1 = new System.Windows.Forms.TextBox();
            this.cmdsFlareSalvoQty1 = new System.Windows.Forms.TextBox();
            this.cmdsChaffSalvoQty1 = new System.Windows.Forms.TextBox();
            this.LoadDefaultCMDS = new System.Windows.Forms.CheckBox();
            this.label65 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label84 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.highResMap = new System.Windows.Forms.CheckBox();
            this.FilterKeyCb_0 = new System.Windows.Forms.CheckBox();
            this.FilterKeyCb_1 = new System.Windows.Forms.CheckBox();
            this.FilterKeyCb_2 = new System.Windows.Forms.CheckBox();
            this.FilterKeyCb_3 = new System.Windows.Forms.CheckBox();
            this.FilterKeyCb_4 = new System.Windows.Forms.CheckBox();
            this.OK_copyAllCharts = new System.Windows.Forms.CheckBox();
            this.autoGenMissingTheaters = new System.Windows.Forms.CheckBox();
            this.Va2Scaling = new System.Windows.Forms.ComboBox();
            this.downloadVlsBtn = new System.Windows.Forms.Button();
            this.ClearLogFile = new System.Windows.Forms.Button();
            this.UseNewConfigUI = new System.Windows.Forms.CheckBox();
            this.SelectedStpt = new System.Windows.Forms.ComboBox();
            this.mslMfd = new System.Windows.Forms.CheckBox();
            this.dgftMfd = new System.Windows.Forms.CheckBox();
            this.agMfd = new System.Windows.Forms.CheckBox();
            this.aaMfd = new System.Windows.Forms.CheckBox();
            this.navMfd = new System.Windows.Forms.CheckBox();
            this.useInternalTheaterData = new System.Windows.Forms.CheckBox();
            this.containerForTabControl = new System.Windows.Forms.Panel();
            this.regTab = new System.Windows.Forms.TabControl();
            this.setupTab = new System.Windows.Forms.TabPage();
            this.KeyPanel = new System.Windows.Forms.Panel();
            this.checkForUpdateBtn = new System.Windows.Forms.Button();
            this.checkForUpdates = new System.Windows.Forms.CheckBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.addTheaterDescription = new System.Windows.Forms.RichTextBox();
            this.MissingCallbacksMsg = new System.Windows.Forms.RichTextBox();
            this.press_add_keystrokes = new System.Windows.Forms.PictureBox();
            this.AddKeystrokesLabel = new System.Windows.Forms.Panel();
            this.label60 = new System.Windows.Forms.Label();
            this.missingBmsFull = new System.Windows.Forms.RichTextBox();
            this.keyFileList = new System.Windows.Forms.ComboBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.FilterKey_4 = new System.Windows.Forms.ComboBox();
            this.FilterKey_3 = new System.Windows.Forms.ComboBox();
            this.FilterKey_2 = new System.Windows.Forms.ComboBox();
            this.FilterKey_1 = new System.Windows.Forms.ComboBox();
            this.FilterKey_0 = new System.Windows.Forms.ComboBox();
            this.CreateDescription = new System.Windows.Forms.RichTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.FormsTab = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.VLCMusicGroupBox = new System.Windows.Forms.GroupBox();
            this.vlcIsNotinstalled = new System.Windows.Forms.Label();
            this.savePreset = new System.Windows.Forms.Button();
            this.UseMusicFolder = new System.Windows.Forms.CheckBox();
            this.InstallVlcColor = new System.Windows.Forms.Panel();
            this.MusicFolder = new System.Windows.Forms.TextBox();
            this.BrowseForPlayer = new System.Windows.Forms.Button();
            this.UseMusicPlaylist = new System.Windows.Forms.CheckBox();
            this.label154 = new System.Windows.Forms.Label();
            this.label156 = new System.Windows.Forms.Label();
            this.label155 = new System.Windows.Forms.Label();
            this.BrowseForPlaylist = new System.Windows.Forms.Button();
            this.MusicPlaylistFile = new System.Windows.Forms.TextBox();
            this.MusicVolume = new System.Windows.Forms.ComboBox();
            this.label152 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.label62 = new System.Windows.Forms.Label();
            this.OK_Path = new System.Windows.Forms.TextBox();
            this.makesure1 = new System.Windows.Forms.RichTextBox();
            this.makesure2 = new System.Windows.Forms.RichTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.PhraseDefaultMonitor = new System.Windows.Forms.ComboBox();
            this.ConfigDefaultMonitor = new System.Windows.Forms.ComboBox();
            this.PhraseOnTop = new System.Windows.Forms.CheckBox();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.StartUpTab = new System.Windows.Forms.TabPage();
            this.startupPanel = new System.Windows.Forms.Panel();
            this.startupGroupBox = new System.Windows.Forms.GroupBox();
            this.ecmMode = new System.Windows.Forms.ComboBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.intercomVolume = new System.Windows.Forms.ComboBox();
            this.Com1Volume = new System.Windows.Forms.ComboBox();
            this.threatVolume = new System.Windows.Forms.ComboBox();
            this.Com2Volume = new System.Windows.Forms.ComboBox();
            this.mslVolume = new System.Windows.Forms.ComboBox();
            this.IlsVolume = new System.Windows.Forms.ComboBox();
            this.interiorLightsPanel = new System.Windows.Forms.GroupBox();
            this.label51 = new System.Windows.Forms.Label();
            this.RetWheelNight = new System.Windows.Forms.ComboBox();
            this.FlirNight = new System.Windows.Forms.ComboBox();
            this.RetWheelDay = new System.Windows.Forms.ComboBox();
            this.FlirDay = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.HudNight = new System.Windows.Forms.ComboBox();
            this.HudDay = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.PrimaryInstNight = new System.Windows.Forms.ComboBox();
            this.PrimaryInstDay = new System.Windows.Forms.ComboBox();
            this.HmcsNight = new System.Windows.Forms.ComboBox();
            this.PrimaryDataNight = new System.Windows.Forms.ComboBox();
            this.HmcsDay = new System.Windows.Forms.ComboBox();
            this.PrimaryDataDay = new System.Windows.Forms.ComboBox();
            this.InteriorNight = new System.Windows.Forms.ComboBox();
            this.InteriorDay = new System.Windows.Forms.ComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.HMCS = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.IdleRpm = new System.Windows.Forms.ComboBox();
            this.extFuelTrans = new System.Windows.Forms.CheckBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.MFDs = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.dgftRightOsb14 = new System.Windows.Forms.ComboBox();
            this.dgftRightOsb12 = new System.Windows.Forms.ComboBox();
            this.dgftLeftOsb12 = new System.Windows.Forms.ComboBox();
            this.dgftRightOsb13 = new System.Windows.Forms.ComboBox();
            this.dgftLeftOsb13 = new System.Windows.Forms.ComboBox();
            this.dgftLeftOsb14 = new System.Windows.Forms.ComboBox();
            this.dgftRightSelected = new System.Windows.Forms.ComboBox();
            this.dgftLeftSelected = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.agRightOsb14 = new System.Windows.Forms.ComboBox();
            this.agRightOsb12 = new System.Windows.Forms.ComboBox();
            this.agLeftOsb12 = new System.Windows.Forms.ComboBox();
            this.agRightOsb13 = new System.Windows.Forms.ComboBox();
            this.agLeftOsb13 = new System.Windows.Forms.ComboBox();
            this.agLeftOsb14 = new System.Windows.Forms.ComboBox();
            this.agRightSelected = new System.Windows.Forms.ComboBox();
            this.agLeftSelected = new System.Windows.Forms.ComboBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.mslRightOsb14 = new System.Windows.Forms.ComboBox();
            this.mslRightOsb12 = new System.Windows.Forms.ComboBox();
            this.mslLeftOsb12 = new System.Windows.Forms.ComboBox();
            this.mslRightOsb13 = new System.Windows.Forms.ComboBox();
            this.mslLeftOsb13 = new System.Windows.Forms.ComboBox();
            this.mslLeftOsb14 = new System.Windows.Forms.ComboBox();
            this.mslRightSelected = new System.Windows.Forms.ComboBox();
            this.mslLeftSelected = new System.Windows.Forms.ComboBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.aaRightOsb14 = new System.Windows.Forms.ComboBox();
            this.aaRightOsb12 = new System.Windows.Forms.ComboBox();
            this.aaLeftOsb12 = new System.Windows.Forms.ComboBox();
            this.aaRightOsb13 = new System.Windows.Forms.ComboBox();
            this.aaLeftOsb13 = new System.Windows.Forms.ComboBox();
            this.aaLeftOsb14 = new System.Windows.Forms.ComboBox();
            this.aaRightSelected = new System.Windows.Forms.ComboBox();
            this.aaLeftSelected = new System.Windows.Forms.ComboBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.navRightOsb14 = new System.Windows.Forms.ComboBox();
            this.navRightOsb12 = new System.Windows.Forms.ComboBox();
            this.navLeftOsb12 = new System.Windows.Forms.ComboBox();
            this.navRightOsb13 = new System.Windows.Forms.ComboBox();
            this.navLeftOsb13 = new System.Windows.Forms.ComboBox();
            this.navLeftOsb14 = new System.Windows.Forms.ComboBox();
            this.navRightSelected = new System.Windows.Forms.ComboBox();
            this.navLeftSelected = new System.Windows.Forms.ComboBox();
            this.button12 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.CMDS = new System.Windows.Forms.TabPage();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.label88 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.cmdsProg4 = new System.Windows.Forms.CheckBox();
            this.cmdsChaffBurstIntv4 = new System.Windows.Forms.TextBox();
            this.label172 = new System.Windows.Forms.Label();
            this.cmdsFlareBurstQty4 = new System.Windows.Forms.TextBox();
            this.cmdsFlareBurstIntv4 = new System.Windows.Forms.TextBox();
            this.cmdsChaffBurstQty4 = new System.Windows.Forms.TextBox();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.label94 = new System.Windows.Forms.Label();
            this.cmdsProg2 = new System.Windows.Forms.CheckBox();
            this.label93 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.cmdsChaffBurstIntv2 = new System.Windows.Forms.TextBox();
            this.label169 = new System.Windows.Forms.Label();
            this.cmdsFlareBurstQty2 = new System.Windows.Forms.TextBox();
            this.cmdsFlareBurstIntv2 = new System.Windows.Forms.TextBox();
            this.cmdsChaffBurstQty2 = new System.Windows.Forms.TextBox();
            this.groupBox26 = new System.Windows.Forms.GroupBox();
            this.label91 = new System.Windows.Forms.Label();
            this.cmdsProg3 = new System.Windows.Forms.CheckBox();
            this.label90 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.cmdsChaffBurstIntv3 = new System.Windows.Forms.TextBox();
            this.label176 = new System.Windows.Forms.Label();
            this.cmdsFlareBurstQty3 = new System.Windows.Forms.TextBox();
            this.cmdsFlareBurstIntv3 = new System.Windows.Forms.TextBox();
            this.cmdsChaffBurstQty3 = new System.Windows.Forms.TextBox();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.label97 = new System.Windows.Forms.Label();
            this.cmdsProg1 = new System.Windows.Forms.CheckBox();
            this.label96 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.cmdsChaffBurstIntv1 = new System.Windows.Forms.TextBox();
            this.label174 = new System.Windows.Forms.Label();
            this.cmdsFlareBurstQty1 = new System.Windows.Forms.TextBox();
            this.cmdsFlareBurstIntv1 = new System.Windows.Forms.TextBox();
            this.cmdsChaffBurstQty1 = new System.Windows.Forms.TextBox();
            this.label195 = new System.Windows.Forms.Label();
            this.label199 = new System.Windows.Forms.Label();
            this.label196 = new System.Windows.Forms.Label();
            this.label198 = new System.Windows.Forms.Label();
            this.label197 = new System.Windows.Forms.Label();
            this.groupBox27 = new System.Windows.Forms.GroupBox();
            this.label99 = new System.Windows.Forms.Label();
            this.label182 = new System.Windows.Forms.Label();
            this.cmdsProg6 = new System.Windows.Forms.CheckBox();
            this.cmdsChaffBurstIntv6 = new System.Windows.Forms.TextBox();
            this.label179 = new System.Windows.Forms.Label();
            this.cmdsFlareBurstQty6 = new System.Windows.Forms.TextBox();
            this.cmdsFlareBurstIntv6 = new System.Windows.Forms.TextBox();
            this.label76 = new System.Windows.Forms.Label();
            this.cmdsChaffBurstQty6 = new System.Windows.Forms.TextBox();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.groupBox28 = new System.Windows.Forms.GroupBox();
            this.label98 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.cmdsProg5 = new System.Windows.Forms.CheckBox();
            this.cmdsChaffBurstIntv5 = new System.Windows.Forms.TextBox();
            this.cmdsFlareBurstQty5 = new System.Windows.Forms.TextBox();
            this.cmdsFlareBurstIntv5 = new System.Windows.Forms.TextBox();
            this.cmdsChaffBurstQty5 = new System.Windows.Forms.TextBox();
            this.button20 = new System.Windows.Forms.Button();
            this.button21 = new System.Windows.Forms.Button();
            this.label183 = new System.Windows.Forms.Label();
            this.CommandsTab = new System.Windows.Forms.TabPage();
            this.commandPanel = new System.Windows.Forms.Panel();
            this.FilterUserCommands = new System.Windows.Forms.CheckBox();
            this.label59 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.StatusReportBox1 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.RestrictionBox1 = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.FreeSpeechText = new System.Windows.Forms.RichTextBox();
            this.RestrictText1 = new System.Windows.Forms.RichTextBox();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.SkyGuard = new System.Windows.Forms.TabPage();
            this.mapPanel = new System.Windows.Forms.Panel();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.richTextBox4 = new System.Windows.Forms.RichTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.airwatchCountLabel = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.threatAirRangelabel = new System.Windows.Forms.Label();
            this.button14 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.mapGroup = new System.Windows.Forms.GroupBox();
            this.threatsMissionlabel = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.Backup = new System.Windows.Forms.TabPage();
            this.backupPanel = new System.Windows.Forms.Panel();
            this.callSignLbl = new System.Windows.Forms.Label();
            this.button13 = new System.Windows.Forms.Button();
            this.restoreBtn = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.Reg = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button19 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.confirmationLabel = new System.Windows.Forms.Label();
            this.productID = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.registrationCode = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.registerButton = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.HelpTab = new System.Windows.Forms.TabPage();
            this.helpPanel = new System.Windows.Forms.Panel();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.va2ScalingGroup = new System.Windows.Forms.GroupBox();
            this.button26 = new System.Windows.Forms.Button();
            this.label100 = new System.Windows.Forms.Label();
            this.donationLink = new System.Windows.Forms.LinkLabel();
            this.donations = new System.Windows.Forms.RichTextBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.GoogleDocIntro = new System.Windows.Forms.RichTextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.discordServerIntro = new System.Windows.Forms.RichTextBox();
            this.discordLink = new System.Windows.Forms.LinkLabel();
            this.button5 = new System.Windows.Forms.Button();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.RegLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.RegLableTop = new System.Windows.Forms.Label();
            this.PluginName = new System.Windows.Forms.Label();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.DrawMapBullseye = new System.Windows.Forms.CheckBox();
            this.containerForTabControl.SuspendLayout();
            this.regTab.SuspendLayout();
            this.setupTab.SuspendLayout();
            this.KeyPanel.SuspendLayout();
            this.groupBox17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.press_add_keystrokes))
                .BeginInit();
            this.AddKeystrokesLabel.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.FormsTab.SuspendLayout();
            this.panel3.SuspendLayout();
            this.VLCMusicGroupBox.SuspendLayout();
            this.InstallVlcColor.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.StartUpTab.SuspendLayout();
            this.startupPanel.SuspendLayout();
            this.startupGroupBox.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.interiorLightsPanel.SuspendLayout();
            this.MFDs.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.CMDS.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.groupBox25.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.groupBox26.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox27.SuspendLayout();
            this.groupBox28.SuspendLayout();
            this.CommandsTab.SuspendLayout();
            this.commandPanel.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.StatusReportBox1.SuspendLayout();
            this.RestrictionBox1.SuspendLayout();
            this.SkyGuard.SuspendLayout();
            this.mapPanel.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.mapGroup.SuspendLayout();
            this.Backup.SuspendLayout();
            this.backupPanel.SuspendLayout();
            this.Reg.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.HelpTab.SuspendLayout();
            this.helpPanel.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.va2ScalingGroup.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1))
                .BeginInit();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(8, 13);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(113, 23);
            this.button2.TabIndex = 0;
            this.button2.Text = "Open Document";
            this.toolTip1.SetToolTip(this.button2, "Open DraroNo Manual");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // UseFreeSpeech
            // 
            this.UseFreeSpeech.AutoSize = true;
            this.UseFreeSpeech.BackColor = System.Drawing.Color.Transparent;
            this.UseFreeSpeech.Location = new System.Drawing.Point(14, 25);
            this.UseFreeSpeech.Name = "UseFreeSpeech";
            this.UseFreeSpeech.Size = new System.Drawing.Size(15, 14);
            this.UseFreeSpeech.TabIndex = 8;
            this.toolTip1.SetToolTip(this.UseFreeSpeech,
                "Use free speech prefix for most radio commands");
            this.UseFreeSpeech.UseVisualStyleBackColor = false;
            this.UseFreeSpeech.CheckedChanged += new System.EventHandler(
                this.freeSpeechBox_CheckedChanged);
            // 
            // RestrictToCallSign
            // 
            this.RestrictToCallSign.AutoSize = true;
            this.RestrictToCallSign.BackColor = System.Drawing.Color.Transparent;
            this.RestrictToCallSign.Enabled = false;
            this.RestrictToCallSign.Location = new System.Drawing.Point(12, 87);
            this.RestrictToCallSign.Name = "RestrictToCallSign";
            this.RestrictToCallSign.Size = new System.Drawing.Size(15, 14);
            this.RestrictToCallSign.TabIndex = 13;
            this.toolTip1.SetToolTip(this.RestrictToCallSign, "Viper 1... or Blade 4...");
            this.RestrictToCallSign.UseVisualStyleBackColor = false;
            // 
            // EnableStatusReport
            // 
            this.EnableStatusReport.AutoSize = true;
            this.EnableStatusReport.BackColor = System.Drawing.Color.Transparent;
            this.EnableStatusReport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.EnableStatusReport.Location = new System.Drawing.Point(9, 26);
            this.EnableStatusReport.Name = "EnableStatusReport";
            this.EnableStatusReport.Size = new System.Drawing.Size(59, 17);
            this.EnableStatusReport.TabIndex = 25;
            this.EnableStatusReport.Text = "Enable";
            this.toolTip1.SetToolTip(this.EnableStatusReport,
                "Enable dynamic reports when in the pit.\r\nStatus will be checked according to the " +
                "\r\n(SIM time) interval and thresholds.\r\nCan be triggered by vocal command as wel" +
                "l."
            );
            this.EnableStatusReport.UseVisualStyleBackColor = false;
            // 
            // IsAutoSave
            // 
            this.IsAutoSave.AutoSize = true;
            this.IsAutoSave.BackColor = System.Drawing.Color.Transparent;
            this.IsAutoSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.IsAutoSave.Location = new System.Drawing.Point(10, 224);
            this.IsAutoSave.Name = "IsAutoSave";
            this.IsAutoSave.Size = new System.Drawing.Size(109, 17);
            this.IsAutoSave.TabIndex = 20;
            this.IsAutoSave.Text = "Enable AutoSave";
            this.toolTip1.SetToolTip(this.IsAutoSave,
                "Enable AusoSave to start automatically when in the pit.\r\nWill try to save after e" +
                "ach vocal command in the given \r\n(SIM time) interval.\r\nCan be triggered by voca" +
                "l command as well.\r\n"
            );
            this.IsAutoSave.UseVisualStyleBackColor = false;
            // 
            // StatusReportInterval
            // 
            this.StatusReportInterval.BackColor = Color.SkyBlue;
            this.StatusReportInterval.FlatStyle = FlatStyle.System;
            this.StatusReportInterval.FormattingEnabled = true;
            this.StatusReportInterval.Location = new System.Drawing.Point(101, 26);
            this.StatusReportInterval.Name = "StatusReportInterval";
            this.StatusReportInterval.Size = new System.Drawing.Size(72, 21);
            this.StatusReportInterval.TabIndex = 27;
            this.toolTip1.SetToolTip(this.StatusReportInterval,
                "Check intervan in minutes.\r\nRefers to SIM time, not real time.");
            // 
            // AutoSaveInterval
            // 
            this.AutoSaveInterval.BackColor = Color.SkyBlue;
            this.AutoSaveInterval.FlatStyle = FlatStyle.System;
            this.AutoSaveInterval.FormattingEnabled = true;
            this.AutoSaveInterval.Location = new System.Drawing.Point(285, 223);
            this.AutoSaveInterval.Name = "AutoSaveInterval";
            this.AutoSaveInterval.Size = new System.Drawing.Size(72, 21);
            this.AutoSaveInterval.TabIndex = 22;
            this.toolTip1.SetToolTip(this.AutoSaveInterval,
                "Refers to SIM time, not real time.");
            // 
            // FuelFlowThreshold
            // 
            this.FuelFlowThreshold.BackColor = Color.SkyBlue;
            this.FuelFlowThreshold.FlatStyle = FlatStyle.System;
            this.FuelFlowThreshold.FormattingEnabled = true;
            this.FuelFlowThreshold.Location = new System.Drawing.Point(101, 53);
            this.FuelFlowThreshold.Name = "FuelFlowThreshold";
            this.FuelFlowThreshold.Size = new System.Drawing.Size(72, 21);
            this.FuelFlowThreshold.TabIndex = 30;
            this.toolTip1.SetToolTip(this.FuelFlowThreshold,
                "Report if fuel flow is above this. (x1000)");
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(328, 225);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 13);
            this.label7.TabIndex = 23;
            this.label7.Text = "min";
            this.toolTip1.SetToolTip(this.label7, "Com2 volume level");
            // 
            // EnableFuel
            // 
            this.EnableFuel.AutoSize = true;
            this.EnableFuel.BackColor = System.Drawing.Color.Transparent;
            this.EnableFuel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.EnableFuel.Location = new System.Drawing.Point(9, 55);
            this.EnableFuel.Name = "EnableFuel";
            this.EnableFuel.Size = new System.Drawing.Size(68, 17);
            this.EnableFuel.TabIndex = 31;
            this.EnableFuel.Text = "Fuel flow";
            this.toolTip1.SetToolTip(this.EnableFuel, "Enable this report");
            this.EnableFuel.UseVisualStyleBackColor = false;
            this.EnableFuel.CheckedChanged += new System.EventHandler(
                this.enableFuel_CheckedChanged);
            // 
            // SpeedBrakeThreshold
            // 
            this.SpeedBrakeThreshold.BackColor = Color.SkyBlue;
            this.SpeedBrakeThreshold.FlatStyle = FlatStyle.System;
            this.SpeedBrakeThreshold.FormattingEnabled = true;
            this.SpeedBrakeThreshold.Location = new System.Drawing.Point(101, 78);
            this.SpeedBrakeThreshold.Name = "SpeedBrakeThreshold";
            this.SpeedBrakeThreshold.Size = new System.Drawing.Size(72, 21);
            this.SpeedBrakeThreshold.TabIndex = 33;
            this.toolTip1.SetToolTip(this.SpeedBrakeThreshold,
                "Report if speed brakes are open above it.");
            // 
            // EnableSpeedBrake
            // 
            this.EnableSpeedBrake.AutoSize = true;
            this.EnableSpeedBrake.BackColor = System.Drawing.Color.Transparent;
            this.EnableSpeedBrake.ForeColor = System.Drawing.SystemColors.ControlText;
            this.EnableSpeedBrake.Location = new System.Drawing.Point(9, 80);
            this.EnableSpeedBrake.Name = "EnableSpeedBrake";
            this.EnableSpeedBrake.Size = new System.Drawing.Size(92, 17);
            this.EnableSpeedBrake.TabIndex = 34;
            this.EnableSpeedBrake.Text = "Speed brakes";
            this.toolTip1.SetToolTip(this.EnableSpeedBrake,
                "Enable speed brake check.\r\nWill not check when Air Refueling door is open or," +
                "\r\nwhen gears are down during in teh air. ");
            this.EnableSpeedBrake.UseVisualStyleBackColor = false;
            this.EnableSpeedBrake.CheckedChanged += new System.EventHandler(
                this.EnableSpeedBrake_CheckedChanged);
            // 
            // EnableAVTR
            // 
            this.EnableAVTR.AutoSize = true;
            this.EnableAVTR.BackColor = System.Drawing.Color.Transparent;
            this.EnableAVTR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.EnableAVTR.Location = new System.Drawing.Point(263, 56);
            this.EnableAVTR.Name = "EnableAVTR";
            this.EnableAVTR.Size = new System.Drawing.Size(81, 17);
            this.EnableAVTR.TabIndex = 34;
            this.EnableAVTR.Text = "AVTR state";
            this.toolTip1.SetToolTip(this.EnableAVTR,
                "Report when AVTR is off when in the air.");
            this.EnableAVTR.UseVisualStyleBackColor = false;
            // 
            // AutoAVTR
            // 
            this.AutoAVTR.AutoSize = true;
            this.AutoAVTR.BackColor = System.Drawing.Color.Transparent;
            this.AutoAVTR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.AutoAVTR.Location = new System.Drawing.Point(10, 247);
            this.AutoAVTR.Name = "AutoAVTR";
            this.AutoAVTR.Size = new System.Drawing.Size(80, 17);
            this.AutoAVTR.TabIndex = 36;
            this.AutoAVTR.Text = "Auto AVTR";
            this.toolTip1.SetToolTip(this.AutoAVTR,
                "Start AVTR when in the Pit and in the air.");
            this.AutoAVTR.UseVisualStyleBackColor = false;
            // 
            // RadioComChecker
            // 
            this.RadioComChecker.AutoSize = true;
            this.RadioComChecker.BackColor = System.Drawing.Color.Transparent;
            this.RadioComChecker.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RadioComChecker.Location = new System.Drawing.Point(183, 247);
            this.RadioComChecker.Name = "RadioComChecker";
            this.RadioComChecker.Size = new System.Drawing.Size(97, 17);
            this.RadioComChecker.TabIndex = 35;
            this.RadioComChecker.Text = "Comm checker";
            this.toolTip1.SetToolTip(this.RadioComChecker,
                "Enable checker after some radio commands.\r\ne.g. check if air refueling door is o" +
                "pen when \r\nasking for air refueling or performing ownship\r\nfence in when isse" +
                "uing a fence in command.");
            this.RadioComChecker.UseVisualStyleBackColor = false;
            this.RadioComChecker.CheckedChanged += new System.EventHandler(
                this.RadioComChecker_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(9, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "COM1";
            this.toolTip1.SetToolTip(this.label1, "Com1 volume level");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(9, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "COM2";
            this.toolTip1.SetToolTip(this.label3, "Com2 volume level");
            // 
            // IsCloseCanopy
            // 
            this.IsCloseCanopy.AutoSize = true;
            this.IsCloseCanopy.BackColor = System.Drawing.Color.Transparent;
            this.IsCloseCanopy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.IsCloseCanopy.Location = new System.Drawing.Point(8, 352);
            this.IsCloseCanopy.Name = "IsCloseCanopy";
            this.IsCloseCanopy.Size = new System.Drawing.Size(127, 17);
            this.IsCloseCanopy.TabIndex = 7;
            this.IsCloseCanopy.Text = "Close n Lock Canopy";
            this.toolTip1.SetToolTip(this.IsCloseCanopy,
                "After idel detent is moved fwd.");
            this.IsCloseCanopy.UseVisualStyleBackColor = false;
            // 
            // IsRwrTest
            // 
            this.IsRwrTest.AutoSize = true;
            this.IsRwrTest.BackColor = System.Drawing.Color.Transparent;
            this.IsRwrTest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.IsRwrTest.Location = new System.Drawing.Point(189, 352);
            this.IsRwrTest.Name = "IsRwrTest";
            this.IsRwrTest.Size = new System.Drawing.Size(77, 17);
            this.IsRwrTest.TabIndex = 8;
            this.IsRwrTest.Text = "Test RWR";
            this.toolTip1.SetToolTip(this.IsRwrTest,
                "When sequence completes");
            this.IsRwrTest.UseVisualStyleBackColor = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(6, 280);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(156, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "%RPM to move Idle detent fwd ";
            this.toolTip1.SetToolTip(this.label4, "When reached, more idle detent fwd");
            // 
            // IsRdrAlt
            // 
            this.IsRdrAlt.AutoSize = true;
            this.IsRdrAlt.BackColor = System.Drawing.Color.Transparent;
            this.IsRdrAlt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.IsRdrAlt.Location = new System.Drawing.Point(189, 490);
            this.IsRdrAlt.Name = "IsRdrAlt";
            this.IsRdrAlt.Size = new System.Drawing.Size(80, 17);
            this.IsRdrAlt.TabIndex = 11;
            this.IsRdrAlt.Text = "RDR Alt on";
            this.toolTip1.SetToolTip(this.IsRdrAlt, "Turn RWR Alt ON");
            this.IsRdrAlt.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(8, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "ILS";
            this.toolTip1.SetToolTip(this.label2, "Com2 volume level");
            // 
            // TestClr
            // 
            this.TestClr.AutoSize = true;
            this.TestClr.BackColor = System.Drawing.Color.Transparent;
            this.TestClr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TestClr.Location = new System.Drawing.Point(8, 467);
            this.TestClr.Name = "TestClr";
            this.TestClr.Size = new System.Drawing.Size(124, 17);
            this.TestClr.TabIndex = 14;
            this.TestClr.Text = "Clear MFD test Page";
            this.toolTip1.SetToolTip(this.TestClr,
                "Clear MFD TEST page");
            this.TestClr.UseVisualStyleBackColor = false;
            // 
            // DteLoad
            // 
            this.DteLoad.AutoSize = true;
            this.DteLoad.BackColor = System.Drawing.Color.Transparent;
            this.DteLoad.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DteLoad.Location = new System.Drawing.Point(189, 375);
            this.DteLoad.Name = "DteLoad";
            this.DteLoad.Size = new System.Drawing.Size(75, 17);
            this.DteLoad.TabIndex = 15;
            this.DteLoad.Text = "Load DTE";
            this.toolTip1.SetToolTip(this.DteLoad, "Load DTE");
            this.DteLoad.UseVisualStyleBackColor = false;
            // 
            // TaxiLights
            // 
            this.TaxiLights.AutoSize = true;
            this.TaxiLights.BackColor = System.Drawing.Color.Transparent;
            this.TaxiLights.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TaxiLights.Location = new System.Drawing.Point(188, 513);
            this.TaxiLights.Name = "TaxiLights";
            this.TaxiLights.Size = new System.Drawing.Size(77, 17);
            this.TaxiLights.TabIndex = 16;
            this.TaxiLights.Text = "Taxi Lights";
            this.toolTip1.SetToolTip(this.TaxiLights, "Turn Taxi lights on");
            this.TaxiLights.UseVisualStyleBackColor = false;
            // 
            // CheckIfEngineIsOn
            // 
            this.CheckIfEngineIsOn.AutoSize = true;
            this.CheckIfEngineIsOn.BackColor = System.Drawing.Color.Transparent;
            this.CheckIfEngineIsOn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CheckIfEngineIsOn.Location = new System.Drawing.Point(8, 257);
            this.CheckIfEngineIsOn.Name = "CheckIfEngineIsOn";
            this.CheckIfEngineIsOn.Size = new System.Drawing.Size(111, 17);
            this.CheckIfEngineIsOn.TabIndex = 11;
            this.CheckIfEngineIsOn.Text = "Check main PWR";
            this.toolTip1.SetToolTip(this.CheckIfEngineIsOn,
                "Check if Main PWR switch is on.\r\nIf On, abort startup sequence.");
            this.CheckIfEngineIsOn.UseVisualStyleBackColor = false;
            // 
            // ReturnToFalcon
            // 
            this.ReturnToFalcon.AutoSize = true;
            this.ReturnToFalcon.BackColor = System.Drawing.Color.Transparent;
            this.ReturnToFalcon.Location = new System.Drawing.Point(22, 91);
            this.ReturnToFalcon.Name = "ReturnToFalcon";
            this.ReturnToFalcon.Size = new System.Drawing.Size(242, 17);
            this.ReturnToFalcon.TabIndex = 20;
            this.ReturnToFalcon.Text = "Return to falcon after using 'Phrase Filter by...'";
            this.toolTip1.SetToolTip(this.ReturnToFalcon,
                resources.GetString("ReturnToFalcon.ToolTip"));
            this.ReturnToFalcon.UseVisualStyleBackColor = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(19, 19);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(181, 13);
            this.label13.TabIndex = 21;
            this.label13.Text = "Default Monitor to open 'Config Form'";
            this.toolTip1.SetToolTip(this.label13, "When reached, more idle detent fwd");
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(19, 45);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(202, 13);
            this.label14.TabIndex = 23;
            this.label14.Text = "Default Monitor to open the 'Phrase Form'";
            this.toolTip1.SetToolTip(this.label14, "When reached, more idle detent fwd");
            // 
            // EnableEjecSeat
            // 
            this.EnableEjecSeat.AutoSize = true;
            this.EnableEjecSeat.BackColor = System.Drawing.Color.Transparent;
            this.EnableEjecSeat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.EnableEjecSeat.Location = new System.Drawing.Point(263, 101);
            this.EnableEjecSeat.Name = "EnableEjecSeat";
            this.EnableEjecSeat.Size = new System.Drawing.Size(99, 17);
            this.EnableEjecSeat.TabIndex = 35;
            this.EnableEjecSeat.Text = "Ejec. seat state";
            this.toolTip1.SetToolTip(this.EnableEjecSeat,
                "Verify ejection seat is armed");
            this.EnableEjecSeat.UseVisualStyleBackColor = false;
            // 
            // EnableGearDown
            // 
            this.EnableGearDown.AutoSize = true;
            this.EnableGearDown.BackColor = System.Drawing.Color.Transparent;
            this.EnableGearDown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.EnableGearDown.Location = new System.Drawing.Point(9, 104);
            this.EnableGearDown.Name = "EnableGearDown";
            this.EnableGearDown.Size = new System.Drawing.Size(78, 17);
            this.EnableGearDown.TabIndex = 38;
            this.EnableGearDown.Text = "Gear down";
            this.toolTip1.SetToolTip(this.EnableGearDown,
                "Verify speed is BELOW this value \r\nbefore LOWERING the gear.");
            this.EnableGearDown.UseVisualStyleBackColor = false;
            this.EnableGearDown.CheckedChanged += new System.EventHandler(
                this.EnableGearDown_CheckedChanged);
            // 
            // GearDownThreshold
            // 
            this.GearDownThreshold.BackColor = Color.SkyBlue;
            this.GearDownThreshold.FlatStyle = FlatStyle.System;
            this.GearDownThreshold.FormattingEnabled = true;
            this.GearDownThreshold.Location = new System.Drawing.Point(101, 103);
            this.GearDownThreshold.Name = "GearDownThreshold";
            this.GearDownThreshold.Size = new System.Drawing.Size(72, 21);
            this.GearDownThreshold.TabIndex = 37;
            this.toolTip1.SetToolTip(this.GearDownThreshold,
                "Will not lower gear if above this speed");
            // 
            // FlcsReset
            // 
            this.FlcsReset.AutoSize = true;
            this.FlcsReset.BackColor = System.Drawing.Color.Transparent;
            this.FlcsReset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FlcsReset.Location = new System.Drawing.Point(8, 490);
            this.FlcsReset.Name = "FlcsReset";
            this.FlcsReset.Size = new System.Drawing.Size(83, 17);
            this.FlcsReset.TabIndex = 17;
            this.FlcsReset.Text = "FLCS Reset";
            this.toolTip1.SetToolTip(this.FlcsReset, "Reset FLCS");
            this.FlcsReset.UseVisualStyleBackColor = false;
            // 
            // SpeedLimitDelta
            // 
            this.SpeedLimitDelta.BackColor = Color.SkyBlue;
            this.SpeedLimitDelta.FlatStyle = FlatStyle.System;
            this.SpeedLimitDelta.FormattingEnabled = true;
            this.SpeedLimitDelta.Location = new System.Drawing.Point(101, 128);
            this.SpeedLimitDelta.Name = "SpeedLimitDelta";
            this.SpeedLimitDelta.Size = new System.Drawing.Size(72, 21);
            this.SpeedLimitDelta.TabIndex = 37;
            this.toolTip1.SetToolTip(this.SpeedLimitDelta,
                "Sets the speed limit tolerance in knots.\r\nUse 'set speed limit…spoke speed' and " +
                "'disable speed limit' \r\nto activate/disactivate.\r\nWill report speed above 'spo" +
                "ke speed' plus/minus this limit\r\n\r\n");
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Location = new System.Drawing.Point(9, 131);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(62, 13);
            this.label19.TabIndex = 26;
            this.label19.Text = "Speed Limit";
            this.toolTip1.SetToolTip(this.label19,
                "Sets the speed limit tolerance in knots.\r\nUse 'set speed limit…spoke speed' and " +
                "'disable speed limit' \r\nto activate/disactivate.\r\nWill report speed above 'spo" +
                "ke speed' plus/minus this limit\r\n\r\n");
            // 
            // EnableJoystickLoaded
            // 
            this.EnableJoystickLoaded.AutoSize = true;
            this.EnableJoystickLoaded.BackColor = System.Drawing.Color.Transparent;
            this.EnableJoystickLoaded.ForeColor = System.Drawing.SystemColors.ControlText;
            this.EnableJoystickLoaded.Location = new System.Drawing.Point(263, 147);
            this.EnableJoystickLoaded.Name = "EnableJoystickLoaded";
            this.EnableJoystickLoaded.Size = new System.Drawing.Size(96, 17);
            this.EnableJoystickLoaded.TabIndex = 35;
            this.EnableJoystickLoaded.Text = "Joystick Profile";
            this.toolTip1.SetToolTip(this.EnableJoystickLoaded,
                "Ask if Joystick profile is loaded.\r\n'Joystick [profiles;] is loaded' will clear th" +
                "is");
            this.EnableJoystickLoaded.UseVisualStyleBackColor = false;
            // 
            // backupBtn
            // 
            this.backupBtn.BackColor = Color.PaleTurquoise;
            this.backupBtn.FlatStyle = FlatStyle.System;
            this.backupBtn.Location = new System.Drawing.Point(33, 107);
            this.backupBtn.Name = "backupBtn";
            this.backupBtn.Size = new System.Drawing.Size(113, 23);
            this.backupBtn.TabIndex = 10;
            this.backupBtn.Text = "Backup";
            this.toolTip1.SetToolTip(this.backupBtn,
                "Backup Joystick DX and other plugin files\r\n");
            this.backupBtn.UseVisualStyleBackColor = false;
            this.backupBtn.Click += new System.EventHandler(this.backupBtn_Click);
            // 
            // userConfig
            // 
            this.userConfig.AutoSize = true;
            this.userConfig.BackColor = System.Drawing.Color.Transparent;
            this.userConfig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.userConfig.Location = new System.Drawing.Point(33, 275);
            this.userConfig.Name = "userConfig";
            this.userConfig.Size = new System.Drawing.Size(80, 17);
            this.userConfig.TabIndex = 17;
            this.userConfig.Text = "User config";
            this.toolTip1.SetToolTip(this.userConfig, "Backup callSign files.");
            this.userConfig.UseVisualStyleBackColor = false;
            this.userConfig.Visible = false;
            // 
            // isJoystickReadOnly
            // 
            this.isJoystickReadOnly.AutoSize = true;
            this.isJoystickReadOnly.BackColor = System.Drawing.Color.Transparent;
            this.isJoystickReadOnly.ForeColor = System.Drawing.SystemColors.ControlText;
            this.isJoystickReadOnly.Location = new System.Drawing.Point(33, 61);
            this.isJoystickReadOnly.Name = "isJoystickReadOnly";
            this.isJoystickReadOnly.Size = new System.Drawing.Size(107, 17);
            this.isJoystickReadOnly.TabIndex = 19;
            this.isJoystickReadOnly.Text = "Set to Read-Only";
            this.toolTip1.SetToolTip(this.isJoystickReadOnly,
                "Set restored files to Read Only");
            this.isJoystickReadOnly.UseVisualStyleBackColor = false;
            // 
            // useRadioCallbacks
            // 
            this.useRadioCallbacks.AutoSize = true;
            this.useRadioCallbacks.BackColor = System.Drawing.Color.Transparent;
            this.useRadioCallbacks.ForeColor = System.Drawing.SystemColors.ControlText;
            this.useRadioCallbacks.Location = new System.Drawing.Point(10, 201);
            this.useRadioCallbacks.Name = "useRadioCallbacks";
            this.useRadioCallbacks.Size = new System.Drawing.Size(123, 17);
            this.useRadioCallbacks.TabIndex = 20;
            this.useRadioCallbacks.Text = "Use Radio Calbacks";
            this.toolTip1.SetToolTip(this.useRadioCallbacks,
                "Use Radio Callbacks when available instaed of direct keys.\r\ne.g. use 'AWACSDecla" +
                "re' instead of Q2");
            this.useRadioCallbacks.UseVisualStyleBackColor = false;
            // 
            // redCountrylabel
            // 
            this.redCountrylabel.AutoSize = true;
            this.redCountrylabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.redCountrylabel.Location = new System.Drawing.Point(6, 103);
            this.redCountrylabel.Name = "redCountrylabel";
            this.redCountrylabel.Size = new System.Drawing.Size(75, 13);
            this.redCountrylabel.TabIndex = 9;
            this.redCountrylabel.Text = "Red Country II";
            this.toolTip1.SetToolTip(this.redCountrylabel, "Threats Country");
            // 
            // redCountry1
            // 
            this.redCountry1.BackColor = Color.SkyBlue;
            this.redCountry1.FlatStyle = FlatStyle.System;
            this.redCountry1.FormattingEnabled = true;
            this.redCountry1.Location = new System.Drawing.Point(159, 72);
            this.redCountry1.Name = "redCountry1";
            this.redCountry1.Size = new System.Drawing.Size(95, 21);
            this.redCountry1.TabIndex = 10;
            this.toolTip1.SetToolTip(this.redCountry1,
                "Select the 'enemy' country to report threats for.\r\n");
            this.redCountry1.SelectedIndexChanged += new System.EventHandler(
                this.redCountry1_SelectedIndexChanged);
            // 
            // redCountry2
            // 
            this.redCountry2.BackColor = Color.SkyBlue;
            this.redCountry2.FlatStyle = FlatStyle.System;
            this.redCountry2.FormattingEnabled = true;
            this.redCountry2.Location = new System.Drawing.Point(159, 100);
            this.redCountry2.Name = "redCountry2";
            this.redCountry2.Size = new System.Drawing.Size(95, 21);
            this.redCountry2.TabIndex = 10;
            this.toolTip1.SetToolTip(this.redCountry2,
                "Select the 2nd 'enemy' country to report threats for,\r\nor \"None\"");
            this.redCountry2.SelectedIndexChanged += new System.EventHandler(
                this.redCountry2_SelectedIndexChanged);
            // 
            // threatsMission
            // 
            this.threatsMission.BackColor = Color.SkyBlue;
            this.threatsMission.FlatStyle = FlatStyle.System;
            this.threatsMission.FormattingEnabled = true;
            this.threatsMission.Location = new System.Drawing.Point(159, 19);
            this.threatsMission.Name = "threatsMission";
            this.threatsMission.Size = new System.Drawing.Size(95, 21);
            this.threatsMission.TabIndex = 13;
            this.toolTip1.SetToolTip(this.threatsMission,
                "Mission Type. \r\nIf you are running a campaign, select .cam");
            // 
            // threatsAirCount
            // 
            this.threatsAirCount.BackColor = Color.SkyBlue;
            this.threatsAirCount.FlatStyle = FlatStyle.System;
            this.threatsAirCount.FormattingEnabled = true;
            this.threatsAirCount.Location = new System.Drawing.Point(166, 20);
            this.threatsAirCount.Name = "threatsAirCount";
            this.threatsAirCount.Size = new System.Drawing.Size(95, 21);
            this.threatsAirCount.TabIndex = 1;
            this.toolTip1.SetToolTip(this.threatsAirCount,
                "The number of Air threats to report.");
            // 
            // threatsAirLabel
            // 
            this.threatsAirLabel.AutoSize = true;
            this.threatsAirLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.threatsAirLabel.Location = new System.Drawing.Point(14, 23);
            this.threatsAirLabel.Name = "threatsAirLabel";
            this.threatsAirLabel.Size = new System.Drawing.Size(118, 13);
            this.threatsAirLabel.TabIndex = 0;
            this.threatsAirLabel.Text = "Max Number of Threats";
            this.toolTip1.SetToolTip(this.threatsAirLabel, "Reporter Air threats");
            // 
            // threatsAirRange
            // 
            this.threatsAirRange.BackColor = Color.SkyBlue;
            this.threatsAirRange.FlatStyle = FlatStyle.System;
            this.threatsAirRange.FormattingEnabled = true;
            this.threatsAirRange.Location = new System.Drawing.Point(166, 48);
            this.threatsAirRange.Name = "threatsAirRange";
            this.threatsAirRange.Size = new System.Drawing.Size(95, 21);
            this.threatsAirRange.TabIndex = 15;
            this.toolTip1.SetToolTip(this.threatsAirRange,
                "Max Air threat range to report");
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label21.Location = new System.Drawing.Point(14, 75);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(50, 13);
            this.label21.TabIndex = 2;
            this.label21.Text = "Start WP";
            this.toolTip1.SetToolTip(this.label21,
                "The initial WP to for the threat in the INS system");
            // 
            // globalGroundRange
            // 
            this.globalGroundRange.BackColor = Color.SkyBlue;
            this.globalGroundRange.FlatStyle = FlatStyle.System;
            this.globalGroundRange.FormattingEnabled = true;
            InitializeComponentPart2();

            InitializeComponentPart3();

            InitializeComponentPart4();

            InitializeComponentPart5();

            InitializeComponentPart6();
        }
    }
}
