/*
 * Builds the configuration window in code instead of from XAML markup. InitializeComponent
 * assembles a DockPanel with a title bar, a bottom bar with two buttons and a TabControl, then
 * fills the tabs one after another through one Build method per tab. Each control is created,
 * optionally named, attached to its parent and given its event handlers in one spot, and most are
 * stored in the internal fields declared above so the rest of the window class can reach them.
 * Layout is decided by Place: a Grid parent gets one new Auto row per child, while StackPanel
 * parents stack children in insertion order, so call order is top-to-bottom order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using BridaVex.Forms.WPF.Controls;

namespace BridaVex.Forms.WPF
{
    public partial class ConfigFormWpf : Window
    {
        #region Named elements

        // Window frame
        internal TextBlock PluginName, RegLabel, RegLabelTop, VersionLabel;
        /// <summary>
        /// Sits in the title bar with MouseDown on DragArea_MouseDown, the same handler as the
        /// transparent drag rectangles and the title text blocks.
        /// </summary>
        internal Image VoiceAppLogo;
        /// <summary>
        /// Must be created before any AddPage call, because AddPage appends each tab to its Items;
        /// tab order is the order of those calls, from SetupTab to AboutTab.
        /// </summary>
        internal TabControl UserOptions;
        /// <summary>
        /// Each TabItem is created just before its AddPage call, which sets its Name from the field
        /// name and gives it a scrolling StackPanel page for the matching Build method.
        /// </summary>
        internal TabItem SetupTab, SysTab, CmdTab, StartupTab, MfdTab, CmdsTab, SkyGuardTab, PluginsTab, UtilsTab,
            RegTab, AboutTab;

        // Setup tab
        internal TextBlock KeyFileText, BmsVersionRestartVA, missingBmsFull, Warning_label2, Warning_label3,
            FiltersText, theaterName, TheatersText;
        /// <summary>
        /// Both combos are placed empty with SelectionChanged handlers attached; this layout adds
        /// no items and sets no selection.
        /// </summary>
        internal ComboBox BmsVersion, keyFileList;
        /// <summary>
        /// None of these images gets a Source in this layout; SpinnerImageThr is turned through
        /// SpinnerRotateThr rather than through its own properties.
        /// </summary>
        internal Image BmsVersionHazard, press_add_keystrokes, earth, SpinnerImageThr, addTheaterImage;
        /// <summary>
        /// useAlternateLauncher sends both check states to useAlternateLauncher_Changed through
        /// OnToggle; autoGenMissingTheaters gets no handler in this layout.
        /// </summary>
        internal CheckBox useAlternateLauncher, autoGenMissingTheaters;
        /// <summary>
        /// Each of these grids gets one Auto row per child through Place; keyFilters_GR and
        /// Theaters_GR are the grids AddGroup sets as their group boxes' content.
        /// </summary>
        internal Grid KeystrokeControlsContainer, keyFilters_GR, Theaters_GR;
        /// <summary>
        /// Each border holds a single button as its Child, so that button takes no grid row of its
        /// own.
        /// </summary>
        internal Border PressKeystrokesBorder, addTheaterImageBorder;
        /// <summary>
        /// CreateKeyFileButton and addTheaterBtn reach the window only as border children, while
        /// showTheaterBtn is placed in Theaters_GR directly.
        /// </summary>
        internal Button CreateKeyFileButton, addTheaterBtn, showTheaterBtn;
        /// <summary>
        /// Only Click is handled on this toggle; opening or closing theaterCountriesPopup is not
        /// done in this layout.
        /// </summary>
        internal ToggleButton theaterCountriesButton;
        /// <summary>
        /// Its Child is built by AddPopupList right after the popup is placed on the setup page.
        /// </summary>
        internal Popup theaterCountriesPopup;
        /// <summary>
        /// The list part of the theater countries popup, as returned by AddPopupList; no items or
        /// template are set here.
        /// </summary>
        internal ItemsControl theaterCountriesItems;
        /// <summary>
        /// Created in the Build methods before AddGroup, so the fields hold the very boxes that get
        /// placed.
        /// </summary>
        internal GroupBox keyFilters_GB, Theaters_GB;
        /// <summary>
        /// Assigned as SpinnerImageThr.RenderTransform; its Angle starts at the RotateTransform
        /// default of 0.
        /// </summary>
        internal RotateTransform SpinnerRotateThr;
        /// <summary>
        /// Set through AddFilterRow's out parameters, one per row index 0 to 9; all ten share
        /// cb_FilterKey_Changed for both check states.
        /// </summary>
        internal CheckBox FilterKeyCb_0, FilterKeyCb_1, FilterKeyCb_2, FilterKeyCb_3, FilterKeyCb_4,
            FilterKeyCb_5, FilterKeyCb_6, FilterKeyCb_7, FilterKeyCb_8, FilterKeyCb_9;
        /// <summary>
        /// The key combo of each filter row, named FilterKey_ plus the row index by AddFilterRow.
        /// </summary>
        internal ComboBox FilterKey_0, FilterKey_1, FilterKey_2, FilterKey_3, FilterKey_4,
            FilterKey_5, FilterKey_6, FilterKey_7, FilterKey_8, FilterKey_9;
        /// <summary>
        /// The modifier combo of each filter row; it sits right of the key combo in that row's
        /// horizontal StackPanel.
        /// </summary>
        internal ComboBox FilterMod_0, FilterMod_1, FilterMod_2, FilterMod_3, FilterMod_4,
            FilterMod_5, FilterMod_6, FilterMod_7, FilterMod_8, FilterMod_9;

        // System tab
        internal CheckBox UseFreeSpeech, RestrictToCallSign, FvUseCallSign, FvMustSayCallSign, FvAddAtcAgent,
            RecognizedPrefixExclusionCb, DoNotUseAirStrips, ShowPhrasesIn3D, repeatPhraseFilter, PhraseOnTop,
            ReturnToFalcon, briefingHtml, checkCfg, AddNoiseToSpeech;
        /// <summary>
        /// Explanatory text blocks; each Txt block is placed directly after its check box, so the
        /// text lies just under the box on the page.
        /// </summary>
        internal TextBlock UseFreeSpeechTxt, RestrictToCallSignTxt, FvUseCallSignTxt, FvMustSayCallSignTxt,
            FvAddAtcAgentTxt, RecognizedPrefixExclusionTxt, DoNotUseAirStripsTxt, makesure1, makesure2,
            PhrasesText, VocalRestartVa;
        /// <summary>
        /// BmsMaxRows and PhraseDuration each run their own SelectionChanged handler; VoiceName
        /// gets none in this layout.
        /// </summary>
        internal ComboBox BmsMaxRows, PhraseDuration, VoiceName;
        /// <summary>
        /// Click runs showAllphrasesBtn_Click.
        /// </summary>
        internal Button showAllphrasesBtn;
        internal Image VocalHazard;

        // Comms tab
        internal CheckBox RadioComChecker, PrepForRefuelGetTanker, unPrepForRefuel, AutoAVTR, IsAutoSave,
            fenceInLaserCmbt, FenceInLightsOff, nearestOnlyBlue, UseRadioCallbacks, fenceOutLightsOn,
            EnableStatusReport, EnableAVTR, EnableGearDown, EnableSpeedBrake, EnableFuel, CheckGearUp,
            EnableEjecSeat, EnableLaseCode, EnableJoystickLoaded, UseTimeForDayNight, UseSunForDayNight,
            RepeatPosition, SelectPosition, FilterUserCommands;
        /// <summary>
        /// None of these comms combos gets a handler in this layout.
        /// </summary>
        internal ComboBox AutoSaveInterval, SelectedStpt, maxJtacAgeMinutes, RadioDelay, FuelFlowThreshold,
            SpeedBrakeThreshold, GearDownThreshold, SpeedLimitDelta, StatusReportInterval;
        /// <summary>
        /// Grids, so Place gives each child its own row; both are placed on the comms page right
        /// after the two day and night mode boxes.
        /// </summary>
        internal Grid TimeDayNightPanel, SunDayNightPanel;
        /// <summary>
        /// Created with the RotaryKnob defaults; unlike the start-up knobs, no StepCount is set.
        /// </summary>
        internal RotaryKnob nightStart, nightEnd;
        /// <summary>
        /// Both sliders run SunElevationSlider_ValueChanged, which receives the raising slider as
        /// sender.
        /// </summary>
        internal Slider SunsetSlider, SunriseSlider;
        /// <summary>
        /// SunsetAngle, SunriseAngle, SunsetHorizon and SunriseHorizon are plain labels in
        /// SunDayNightPanel; DisableCommandText is the last control on the comms page.
        /// </summary>
        internal TextBlock SunsetAngle, SunriseAngle, SunsetHorizon, SunriseHorizon, DisableCommandText;

        // Startup tab
        internal GroupBox Volume_GB, Illumination_GB, Other_GB;
        /// <summary>
        /// Volume_GR ends with six rows, Illumination_GR with twenty and Other_GR with twenty-four,
        /// each row added by Place.
        /// </summary>
        internal Grid Volume_GR, Illumination_GR, Other_GR;
        /// <summary>
        /// All six volume knobs are created with StepCount 9.
        /// </summary>
        internal RotaryKnob Com1Volume, Com2Volume, IlsVolume, mslVolume, threatVolume, intercomVolume;
        /// <summary>
        /// These knobs and IdleRpm are created with StepCount 11. The day and night knobs of a pair
        /// take neighbouring rows, for example PrimaryDataDay in row 2 and PrimaryDataNight in row
        /// 3, after the two unnamed labels.
        /// </summary>
        internal RotaryKnob PrimaryDataDay, PrimaryDataNight, PrimaryConsoleDay, PrimaryConsoleNight,
            FloodInstrumentDay, FloodInstrumentNight, PrimaryInstDay, PrimaryInstNight, InteriorDay,
            InteriorNight, HmcsDay, HmcsNight, RetWheelDay, RetWheelNight, HudDay, HudNight, FlirDay, FlirNight,
            IdleRpm;
        /// <summary>
        /// Only toggleSpotlight (CheckedChanged) and extFuelTrans (MouseLeftButtonUp) get handlers
        /// in this layout.
        /// </summary>
        internal ToggleSwitch CheckIfEngineIsOn, isSetEcm, IsCloseCanopy, toggleSpotlight, toggleSpotlightOff,
            ExtLights, ExtLightsFlash, TestClr, DedOffHud, FlcsReset, FlcsBit, setNavMode, IsRwrTest, DteLoad,
            LoadDefaultMfds, LoadDefaultCMDS, hmcsAlign, flirStby, IsRdrAlt, TaxiLights, HudDayNight,
            extFuelTrans;
        /// <summary>
        /// Placed last in Other_GR, in row 23 after IdleRpm.
        /// </summary>
        internal Switch3Pos ecmMode;

        // MFD tab
        internal TextBlock MfdText;
        /// <summary>
        /// All five toggles share mfdSel_CheckedChanged, so the handler has to use its sender to
        /// tell which toggle changed.
        /// </summary>
        internal ToggleSwitch navMfd, aaMfd, agMfd, dgftMfd, mslMfd;
        /// <summary>
        /// Each gets its Title in the object initializer: NAV, AA, AG, DGFT and MSL.
        /// </summary>
        internal MfdControl mfd_nav, mfd_aa, mfd_ag, mfd_dgft, mfd_msl;

        // CMDS tab
        internal TextBlock CmdsText;
        /// <summary>
        /// Twelve CMDS controls placed in pairs, chaff before flare, for programs 1 to 6.
        /// </summary>
        internal CMDS chaff_1, flare_1, chaff_2, flare_2, chaff_3, flare_3, chaff_4, flare_4, chaff_5, flare_5,
            chaff_6, flare_6;
        /// <summary>
        /// All six share cmdsProg_CheckedChanged.
        /// </summary>
        internal ToggleSwitch cmdsProg1, cmdsProg2, cmdsProg3, cmdsProg4, cmdsProg5, cmdsProg6;

        // Threat map tab
        internal TextBlock SkyGuardText;
        /// <summary>
        /// Its Content is a plain StackPanel, so the controls inside get no grid rows and stack in
        /// call order.
        /// </summary>
        internal GroupBox TheaterSide;
        /// <summary>
        /// SelectGray through SelectWhite carry the same "Select" plus colour names that
        /// BmsUnitDatabase.GetSelectedColors reads as settings keys, and useRedBlueCountryNames
        /// matches the setting that picks between those boxes and the country combos.
        /// </summary>
        internal CheckBox useRedBlueCountryNames, UseThreatColors, SelectGray, SelectRed, SelectOrange,
            SelectBrown, SelectYellow, SelectGreen, SelectBlue, SelectWhite, useGlobalGroundRange, RestoreMark,
            selectGroundWP, enableAirWatch, showOnlyAir, showDynamicMapWithAirWatch, highResMap, northUp,
            airShowBlue, useNativeBmsIcons, DrawThreatCircle, FillThreatCircle, DrawMapWp, DrawMapBullseye,
            UseInternalTheaterMap, EnableInMp, CropTheaterMap, ShowAllFlightsInTheaterMap;
        /// <summary>
        /// redCountry1 to redCountry4 share their names with the settings keys GetSelectedColors
        /// reads for red countries, and all four run country_SelectionChanged; the other combos get
        /// no handler here.
        /// </summary>
        internal ComboBox redCountry1, redCountry2, redCountry3, redCountry4, threatsAirCount, threatsAirRange,
            threatsGroundCount, globalGroundRange, threatsGroundWp, SearchRadius, threatsNavalCount,
            threatsNavalRange, airwatchInterval, maxMapAirThreats, maxMapGroundThreats, MapOpacity,
            InternalMapType;
        /// <summary>
        /// Only Click is handled; like the theater countries button, it is placed just above its
        /// popup on the page.
        /// </summary>
        internal ToggleButton groundThreatTypesButton;
        internal Popup groundThreatTypesPopup;
        /// <summary>
        /// The list part of the ground threat types popup, returned by AddPopupList with the
        /// GroundThreats select-all and select-none handlers.
        /// </summary>
        internal ItemsControl groundThreatTypesItems;
        /// <summary>
        /// Its MouseUp runs OpenTheaterMapConfigFile.
        /// </summary>
        internal Image TheaterMapImg;
        internal Button OpenTheaterMapCfg;

        // Plugins tab
        internal TextBlock OkText, VlcText, FinderText, bmsSearchRestartVA, EzText;
        /// <summary>
        /// Path text boxes, each placed just before its browse button, except MusicFolder, whose
        /// button BrowseForPlayer comes after UseMusicPlaylist.
        /// </summary>
        internal TextBox OK_Path, MusicFolder, MusicPlaylistFile, BmsManualFolder, EzBoardsPath;
        /// <summary>
        /// downloadVlsBtn and BuildIndexBtn sit inside borders; the rest are placed on the page.
        /// OK_PhraseSettingsButton runs SettingsButton_Click_.
        /// </summary>
        internal Button OK_Browse, OK_PhraseSettingsButton, downloadVlsBtn, BrowseForPlayer, BrowseForPlaylist,
            savePreset, BuildIndexBtn, showManualSearchForm, BrowseForManualFolder, EzBoardBrowse;
        /// <summary>
        /// OK_UseIn3D, OK_ChangeProfile, UseMusicFolder, UseMusicPlaylist, VlcDelete and
        /// UseSearchWildCard go through OnToggle; the others get no handler here.
        /// </summary>
        internal CheckBox OK_UseIn3D, OK_UseNightProfile, OK_AutoHide, OK_AutoShowDataCard,
            OK_useNightBrightness, OK_ChangeProfile, OK_UseSingleTab, OK_copyAllCharts, UseMusicFolder,
            UseMusicPlaylist, VlcShuffle, VlcDelete, wholeWordCb, proxAllCb, UseSearchWildCard;
        /// <summary>
        /// Only MusicFolderPreset and MusicPlaylistFilePreset have SelectionChanged handlers, and
        /// each runs a different one.
        /// </summary>
        internal ComboBox OK_ProfileNameDay, OK_ProfileNameNight, OK_nightBrightness, MusicFolderPreset,
            MusicPlaylistFilePreset, MusicVolume, VlcVolumeInc, BmsManualMaxLines;
        /// <summary>
        /// Each border wraps one button as its Child.
        /// </summary>
        internal Border installVlsImageBorder, BuildIndexBorder;
        /// <summary>
        /// SpinnerImage is turned through SpinnerRotate; none of these images gets a Source in this
        /// layout.
        /// </summary>
        internal Image installVlcArrow, SpinnerImage, BuildIndexImg, bmsSearchHazard;
        /// <summary>
        /// Set as SpinnerImage.RenderTransform in BuildPluginsTab; its Angle starts at 0.
        /// </summary>
        internal RotateTransform SpinnerRotate;

        // Utilities tab
        internal GroupBox debug_GB, Backup_GB;
        /// <summary>
        /// debug_GR ends with ten rows and Backup_GR with seven, one per placed control.
        /// </summary>
        internal Grid debug_GR, Backup_GR;
        /// <summary>
        /// SetDebugMode, draronoDummyMode and EnableResizableMessageBox go through OnToggle; the
        /// three backup check boxes get no handler.
        /// </summary>
        internal CheckBox SetDebugMode, draronoDummyMode, EnableResizableMessageBox, isBackupReadOnly, backupXml,
            BackupFvLibrary;
        /// <summary>
        /// Each button has its own Click handler; BackupBtn and RestoreBtn fill the last two rows
        /// of Backup_GR.
        /// </summary>
        internal Button OpenSharedMem, OpenLog, ClearLogFile, OpenErrLog, ClearErrLogFile, BrowseForEditor,
            BackupBtn, RestoreBtn;
        /// <summary>
        /// Placed in debug_GR in row 8, just above BrowseForEditor.
        /// </summary>
        internal TextBox SelectedEditor;
        /// <summary>
        /// Both sit at the top of Backup_GR, callSignLbl in row 0 and BackupText in row 1.
        /// </summary>
        internal TextBlock callSignLbl, BackupText;

        // Registration tab
        internal TextBlock DonationText1, DonationLinkText1, confirmationLabel;
        internal GroupBox Registration_GB;
        /// <summary>
        /// Rows 0 to 5 in order: productID, copyId, registrationCode, pasteId, registerButton and
        /// confirmationLabel.
        /// </summary>
        internal Grid Registration_GR;
        /// <summary>
        /// registrationCode runs registrationCode_GotKeyboardFocus on every keyboard focus;
        /// productID has no handler here.
        /// </summary>
        internal TextBox productID, registrationCode;
        /// <summary>
        /// Each button has its own Click handler.
        /// </summary>
        internal Button copyId, pasteId, registerButton;

        // About tab
        internal Button checkForUpdateBtn, OpenDocBtn;
        /// <summary>
        /// No handler is attached to checkForUpdates in this layout.
        /// </summary>
        internal CheckBox checkForUpdates;
        /// <summary>
        /// DonationLinkText2 receives three empty Hyperlinks and YouTubeText one, all through
        /// AddLink.
        /// </summary>
        internal TextBlock DonationLinkText2, DonationText2, YouTubeText;
        /// <summary>
        /// Its Child is a StackPanel holding DonationText2 and an unnamed button on
        /// DonationButton_Click, the same handler as the registration tab's donation button.
        /// </summary>
        internal Border DonationsBorder;

        #endregion


        #region Layout

        /// <summary>
        /// Builds the whole window in code: title bar on top, button bar at the bottom and the tab
        /// control filling the rest. The tab fields exist only after this runs.
        /// </summary>
        public void InitializeComponent()
        {
            var root = new DockPanel();

            var titleBar = new Grid();
            DockPanel.SetDock(titleBar, Dock.Top);
            root.Children.Add(titleBar);
            var titleDragArea = new Rectangle { Fill = Brushes.Transparent };
            titleDragArea.MouseDown += DragArea_MouseDown;
            titleBar.Children.Add(titleDragArea);
            var titleItems = new StackPanel { Orientation = Orientation.Horizontal };
            titleBar.Children.Add(titleItems);
            PluginName = Place(titleItems, new TextBlock(), nameof(PluginName));
            PluginName.MouseDown += DragArea_MouseDown;
            VoiceAppLogo = Place(titleItems, new Image(), nameof(VoiceAppLogo));
            VoiceAppLogo.MouseDown += DragArea_MouseDown;
            RegLabel = Place(titleItems, new TextBlock(), nameof(RegLabel));
            RegLabel.MouseDown += DragArea_MouseDown;
            RegLabelTop = Place(titleItems, new TextBlock(), nameof(RegLabelTop));
            RegLabelTop.MouseDown += DragArea_MouseDown;
            VersionLabel = Place(titleItems, new TextBlock(), nameof(VersionLabel));
            VersionLabel.MouseDown += DragArea_MouseDown;
            Place(titleItems, new Image()).MouseLeftButtonUp += Close_Click;

            var bottomBar = new Grid();
            DockPanel.SetDock(bottomBar, Dock.Bottom);
            root.Children.Add(bottomBar);
            var bottomDragArea = new Rectangle { Fill = Brushes.Transparent };
            bottomDragArea.MouseDown += DragArea_MouseDown;
            bottomBar.Children.Add(bottomDragArea);
            var bottomButtons = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right
            };
            bottomBar.Children.Add(bottomButtons);
            Place(bottomButtons, new Button()).Click += Apply_Click;
            Place(bottomButtons, new Button()).Click += Close_Click;

            UserOptions = new TabControl { Name = nameof(UserOptions) };
            root.Children.Add(UserOptions);

            SetupTab = new TabItem();
            BuildSetupTab(AddPage(SetupTab, nameof(SetupTab)));
            SysTab = new TabItem();
            BuildSystemTab(AddPage(SysTab, nameof(SysTab)));
            CmdTab = new TabItem();
            BuildCommsTab(AddPage(CmdTab, nameof(CmdTab)));
            StartupTab = new TabItem();
            BuildStartupTab(AddPage(StartupTab, nameof(StartupTab)));
            MfdTab = new TabItem();
            BuildMfdTab(AddPage(MfdTab, nameof(MfdTab)));
            CmdsTab = new TabItem();
            BuildCmdsTab(AddPage(CmdsTab, nameof(CmdsTab)));
            SkyGuardTab = new TabItem();
            BuildThreatMapTab(AddPage(SkyGuardTab, nameof(SkyGuardTab)));
            PluginsTab = new TabItem();
            BuildPluginsTab(AddPage(PluginsTab, nameof(PluginsTab)));
            UtilsTab = new TabItem();
            BuildUtilitiesTab(AddPage(UtilsTab, nameof(UtilsTab)));
            RegTab = new TabItem();
            BuildRegistrationTab(AddPage(RegTab, nameof(RegTab)));
            AboutTab = new TabItem();
            BuildAboutTab(AddPage(AboutTab, nameof(AboutTab)));

            Content = root;
        }

        /// <summary>
        /// Setup tab. The keystroke controls share one grid, and the theater group holds a spinner
        /// whose rotation is kept in SpinnerRotateThr.
        /// </summary>
        private void BuildSetupTab(StackPanel page)
        {
            // The setup page is a StackPanel, so these controls stack in call order without rows.
            KeyFileText = Place(page, new TextBlock(), nameof(KeyFileText));
            BmsVersion = Place(page, new ComboBox(), nameof(BmsVersion));
            BmsVersion.SelectionChanged += BmsVersion_SelectionChanged;
            BmsVersionHazard = Place(page, new Image(), nameof(BmsVersionHazard));
            BmsVersionRestartVA = Place(page, new TextBlock(), nameof(BmsVersionRestartVA));
            keyFileList = Place(page, new ComboBox(), nameof(keyFileList));
            keyFileList.SelectionChanged += keyFileList_SelectionChanged;
            missingBmsFull = Place(page, new TextBlock(), nameof(missingBmsFull));
            useAlternateLauncher = Place(page, new CheckBox(), nameof(useAlternateLauncher));
            OnToggle(useAlternateLauncher, useAlternateLauncher_Changed);
            Warning_label2 = Place(page, new TextBlock(), nameof(Warning_label2));

            // Each child added to this grid gets its own row, so the image, the border holding the
            // button and the warning stack vertically.
            KeystrokeControlsContainer = Place(page, new Grid(), nameof(KeystrokeControlsContainer));
            // Row 0 of KeystrokeControlsContainer.
            press_add_keystrokes = Place(KeystrokeControlsContainer, new Image(), nameof(press_add_keystrokes));
            // Row 1; the border, not the button, is the grid child.
            PressKeystrokesBorder = Place(KeystrokeControlsContainer, new Border(), nameof(PressKeystrokesBorder));
            CreateKeyFileButton = new Button { Name = nameof(CreateKeyFileButton) };
            CreateKeyFileButton.Click += CreateKeyFileButton_Click;
            // The button sits inside the border rather than being placed directly, so it is not
            // given a row of its own.
            PressKeystrokesBorder.Child = CreateKeyFileButton;
            // Row 2, below the border.
            Warning_label3 = Place(KeystrokeControlsContainer, new TextBlock(), nameof(Warning_label3));

            // Click rather than Checked is handled, so the handler runs on every click whatever
            // the resulting state.
            theaterCountriesButton = Place(page, new ToggleButton(), nameof(theaterCountriesButton));
            theaterCountriesButton.Click += theaterCountriesButton_Click;
            // Popup is a FrameworkElement, so Place can add it to the page StackPanel like any
            // control.
            theaterCountriesPopup = Place(page, new Popup(), nameof(theaterCountriesPopup));
            // The list fills the popup together with its select-all and select-none buttons.
            theaterCountriesItems = AddPopupList(theaterCountriesPopup, nameof(theaterCountriesItems),
                TheaterCountriesSelectAll_Click, TheaterCountriesSelectNone_Click);

            // The GroupBox is created first so its field is set before AddGroup places it.
            keyFilters_GB = new GroupBox();
            // AddGroup places keyFilters_GB on the page and returns the grid it set as the box's
            // content.
            keyFilters_GR = AddGroup(page, keyFilters_GB, nameof(keyFilters_GB), nameof(keyFilters_GR));
            // Rows 0 to 9 fill the ten fixed filter fields; FiltersText comes after them, in the
            // eleventh row.
            AddFilterRow(keyFilters_GR, 0, out FilterKeyCb_0, out FilterKey_0, out FilterMod_0);
            AddFilterRow(keyFilters_GR, 1, out FilterKeyCb_1, out FilterKey_1, out FilterMod_1);
            AddFilterRow(keyFilters_GR, 2, out FilterKeyCb_2, out FilterKey_2, out FilterMod_2);
            AddFilterRow(keyFilters_GR, 3, out FilterKeyCb_3, out FilterKey_3, out FilterMod_3);
            AddFilterRow(keyFilters_GR, 4, out FilterKeyCb_4, out FilterKey_4, out FilterMod_4);
            AddFilterRow(keyFilters_GR, 5, out FilterKeyCb_5, out FilterKey_5, out FilterMod_5);
            AddFilterRow(keyFilters_GR, 6, out FilterKeyCb_6, out FilterKey_6, out FilterMod_6);
            AddFilterRow(keyFilters_GR, 7, out FilterKeyCb_7, out FilterKey_7, out FilterMod_7);
            AddFilterRow(keyFilters_GR, 8, out FilterKeyCb_8, out FilterKey_8, out FilterMod_8);
            AddFilterRow(keyFilters_GR, 9, out FilterKeyCb_9, out FilterKey_9, out FilterMod_9);
            FiltersText = Place(keyFilters_GR, new TextBlock(), nameof(FiltersText));

            Theaters_GB = new GroupBox();
            // Theaters_GR receives seven children in rows 0 to 6, from earth down to
            // showTheaterBtn.
            Theaters_GR = AddGroup(page, Theaters_GB, nameof(Theaters_GB), nameof(Theaters_GR));
            earth = Place(Theaters_GR, new Image(), nameof(earth));
            autoGenMissingTheaters = Place(Theaters_GR, new CheckBox(), nameof(autoGenMissingTheaters));
            // theaterName and TheatersText take rows 2 and 3 of Theaters_GR.
            theaterName = Place(Theaters_GR, new TextBlock(), nameof(theaterName));
            TheatersText = Place(Theaters_GR, new TextBlock(), nameof(TheatersText));
            // Row 4 of Theaters_GR.
            SpinnerImageThr = Place(Theaters_GR, new Image(), nameof(SpinnerImageThr));
            // The transform is kept in its own field so the spinner angle can be changed without
            // casting RenderTransform.
            SpinnerRotateThr = new RotateTransform();
            SpinnerImageThr.RenderTransform = SpinnerRotateThr;
            // Row 5; only the border is placed, so the button and its image get no rows.
            addTheaterImageBorder = Place(Theaters_GR, new Border(), nameof(addTheaterImageBorder));
            addTheaterBtn = new Button { Name = nameof(addTheaterBtn) };
            addTheaterBtn.Click += addTheaterBtn_Click;
            // The add-theater image is the button's content, not a grid child.
            addTheaterImage = new Image { Name = nameof(addTheaterImage) };
            addTheaterBtn.Content = addTheaterImage;
            addTheaterImageBorder.Child = addTheaterBtn;
            // Row 6, the last child of the theater group.
            showTheaterBtn = Place(Theaters_GR, new Button(), nameof(showTheaterBtn));
            showTheaterBtn.Click += showTheaterBtn_Click;
        }

        /// <summary>
        /// System tab. Most check boxes have a text block after them that explains the option.
        /// </summary>
        private void BuildSystemTab(StackPanel page)
        {
            // Each check box that has an explanation is followed at once by its Txt block, so the
            // text appears under the box.
            UseFreeSpeech = Place(page, new CheckBox(), nameof(UseFreeSpeech));
            OnToggle(UseFreeSpeech, UseFreeSpeech_Change);
            UseFreeSpeechTxt = Place(page, new TextBlock(), nameof(UseFreeSpeechTxt));
            RestrictToCallSign = Place(page, new CheckBox(), nameof(RestrictToCallSign));
            OnToggle(RestrictToCallSign, RestrictToCallSign_Change);
            RestrictToCallSignTxt = Place(page, new TextBlock(), nameof(RestrictToCallSignTxt));
            FvUseCallSign = Place(page, new CheckBox(), nameof(FvUseCallSign));
            OnToggle(FvUseCallSign, FvUseCallSign_Change);
            FvUseCallSignTxt = Place(page, new TextBlock(), nameof(FvUseCallSignTxt));
            FvMustSayCallSign = Place(page, new CheckBox(), nameof(FvMustSayCallSign));
            OnToggle(FvMustSayCallSign, FvMustSayCallSign_Change);
            FvMustSayCallSignTxt = Place(page, new TextBlock(), nameof(FvMustSayCallSignTxt));
            FvAddAtcAgent = Place(page, new CheckBox(), nameof(FvAddAtcAgent));
            // FvAddAtcAgent is wired to the same handler as FvMustSayCallSign.
            OnToggle(FvAddAtcAgent, FvMustSayCallSign_Change);
            FvAddAtcAgentTxt = Place(page, new TextBlock(), nameof(FvAddAtcAgentTxt));
            // RecognizedPrefixExclusionCb and DoNotUseAirStrips get no handler here; they are only
            // placed with their text blocks.
            RecognizedPrefixExclusionCb = Place(page, new CheckBox(), nameof(RecognizedPrefixExclusionCb));
            RecognizedPrefixExclusionTxt = Place(page, new TextBlock(), nameof(RecognizedPrefixExclusionTxt));
            DoNotUseAirStrips = Place(page, new CheckBox(), nameof(DoNotUseAirStrips));
            DoNotUseAirStripsTxt = Place(page, new TextBlock(), nameof(DoNotUseAirStripsTxt));
            // ShowPhrasesIn3D goes through OnToggle, while repeatPhraseFilter, placed next, gets
            // no handler.
            ShowPhrasesIn3D = Place(page, new CheckBox(), nameof(ShowPhrasesIn3D));
            OnToggle(ShowPhrasesIn3D, ShowPhrasesIn3D_Changed);
            repeatPhraseFilter = Place(page, new CheckBox(), nameof(repeatPhraseFilter));
            BmsMaxRows = Place(page, new ComboBox(), nameof(BmsMaxRows));
            BmsMaxRows.SelectionChanged += BmsMaxRows_OnSelectionChanged;
            PhraseDuration = Place(page, new ComboBox(), nameof(PhraseDuration));
            PhraseDuration.SelectionChanged += PhraseDuration_OnSelectionChanged;
            makesure1 = Place(page, new TextBlock(), nameof(makesure1));
            makesure2 = Place(page, new TextBlock(), nameof(makesure2));
            // PhraseOnTop through AddNoiseToSpeech, and VoiceName after them, are placed without
            // handlers.
            PhraseOnTop = Place(page, new CheckBox(), nameof(PhraseOnTop));
            ReturnToFalcon = Place(page, new CheckBox(), nameof(ReturnToFalcon));
            briefingHtml = Place(page, new CheckBox(), nameof(briefingHtml));
            checkCfg = Place(page, new CheckBox(), nameof(checkCfg));
            AddNoiseToSpeech = Place(page, new CheckBox(), nameof(AddNoiseToSpeech));
            VoiceName = Place(page, new ComboBox(), nameof(VoiceName));
            PhrasesText = Place(page, new TextBlock(), nameof(PhrasesText));
            showAllphrasesBtn = Place(page, new Button(), nameof(showAllphrasesBtn));
            showAllphrasesBtn.Click += showAllphrasesBtn_Click;
            // VocalHazard and VocalRestartVa close the system page.
            VocalHazard = Place(page, new Image(), nameof(VocalHazard));
            VocalRestartVa = Place(page, new TextBlock(), nameof(VocalRestartVa));
        }

        /// <summary>
        /// Comms tab. Several options have their own handlers; the rest are read elsewhere.
        /// </summary>
        private void BuildCommsTab(StackPanel page)
        {
            RadioComChecker = Place(page, new CheckBox(), nameof(RadioComChecker));
            // Only unchecking is handled here.
            RadioComChecker.Unchecked += RadioComChecker_OnUnchecked;
            PrepForRefuelGetTanker = Place(page, new CheckBox(), nameof(PrepForRefuelGetTanker));
            // Checking PrepForRefuelGetTanker and checking unPrepForRefuel run the same handler.
            PrepForRefuelGetTanker.Checked += unPrepForRefuel_Checked;
            // unPrepForRefuel.Checked runs the same handler as PrepForRefuelGetTanker.Checked, and
            // neither box wires Unchecked, so unchecking either runs nothing from this layout.
            unPrepForRefuel = Place(page, new CheckBox(), nameof(unPrepForRefuel));
            unPrepForRefuel.Checked += unPrepForRefuel_Checked;
            // AutoAVTR through fenceOutLightsOn are placed without handlers.
            AutoAVTR = Place(page, new CheckBox(), nameof(AutoAVTR));
            AutoSaveInterval = Place(page, new ComboBox(), nameof(AutoSaveInterval));
            SelectedStpt = Place(page, new ComboBox(), nameof(SelectedStpt));
            maxJtacAgeMinutes = Place(page, new ComboBox(), nameof(maxJtacAgeMinutes));
            RadioDelay = Place(page, new ComboBox(), nameof(RadioDelay));
            IsAutoSave = Place(page, new CheckBox(), nameof(IsAutoSave));
            fenceInLaserCmbt = Place(page, new CheckBox(), nameof(fenceInLaserCmbt));
            FenceInLightsOff = Place(page, new CheckBox(), nameof(FenceInLightsOff));
            nearestOnlyBlue = Place(page, new CheckBox(), nameof(nearestOnlyBlue));
            UseRadioCallbacks = Place(page, new CheckBox(), nameof(UseRadioCallbacks));
            fenceOutLightsOn = Place(page, new CheckBox(), nameof(fenceOutLightsOn));
            FuelFlowThreshold = Place(page, new ComboBox(), nameof(FuelFlowThreshold));
            // EnableStatusReport, EnableGearDown, EnableSpeedBrake and EnableFuel each send both
            // check states to their own handler through OnToggle.
            EnableStatusReport = Place(page, new CheckBox(), nameof(EnableStatusReport));
            OnToggle(EnableStatusReport, EnableStatusReport_Changed);
            SpeedBrakeThreshold = Place(page, new ComboBox(), nameof(SpeedBrakeThreshold));
            GearDownThreshold = Place(page, new ComboBox(), nameof(GearDownThreshold));
            EnableAVTR = Place(page, new CheckBox(), nameof(EnableAVTR));
            SpeedLimitDelta = Place(page, new ComboBox(), nameof(SpeedLimitDelta));
            EnableGearDown = Place(page, new CheckBox(), nameof(EnableGearDown));
            OnToggle(EnableGearDown, EnableGearDown_Changed);
            EnableSpeedBrake = Place(page, new CheckBox(), nameof(EnableSpeedBrake));
            OnToggle(EnableSpeedBrake, EnableSpeedBrake_Changed);
            EnableFuel = Place(page, new CheckBox(), nameof(EnableFuel));
            OnToggle(EnableFuel, EnableFuel_Changed);
            StatusReportInterval = Place(page, new ComboBox(), nameof(StatusReportInterval));
            // CheckGearUp, EnableEjecSeat, EnableLaseCode and EnableJoystickLoaded get no handler
            // here.
            CheckGearUp = Place(page, new CheckBox(), nameof(CheckGearUp));
            EnableEjecSeat = Place(page, new CheckBox(), nameof(EnableEjecSeat));
            EnableLaseCode = Place(page, new CheckBox(), nameof(EnableLaseCode));
            EnableJoystickLoaded = Place(page, new CheckBox(), nameof(EnableJoystickLoaded));

            // Both day and night mode boxes share a Checked and an Unchecked handler, so that
            // handler must tell which box raised the event.
            UseTimeForDayNight = Place(page, new CheckBox(), nameof(UseTimeForDayNight));
            UseTimeForDayNight.Checked += DayNightMode_Checked;
            UseTimeForDayNight.Unchecked += DayNightMode_Unchecked;
            UseSunForDayNight = Place(page, new CheckBox(), nameof(UseSunForDayNight));
            UseSunForDayNight.Checked += DayNightMode_Checked;
            UseSunForDayNight.Unchecked += DayNightMode_Unchecked;

            // Time-based night range knobs sit in their own panel.
            TimeDayNightPanel = Place(page, new Grid(), nameof(TimeDayNightPanel));
            // Row 0 of TimeDayNightPanel; nightEnd takes row 1.
            nightStart = Place(TimeDayNightPanel, new RotaryKnob(), nameof(nightStart));
            nightEnd = Place(TimeDayNightPanel, new RotaryKnob(), nameof(nightEnd));

            // Sun elevation sliders sit in their own panel; both sliders run one ValueChanged
            // handler.
            SunDayNightPanel = Place(page, new Grid(), nameof(SunDayNightPanel));
            // Row 0 of SunDayNightPanel and SunriseSlider row 1, then the four labels in rows 2 to
            // 5.
            SunsetSlider = Place(SunDayNightPanel, new Slider(), nameof(SunsetSlider));
            SunsetSlider.ValueChanged += SunElevationSlider_ValueChanged;
            SunriseSlider = Place(SunDayNightPanel, new Slider(), nameof(SunriseSlider));
            SunriseSlider.ValueChanged += SunElevationSlider_ValueChanged;
            SunsetAngle = Place(SunDayNightPanel, new TextBlock(), nameof(SunsetAngle));
            SunriseAngle = Place(SunDayNightPanel, new TextBlock(), nameof(SunriseAngle));
            SunsetHorizon = Place(SunDayNightPanel, new TextBlock(), nameof(SunsetHorizon));
            SunriseHorizon = Place(SunDayNightPanel, new TextBlock(), nameof(SunriseHorizon));

            // RepeatPosition, SelectPosition and FilterUserCommands get no handler;
            // DisableCommandText ends the page.
            RepeatPosition = Place(page, new CheckBox(), nameof(RepeatPosition));
            SelectPosition = Place(page, new CheckBox(), nameof(SelectPosition));
            FilterUserCommands = Place(page, new CheckBox(), nameof(FilterUserCommands));
            DisableCommandText = Place(page, new TextBlock(), nameof(DisableCommandText));
        }

        /// <summary>
        /// Start-up tab: volume knobs, day and night illumination knobs in pairs, and other
        /// start-up switches, each in its own group.
        /// </summary>
        private void BuildStartupTab(StackPanel page)
        {
            Volume_GB = new GroupBox();
            // Rows 0 to 5 of Volume_GR hold the six volume knobs, Com1Volume first.
            Volume_GR = AddGroup(page, Volume_GB, nameof(Volume_GB), nameof(Volume_GR));
            // StepCount 9 for each volume knob, against 11 for the illumination knobs and IdleRpm.
            Com1Volume = Place(Volume_GR, new RotaryKnob { StepCount = 9 }, nameof(Com1Volume));
            Com2Volume = Place(Volume_GR, new RotaryKnob { StepCount = 9 }, nameof(Com2Volume));
            IlsVolume = Place(Volume_GR, new RotaryKnob { StepCount = 9 }, nameof(IlsVolume));
            mslVolume = Place(Volume_GR, new RotaryKnob { StepCount = 9 }, nameof(mslVolume));
            threatVolume = Place(Volume_GR, new RotaryKnob { StepCount = 9 }, nameof(threatVolume));
            intercomVolume = Place(Volume_GR, new RotaryKnob { StepCount = 9 }, nameof(intercomVolume));

            Illumination_GB = new GroupBox();
            Illumination_GR = AddGroup(page, Illumination_GB, nameof(Illumination_GB), nameof(Illumination_GR));
            // These two unnamed labels switch to another tab when clicked.
            Place(Illumination_GR, new TextBlock()).MouseLeftButtonUp += SelectCmdTab;
            Place(Illumination_GR, new TextBlock()).MouseLeftButtonUp += SelectCmdTab;
            // Row 2, after the two unnamed labels in rows 0 and 1; each Day knob is followed by
            // its Night knob, ending with FlirNight in row 19.
            PrimaryDataDay = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(PrimaryDataDay));
            PrimaryDataNight = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(PrimaryDataNight));
            PrimaryConsoleDay = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(PrimaryConsoleDay));
            PrimaryConsoleNight = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(PrimaryConsoleNight));
            FloodInstrumentDay = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(FloodInstrumentDay));
            FloodInstrumentNight = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(FloodInstrumentNight));
            PrimaryInstDay = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(PrimaryInstDay));
            PrimaryInstNight = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(PrimaryInstNight));
            InteriorDay = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(InteriorDay));
            InteriorNight = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(InteriorNight));
            HmcsDay = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(HmcsDay));
            HmcsNight = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(HmcsNight));
            RetWheelDay = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(RetWheelDay));
            RetWheelNight = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(RetWheelNight));
            HudDay = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(HudDay));
            HudNight = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(HudNight));
            FlirDay = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(FlirDay));
            FlirNight = Place(Illumination_GR, new RotaryKnob { StepCount = 11 }, nameof(FlirNight));

            Other_GB = new GroupBox();
            // Other_GR gets twenty-four rows: twenty-two switches, then IdleRpm in row 22 and
            // ecmMode in row 23.
            Other_GR = AddGroup(page, Other_GB, nameof(Other_GB), nameof(Other_GR));
            // The switch order here is the row order in the group.
            CheckIfEngineIsOn = Place(Other_GR, new ToggleSwitch(), nameof(CheckIfEngineIsOn));
            isSetEcm = Place(Other_GR, new ToggleSwitch(), nameof(isSetEcm));
            IsCloseCanopy = Place(Other_GR, new ToggleSwitch(), nameof(IsCloseCanopy));
            toggleSpotlight = Place(Other_GR, new ToggleSwitch(), nameof(toggleSpotlight));
            // Of the twenty-two switches, only this one has a CheckedChanged handler here.
            toggleSpotlight.CheckedChanged += ToggleSpotlight_OnCheckedChanged;
            toggleSpotlightOff = Place(Other_GR, new ToggleSwitch(), nameof(toggleSpotlightOff));
            ExtLights = Place(Other_GR, new ToggleSwitch(), nameof(ExtLights));
            ExtLightsFlash = Place(Other_GR, new ToggleSwitch(), nameof(ExtLightsFlash));
            TestClr = Place(Other_GR, new ToggleSwitch(), nameof(TestClr));
            DedOffHud = Place(Other_GR, new ToggleSwitch(), nameof(DedOffHud));
            FlcsReset = Place(Other_GR, new ToggleSwitch(), nameof(FlcsReset));
            FlcsBit = Place(Other_GR, new ToggleSwitch(), nameof(FlcsBit));
            setNavMode = Place(Other_GR, new ToggleSwitch(), nameof(setNavMode));
            IsRwrTest = Place(Other_GR, new ToggleSwitch(), nameof(IsRwrTest));
            DteLoad = Place(Other_GR, new ToggleSwitch(), nameof(DteLoad));
            LoadDefaultMfds = Place(Other_GR, new ToggleSwitch(), nameof(LoadDefaultMfds));
            LoadDefaultCMDS = Place(Other_GR, new ToggleSwitch(), nameof(LoadDefaultCMDS));
            hmcsAlign = Place(Other_GR, new ToggleSwitch(), nameof(hmcsAlign));
            flirStby = Place(Other_GR, new ToggleSwitch(), nameof(flirStby));
            IsRdrAlt = Place(Other_GR, new ToggleSwitch(), nameof(IsRdrAlt));
            TaxiLights = Place(Other_GR, new ToggleSwitch(), nameof(TaxiLights));
            HudDayNight = Place(Other_GR, new ToggleSwitch(), nameof(HudDayNight));
            extFuelTrans = Place(Other_GR, new ToggleSwitch(), nameof(extFuelTrans));
            // extFuelTrans reacts to MouseLeftButtonUp rather than CheckedChanged, so its handler
            // runs on a left-button release over the switch.
            extFuelTrans.MouseLeftButtonUp += extFuelTrans_MouseLeftButtonUp;
            // IdleRpm uses the same StepCount 11 as the illumination knobs but sits in the Other
            // group.
            IdleRpm = Place(Other_GR, new RotaryKnob { StepCount = 11 }, nameof(IdleRpm));
            ecmMode = Place(Other_GR, new Switch3Pos(), nameof(ecmMode));
        }

        /// <summary>
        /// MFD tab: each toggle is placed directly above the MFD control it pairs with.
        /// </summary>
        private void BuildMfdTab(StackPanel page)
        {
            MfdText = Place(page, new TextBlock(), nameof(MfdText));
            navMfd = Place(page, new ToggleSwitch(), nameof(navMfd));
            navMfd.CheckedChanged += mfdSel_CheckedChanged;
            // The Title is set in the object initializer, before Place adds the control to the
            // page.
            mfd_nav = Place(page, new MfdControl { Title = "NAV" }, nameof(mfd_nav));
            aaMfd = Place(page, new ToggleSwitch(), nameof(aaMfd));
            aaMfd.CheckedChanged += mfdSel_CheckedChanged;
            mfd_aa = Place(page, new MfdControl { Title = "AA" }, nameof(mfd_aa));
            agMfd = Place(page, new ToggleSwitch(), nameof(agMfd));
            agMfd.CheckedChanged += mfdSel_CheckedChanged;
            mfd_ag = Place(page, new MfdControl { Title = "AG" }, nameof(mfd_ag));
            dgftMfd = Place(page, new ToggleSwitch(), nameof(dgftMfd));
            dgftMfd.CheckedChanged += mfdSel_CheckedChanged;
            mfd_dgft = Place(page, new MfdControl { Title = "DGFT" }, nameof(mfd_dgft));
            mslMfd = Place(page, new ToggleSwitch(), nameof(mslMfd));
            mslMfd.CheckedChanged += mfdSel_CheckedChanged;
            // mfd_msl is the last control on the MFD page.
            mfd_msl = Place(page, new MfdControl { Title = "MSL" }, nameof(mfd_msl));
        }

        /// <summary>
        /// CMDS tab: a chaff and a flare control for each of the six programs, then six program
        /// switches.
        /// </summary>
        private void BuildCmdsTab(StackPanel page)
        {
            CmdsText = Place(page, new TextBlock(), nameof(CmdsText));
            // Chaff and flare controls alternate in program order, chaff_1, flare_1, chaff_2 and
            // so on, ahead of all six program switches.
            chaff_1 = Place(page, new CMDS(), nameof(chaff_1));
            flare_1 = Place(page, new CMDS(), nameof(flare_1));
            chaff_2 = Place(page, new CMDS(), nameof(chaff_2));
            flare_2 = Place(page, new CMDS(), nameof(flare_2));
            chaff_3 = Place(page, new CMDS(), nameof(chaff_3));
            flare_3 = Place(page, new CMDS(), nameof(flare_3));
            chaff_4 = Place(page, new CMDS(), nameof(chaff_4));
            flare_4 = Place(page, new CMDS(), nameof(flare_4));
            chaff_5 = Place(page, new CMDS(), nameof(chaff_5));
            flare_5 = Place(page, new CMDS(), nameof(flare_5));
            chaff_6 = Place(page, new CMDS(), nameof(chaff_6));
            flare_6 = Place(page, new CMDS(), nameof(flare_6));
            // Every program switch runs cmdsProg_CheckedChanged, so the handler tells the programs
            // apart by sender.
            cmdsProg1 = Place(page, new ToggleSwitch(), nameof(cmdsProg1));
            cmdsProg1.CheckedChanged += cmdsProg_CheckedChanged;
            cmdsProg2 = Place(page, new ToggleSwitch(), nameof(cmdsProg2));
            cmdsProg2.CheckedChanged += cmdsProg_CheckedChanged;
            cmdsProg3 = Place(page, new ToggleSwitch(), nameof(cmdsProg3));
            cmdsProg3.CheckedChanged += cmdsProg_CheckedChanged;
            cmdsProg4 = Place(page, new ToggleSwitch(), nameof(cmdsProg4));
            cmdsProg4.CheckedChanged += cmdsProg_CheckedChanged;
            cmdsProg5 = Place(page, new ToggleSwitch(), nameof(cmdsProg5));
            cmdsProg5.CheckedChanged += cmdsProg_CheckedChanged;
            cmdsProg6 = Place(page, new ToggleSwitch(), nameof(cmdsProg6));
            cmdsProg6.CheckedChanged += cmdsProg_CheckedChanged;
        }

        /// <summary>
        /// Threat map tab. The side options live in a group whose content is a stack panel.
        /// </summary>
        private void BuildThreatMapTab(StackPanel page)
        {
            SkyGuardText = Place(page, new TextBlock(), nameof(SkyGuardText));

            // TheaterSide is placed on the page before its StackPanel content is set; the side
            // controls then go into that panel, not onto the page.
            TheaterSide = Place(page, new GroupBox(), nameof(TheaterSide));
            var sides = new StackPanel();
            TheaterSide.Content = sides;
            // useRedBlueCountryNames and UseThreatColors each send both check states to their own
            // handler.
            useRedBlueCountryNames = Place(sides, new CheckBox(), nameof(useRedBlueCountryNames));
            OnToggle(useRedBlueCountryNames, useRedBlueCountryNames_Changed);
            UseThreatColors = Place(sides, new CheckBox(), nameof(UseThreatColors));
            OnToggle(UseThreatColors, UseThreatColors_Changed);
            // The four country combos share one selection handler.
            redCountry1 = Place(sides, new ComboBox(), nameof(redCountry1));
            redCountry1.SelectionChanged += country_SelectionChanged;
            redCountry2 = Place(sides, new ComboBox(), nameof(redCountry2));
            redCountry2.SelectionChanged += country_SelectionChanged;
            redCountry3 = Place(sides, new ComboBox(), nameof(redCountry3));
            redCountry3.SelectionChanged += country_SelectionChanged;
            redCountry4 = Place(sides, new ComboBox(), nameof(redCountry4));
            redCountry4.SelectionChanged += country_SelectionChanged;
            // The eight colour boxes get no handler in this layout; they follow the four country
            // combos inside TheaterSide.
            SelectGray = Place(sides, new CheckBox(), nameof(SelectGray));
            SelectRed = Place(sides, new CheckBox(), nameof(SelectRed));
            SelectOrange = Place(sides, new CheckBox(), nameof(SelectOrange));
            SelectBrown = Place(sides, new CheckBox(), nameof(SelectBrown));
            SelectYellow = Place(sides, new CheckBox(), nameof(SelectYellow));
            SelectGreen = Place(sides, new CheckBox(), nameof(SelectGreen));
            SelectBlue = Place(sides, new CheckBox(), nameof(SelectBlue));
            SelectWhite = Place(sides, new CheckBox(), nameof(SelectWhite));

            // From here controls go back onto the page itself, below the TheaterSide group.
            threatsAirCount = Place(page, new ComboBox(), nameof(threatsAirCount));
            threatsAirRange = Place(page, new ComboBox(), nameof(threatsAirRange));
            threatsGroundCount = Place(page, new ComboBox(), nameof(threatsGroundCount));
            // Placed directly above globalGroundRange; it runs useGlobalGroundRange_Changed for
            // both states.
            useGlobalGroundRange = Place(page, new CheckBox(), nameof(useGlobalGroundRange));
            OnToggle(useGlobalGroundRange, useGlobalGroundRange_Changed);
            globalGroundRange = Place(page, new ComboBox(), nameof(globalGroundRange));
            threatsGroundWp = Place(page, new ComboBox(), nameof(threatsGroundWp));
            SearchRadius = Place(page, new ComboBox(), nameof(SearchRadius));
            RestoreMark = Place(page, new CheckBox(), nameof(RestoreMark));
            selectGroundWP = Place(page, new CheckBox(), nameof(selectGroundWP));
            // Only Click is handled on this toggle, as with theaterCountriesButton.
            groundThreatTypesButton = Place(page, new ToggleButton(), nameof(groundThreatTypesButton));
            groundThreatTypesButton.Click += groundThreatTypesButton_Click;
            groundThreatTypesPopup = Place(page, new Popup(), nameof(groundThreatTypesPopup));
            // The ground threat type list sits in its own popup with select-all and select-none
            // buttons.
            groundThreatTypesItems = AddPopupList(groundThreatTypesPopup, nameof(groundThreatTypesItems),
                GroundThreatsSelectAll_Click, GroundThreatsSelectNone_Click);
            threatsNavalCount = Place(page, new ComboBox(), nameof(threatsNavalCount));
            threatsNavalRange = Place(page, new ComboBox(), nameof(threatsNavalRange));
            // enableAirWatch runs enableAirWatch_Changed for both states; showOnlyAir,
            // showDynamicMapWithAirWatch and the three combos after them get no handler.
            enableAirWatch = Place(page, new CheckBox(), nameof(enableAirWatch));
            OnToggle(enableAirWatch, enableAirWatch_Changed);
            showOnlyAir = Place(page, new CheckBox(), nameof(showOnlyAir));
            showDynamicMapWithAirWatch = Place(page, new CheckBox(), nameof(showDynamicMapWithAirWatch));
            airwatchInterval = Place(page, new ComboBox(), nameof(airwatchInterval));
            maxMapAirThreats = Place(page, new ComboBox(), nameof(maxMapAirThreats));
            maxMapGroundThreats = Place(page, new ComboBox(), nameof(maxMapGroundThreats));

            TheaterMapImg = Place(page, new Image(), nameof(TheaterMapImg));
            // Clicking the map image and clicking OpenTheaterMapCfg both open the theater map
            // config file.
            TheaterMapImg.MouseUp += OpenTheaterMapConfigFile;
            highResMap = Place(page, new CheckBox(), nameof(highResMap));
            northUp = Place(page, new CheckBox(), nameof(northUp));
            airShowBlue = Place(page, new CheckBox(), nameof(airShowBlue));
            useNativeBmsIcons = Place(page, new CheckBox(), nameof(useNativeBmsIcons));
            DrawThreatCircle = Place(page, new CheckBox(), nameof(DrawThreatCircle));
            FillThreatCircle = Place(page, new CheckBox(), nameof(FillThreatCircle));
            DrawMapWp = Place(page, new CheckBox(), nameof(DrawMapWp));
            DrawMapBullseye = Place(page, new CheckBox(), nameof(DrawMapBullseye));
            // UseInternalTheaterMap and EnableInMp go through OnToggle, so their handlers, though
            // named for Checked, also run on uncheck.
            UseInternalTheaterMap = Place(page, new CheckBox(), nameof(UseInternalTheaterMap));
            OnToggle(UseInternalTheaterMap, UseInternalTheaterMap_Checked);
            OpenTheaterMapCfg = Place(page, new Button(), nameof(OpenTheaterMapCfg));
            OpenTheaterMapCfg.Click += OpenTheaterMapConfigFile;
            EnableInMp = Place(page, new CheckBox(), nameof(EnableInMp));
            OnToggle(EnableInMp, EnableInMp_Checked);
            // CropTheaterMap, ShowAllFlightsInTheaterMap, MapOpacity and InternalMapType end the
            // page without handlers.
            CropTheaterMap = Place(page, new CheckBox(), nameof(CropTheaterMap));
            ShowAllFlightsInTheaterMap = Place(page, new CheckBox(), nameof(ShowAllFlightsInTheaterMap));
            MapOpacity = Place(page, new ComboBox(), nameof(MapOpacity));
            InternalMapType = Place(page, new ComboBox(), nameof(InternalMapType));
        }

        /// <summary>
        /// Plugins tab: companion tool options, then music player, manual search and boards path.
        /// </summary>
        private void BuildPluginsTab(StackPanel page)
        {
            OkText = Place(page, new TextBlock(), nameof(OkText));
            // OK_Path is placed just above OK_Browse, whose Click runs OK_Browse_Click.
            OK_Path = Place(page, new TextBox(), nameof(OK_Path));
            OK_Browse = Place(page, new Button(), nameof(OK_Browse));
            OK_Browse.Click += OK_Browse_Click;
            OK_UseIn3D = Place(page, new CheckBox(), nameof(OK_UseIn3D));
            OnToggle(OK_UseIn3D, OK_UseIn3D_Changed);
            OK_PhraseSettingsButton = Place(page, new Button(), nameof(OK_PhraseSettingsButton));
            OK_PhraseSettingsButton.Click += SettingsButton_Click_;
            OK_UseNightProfile = Place(page, new CheckBox(), nameof(OK_UseNightProfile));
            OK_AutoHide = Place(page, new CheckBox(), nameof(OK_AutoHide));
            OK_AutoShowDataCard = Place(page, new CheckBox(), nameof(OK_AutoShowDataCard));
            OK_useNightBrightness = Place(page, new CheckBox(), nameof(OK_useNightBrightness));
            OK_ChangeProfile = Place(page, new CheckBox(), nameof(OK_ChangeProfile));
            // OK_ChangeProfile runs OK_ChangeProfile_Changed for both states; the profile combos
            // and OK_nightBrightness around it get no handlers.
            OnToggle(OK_ChangeProfile, OK_ChangeProfile_Changed);
            OK_ProfileNameDay = Place(page, new ComboBox(), nameof(OK_ProfileNameDay));
            OK_UseSingleTab = Place(page, new CheckBox(), nameof(OK_UseSingleTab));
            OK_ProfileNameNight = Place(page, new ComboBox(), nameof(OK_ProfileNameNight));
            OK_nightBrightness = Place(page, new ComboBox(), nameof(OK_nightBrightness));
            OK_copyAllCharts = Place(page, new CheckBox(), nameof(OK_copyAllCharts));

            VlcText = Place(page, new TextBlock(), nameof(VlcText));
            // The download button is the border's child and gets no row or place of its own.
            installVlsImageBorder = Place(page, new Border(), nameof(installVlsImageBorder));
            downloadVlsBtn = new Button { Name = nameof(downloadVlsBtn) };
            downloadVlsBtn.Click += downloadVlsBtn_Click;
            installVlsImageBorder.Child = downloadVlsBtn;
            // Placed after the border, so the arrow sits below the download button.
            installVlcArrow = Place(page, new Image(), nameof(installVlcArrow));
            UseMusicFolder = Place(page, new CheckBox(), nameof(UseMusicFolder));
            // UseMusicFolder and UseMusicPlaylist each run their own handler for both states.
            OnToggle(UseMusicFolder, UseMusicFolder_Changed);
            MusicFolder = Place(page, new TextBox(), nameof(MusicFolder));
            UseMusicPlaylist = Place(page, new CheckBox(), nameof(UseMusicPlaylist));
            OnToggle(UseMusicPlaylist, UseMusicPlaylist_Changed);
            BrowseForPlayer = Place(page, new Button(), nameof(BrowseForPlayer));
            BrowseForPlayer.Click += BrowseForPlayer_Click;
            // MusicFolderPreset runs MusicFolderPreset_SelectionChanged, while
            // MusicPlaylistFilePreset further down runs MusicPreset_SelectionChanged.
            MusicFolderPreset = Place(page, new ComboBox(), nameof(MusicFolderPreset));
            MusicFolderPreset.SelectionChanged += MusicFolderPreset_SelectionChanged;
            MusicPlaylistFile = Place(page, new TextBox(), nameof(MusicPlaylistFile));
            BrowseForPlaylist = Place(page, new Button(), nameof(BrowseForPlaylist));
            BrowseForPlaylist.Click += BrowseForPlaylist_Click;
            MusicPlaylistFilePreset = Place(page, new ComboBox(), nameof(MusicPlaylistFilePreset));
            MusicPlaylistFilePreset.SelectionChanged += MusicPreset_SelectionChanged;
            MusicVolume = Place(page, new ComboBox(), nameof(MusicVolume));
            VlcVolumeInc = Place(page, new ComboBox(), nameof(VlcVolumeInc));
            // savePreset comes after the two volume combos; its Click runs SavePreset_Click.
            savePreset = Place(page, new Button(), nameof(savePreset));
            savePreset.Click += SavePreset_Click;
            VlcShuffle = Place(page, new CheckBox(), nameof(VlcShuffle));
            VlcDelete = Place(page, new CheckBox(), nameof(VlcDelete));
            // VlcDelete_Checked runs on uncheck as well, because OnToggle wires both events.
            OnToggle(VlcDelete, VlcDelete_Checked);

            FinderText = Place(page, new TextBlock(), nameof(FinderText));
            // The index button lives inside its border; the spinner rotation is kept in
            // SpinnerRotate.
            BuildIndexBorder = Place(page, new Border(), nameof(BuildIndexBorder));
            BuildIndexBtn = new Button { Name = nameof(BuildIndexBtn) };
            BuildIndexBtn.Click += BuildIndexBtn_OnClick;
            BuildIndexBorder.Child = BuildIndexBtn;
            // Placed after BuildIndexBorder, so the spinner sits below the index button.
            SpinnerImage = Place(page, new Image(), nameof(SpinnerImage));
            SpinnerRotate = new RotateTransform();
            SpinnerImage.RenderTransform = SpinnerRotate;
            showManualSearchForm = Place(page, new Button(), nameof(showManualSearchForm));
            showManualSearchForm.Click += ShowManualSearchForm_OnClick;
            BuildIndexImg = Place(page, new Image(), nameof(BuildIndexImg));
            BmsManualFolder = Place(page, new TextBox(), nameof(BmsManualFolder));
            BrowseForManualFolder = Place(page, new Button(), nameof(BrowseForManualFolder));
            BrowseForManualFolder.Click += BrowseForManualFolder_Click;
            // BmsManualMaxLines, wholeWordCb and proxAllCb get no handlers here.
            BmsManualMaxLines = Place(page, new ComboBox(), nameof(BmsManualMaxLines));
            wholeWordCb = Place(page, new CheckBox(), nameof(wholeWordCb));
            proxAllCb = Place(page, new CheckBox(), nameof(proxAllCb));
            UseSearchWildCard = Place(page, new CheckBox(), nameof(UseSearchWildCard));
            OnToggle(UseSearchWildCard, UseSearchWildCard_Checked);
            bmsSearchHazard = Place(page, new Image(), nameof(bmsSearchHazard));
            bmsSearchRestartVA = Place(page, new TextBlock(), nameof(bmsSearchRestartVA));

            EzText = Place(page, new TextBlock(), nameof(EzText));
            // EzBoardsPath and EzBoardBrowse close the plugins page.
            EzBoardsPath = Place(page, new TextBox(), nameof(EzBoardsPath));
            EzBoardBrowse = Place(page, new Button(), nameof(EzBoardBrowse));
            EzBoardBrowse.Click += EZBoardsBrowse_Click;
        }

        /// <summary>
        /// Utilities tab: debug options and log buttons, then backup options.
        /// </summary>
        private void BuildUtilitiesTab(StackPanel page)
        {
            debug_GB = new GroupBox();
            // debug_GR receives ten rows, from SetDebugMode in row 0 to BrowseForEditor in row 9.
            debug_GR = AddGroup(page, debug_GB, nameof(debug_GB), nameof(debug_GR));
            SetDebugMode = Place(debug_GR, new CheckBox(), nameof(SetDebugMode));
            OnToggle(SetDebugMode, SetDebugMode_Changed);
            draronoDummyMode = Place(debug_GR, new CheckBox(), nameof(draronoDummyMode));
            OnToggle(draronoDummyMode, draronoDummyMode_Changed);
            // OpenLog, ClearLogFile, OpenErrLog and ClearErrLogFile take rows 3 to 6, after
            // OpenSharedMem in row 2; each button runs its own handler.
            OpenSharedMem = Place(debug_GR, new Button(), nameof(OpenSharedMem));
            OpenSharedMem.Click += OpenSharedMem_Click;
            OpenLog = Place(debug_GR, new Button(), nameof(OpenLog));
            OpenLog.Click += openLog_Click;
            ClearLogFile = Place(debug_GR, new Button(), nameof(ClearLogFile));
            ClearLogFile.Click += ClearLogFile_Click;
            OpenErrLog = Place(debug_GR, new Button(), nameof(OpenErrLog));
            OpenErrLog.Click += openErrLog_Click;
            ClearErrLogFile = Place(debug_GR, new Button(), nameof(ClearErrLogFile));
            ClearErrLogFile.Click += ClearErrLogFile_Click;
            EnableResizableMessageBox = Place(debug_GR, new CheckBox(), nameof(EnableResizableMessageBox));
            OnToggle(EnableResizableMessageBox, EnableResizableMessageBox_Changed);
            // Row 8, just above BrowseForEditor.
            SelectedEditor = Place(debug_GR, new TextBox(), nameof(SelectedEditor));
            BrowseForEditor = Place(debug_GR, new Button(), nameof(BrowseForEditor));
            BrowseForEditor.Click += BrowseForEditor_Click;

            Backup_GB = new GroupBox();
            // Backup_GR: callSignLbl and BackupText in rows 0 and 1, three check boxes in rows 2
            // to 4, then BackupBtn and RestoreBtn in rows 5 and 6.
            Backup_GR = AddGroup(page, Backup_GB, nameof(Backup_GB), nameof(Backup_GR));
            callSignLbl = Place(Backup_GR, new TextBlock(), nameof(callSignLbl));
            BackupText = Place(Backup_GR, new TextBlock(), nameof(BackupText));
            // The three backup check boxes get no handler in this layout.
            isBackupReadOnly = Place(Backup_GR, new CheckBox(), nameof(isBackupReadOnly));
            backupXml = Place(Backup_GR, new CheckBox(), nameof(backupXml));
            BackupFvLibrary = Place(Backup_GR, new CheckBox(), nameof(BackupFvLibrary));
            BackupBtn = Place(Backup_GR, new Button(), nameof(BackupBtn));
            BackupBtn.Click += backupBtn_Click;
            RestoreBtn = Place(Backup_GR, new Button(), nameof(RestoreBtn));
            RestoreBtn.Click += restoreBtn_Click;
        }

        /// <summary>
        /// Registration tab: donation text with a button and two links, then the ID and code group.
        /// </summary>
        private void BuildRegistrationTab(StackPanel page)
        {
            DonationText1 = Place(page, new TextBlock(), nameof(DonationText1));
            // Unnamed donation button; it shares DonationButton_Click with the one inside
            // DonationsBorder on the about tab.
            Place(page, new Button()).Click += DonationButton_Click;
            DonationLinkText1 = Place(page, new TextBlock(), nameof(DonationLinkText1));
            // Two links are appended to the same text block.
            AddLink(DonationLinkText1);
            AddLink(DonationLinkText1);

            Registration_GB = new GroupBox();
            // Registration_GR gets six rows, from productID in row 0 to confirmationLabel in row
            // 5.
            Registration_GR = AddGroup(page, Registration_GB, nameof(Registration_GB), nameof(Registration_GR));
            productID = Place(Registration_GR, new TextBox(), nameof(productID));
            // copyId and pasteId each take the row right after the text box they go with.
            copyId = Place(Registration_GR, new Button(), nameof(copyId));
            copyId.Click += CopyId_OnClick;
            registrationCode = Place(Registration_GR, new TextBox(), nameof(registrationCode));
            // This handler runs whenever the code box gets keyboard focus.
            registrationCode.GotKeyboardFocus += registrationCode_GotKeyboardFocus;
            pasteId = Place(Registration_GR, new Button(), nameof(pasteId));
            pasteId.Click += PasteId_OnClick;
            // registerButton in row 4 and confirmationLabel in row 5 close the group.
            registerButton = Place(Registration_GR, new Button(), nameof(registerButton));
            registerButton.Click += registerButton_Click;
            confirmationLabel = Place(Registration_GR, new TextBlock(), nameof(confirmationLabel));
        }

        /// <summary>
        /// About tab: update controls, three links, a documentation button, donations and video
        /// buttons.
        /// </summary>
        private void BuildAboutTab(StackPanel page)
        {
            checkForUpdateBtn = Place(page, new Button(), nameof(checkForUpdateBtn));
            checkForUpdateBtn.Click += checkForUpdateBtn_Click;
            checkForUpdates = Place(page, new CheckBox(), nameof(checkForUpdates));
            // AddLink runs three times, so DonationLinkText2 ends with three empty Hyperlinks in
            // call order.
            DonationLinkText2 = Place(page, new TextBlock(), nameof(DonationLinkText2));
            AddLink(DonationLinkText2);
            AddLink(DonationLinkText2);
            AddLink(DonationLinkText2);
            OpenDocBtn = Place(page, new Button(), nameof(OpenDocBtn));
            OpenDocBtn.Click += OpenDocBtn_Click;

            // DonationsBorder holds a StackPanel, so its text and button stack inside the border
            // without grid rows.
            DonationsBorder = Place(page, new Border(), nameof(DonationsBorder));
            var donations = new StackPanel();
            DonationsBorder.Child = donations;
            DonationText2 = Place(donations, new TextBlock(), nameof(DonationText2));
            Place(donations, new Button()).Click += DonationButton_Click;

            // YouTubeText gets one Hyperlink; the twelve buttons follow it on the page.
            YouTubeText = Place(page, new TextBlock(), nameof(YouTubeText));
            AddLink(YouTubeText);
            // Twelve unnamed buttons all run one click handler, so the handler must tell which
            // button raised the event.
            for (int i = 0; i < 12; i++)
                Place(page, new Button()).Click += YouTubeButton_Click;
        }

        #endregion


        #region Layout helpers

        /// <summary>
        /// Adds the element to the parent and returns it typed, so a caller can declare, name and
        /// attach in one line. A name is set only when given; unnamed elements such as the close
        /// image, Apply button and link buttons get no Name.
        /// </summary>
        private static T Place<T>(Panel parent, T element, string name = null) where T : FrameworkElement
        {
            if (name != null)
                element.Name = name;

            // In a Grid every placed element gets a new Auto row, so children stack top to bottom
            // in call order instead of all landing in row 0. Without this the group contents would
            // overlap in one cell.
            if (parent is Grid grid)
            {
                // One row per element: a group with 22 switches ends up with 22 rows. Rows are
                // never removed, so calling Place twice for one element leaves an empty Auto row.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // The new row is the last one, so its index is Count - 1; the first element in an
                // empty grid goes to row 0.
                Grid.SetRow(element, grid.RowDefinitions.Count - 1);
            }

            // Non-Grid parents such as StackPanel order children by insertion alone, so the call
            // order in the Build methods is the visual order.
            parent.Children.Add(element);
            // Returning the same instance lets callers chain, as in Place(panel, new
            // Button()).Click += handler.
            return element;
        }

        /// <summary>
        /// Names the tab, appends it to UserOptions and wraps its page in a vertical ScrollViewer
        /// so long tabs scroll. Tab order follows call order, and UserOptions must exist before the
        /// first call.
        /// </summary>
        private StackPanel AddPage(TabItem tab, string name)
        {
            // The name comes from nameof at the call site, so renaming a tab field also renames
            // the tab.
            tab.Name = name;
            // Appending here fixes the tab order: the first AddPage call becomes the first tab.
            UserOptions.Items.Add(tab);
            var page = new StackPanel();
            // Only vertical scrolling is set; the ScrollViewer's horizontal default is Disabled,
            // so the page is laid out to the tab's width.
            tab.Content = new ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                Content = page
            };
            // The returned StackPanel is the parent that each Build method places into.
            return page;
        }

        /// <summary>
        /// Places the GroupBox in the parent and gives it a named Grid as content; children then go
        /// into the returned grid, where Place stacks them in rows.
        /// </summary>
        private static Grid AddGroup(Panel parent, GroupBox box, string boxName, string gridName)
        {
            // The box goes through Place, so a Grid parent would give it a row; each AddGroup call
            // in this layout passes a StackPanel page.
            Place(parent, box, boxName);
            // The grid bypasses Place: it is the box's Content, not a child of a panel, so no row
            // is added anywhere.
            var grid = new Grid { Name = gridName };
            box.Content = grid;
            return grid;
        }

        /// <summary>
        /// Builds a popup body with the list on top and two buttons below it. The first button is
        /// wired to selectAll and the second to selectNone, so swapping the arguments swaps the
        /// buttons.
        /// </summary>
        private static ItemsControl AddPopupList(Popup popup, string name, RoutedEventHandler selectAll,
            RoutedEventHandler selectNone)
        {
            // A StackPanel, so Place gives these three children no rows.
            var panel = new StackPanel();
            var items = Place(panel, new ItemsControl(), name);
            Place(panel, new Button()).Click += selectAll;
            Place(panel, new Button()).Click += selectNone;
            // Setting Child replaces whatever the popup held before.
            popup.Child = panel;
            // Only the list is returned; the two buttons are reachable only through the popup's
            // content.
            return items;
        }

        /// <summary>
        /// Builds one filter row: a check box, a key combo and a modifier combo side by side. Names
        /// are built from the index, so index 3 gives FilterKeyCb_3, FilterKey_3 and FilterMod_3;
        /// these must match the field names the caller passes as out arguments.
        /// </summary>
        private void AddFilterRow(Panel parent, int index, out CheckBox check, out ComboBox key, out ComboBox mod)
        {
            // The row panel has no name, so Place gives it an Auto row when the parent is a Grid.
            var row = Place(parent, new StackPanel { Orientation = Orientation.Horizontal });
            // The check box and both combos go into the horizontal row panel, not the parent grid,
            // so together they take one grid row.
            check = Place(row, new CheckBox(), "FilterKeyCb_" + index);
            // Every filter check box shares one handler for both states, so the handler must work
            // out which row raised the event.
            OnToggle(check, cb_FilterKey_Changed);
            key = Place(row, new ComboBox(), "FilterKey_" + index);
            mod = Place(row, new ComboBox(), "FilterMod_" + index);
        }

        /// <summary>
        /// Appends an empty Hyperlink to the text block, wired to the shared navigate handler; the
        /// target and text are set elsewhere. Each call adds one more inline after the ones already
        /// there.
        /// </summary>
        private void AddLink(TextBlock text)
        {
            var link = new Hyperlink();
            link.RequestNavigate += Hyperlink_OnRequestNavigate;
            text.Inlines.Add(link);
        }

        /// <summary>
        /// Sends both Checked and Unchecked to one handler, so it must read the current IsChecked
        /// value rather than assume a direction. The indeterminate state is not wired.
        /// </summary>
        private static void OnToggle(ToggleButton box, RoutedEventHandler handler)
        {
            // Handlers are attached with +=, so calling OnToggle twice on one box would run the
            // handler twice per change.
            box.Checked += handler;
            box.Unchecked += handler;
        }

        #endregion
    }
}
