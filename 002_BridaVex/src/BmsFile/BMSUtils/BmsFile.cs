#nullable disable
#pragma warning disable CS8632
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BridaVex.commands.BmsDb;
using BridaVex.setup;
using BridaVex.sharedMem;
using Microsoft.Win32;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Clase que localiza y lee los archivos BMS
    /// (Campaign .cam y Theater .tac).
    /// 
    /// Toma la posición del avión del jugador (vía SharedMemory)
    /// y carga los datos de la campaña o del teatro de operaciones.
    /// </summary>
    public class BmsFile
    {
        public MyCamp MyCamp;
        private List<MyUnit> _allUnits;
        public List<MyUnit> SelectedUnits;
        public string CamFile;
        private readonly bool _deleteSave;
        private readonly string _falconDir;
        private readonly string _theater;
        private List<string> _redCountries;
        private readonly string _missionType;
        private double _ownLong;
        private double _ownLat;
        private double _ownX;
        private double _ownY;
        private int _startWp;
        private readonly int _minorPart;
        private int _threatsNum;
        private double _threatsRadi;
        public GameTime myGameTime;
        private readonly string _ext;
        private int _maxMapGroungThreats;
        private int _maxMapAirThreats;
        public bool IsAir;
        private int _typeNum;
        private string _unitName;
        public string UnitType;
        private string _unitTypeName;
        private readonly string _fileTypeToRead;
        private const double maxThreatFactor = 1.5;
        public string unitNameToSearch = "";
        public bool IsDataRead = true;



        /// <summary>
        /// Constructor que inicializa los datos del mundo BMS
        /// y determina si debe cargar una sesión de campaña o de teatro de operaciones.
        /// </summary>
        public BmsFile(
            bool deleteSave, 
            string fileTypeToRead = "quickSave", 
            bool isFolder = true, 
            bool IsGenBriefing = false)
        {
            _fileTypeToRead = fileTypeToRead;
            _startWp = int.Parse(ConfigFile.GetEntry("threatsGroundWp"));
            string key = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Benchmark Sims\Falcon BMS " + Globals.BmsVersion;
            var falconDir = (string)Registry.GetValue(key, "baseDir", null) ?? @"c:\Program Files\Falcon BMS " + Globals.BmsVersion;
            Dictionary<string, string> confFile = ConfigFile.ReadConfFile();
            _theater = Globals.DraroNoTheater;
            _redCountries = new List<string> { confFile["redCountry1"], confFile["redCountry2"] };

            // Asignar el tipo de misión en función del parámetro de entrada
            _missionType = "camp";
            _deleteSave = deleteSave;
            // Any other value, a full file path included, keeps "camp" and the caller's
            // deleteSave, so only quick-save or path reads can delete files.
            switch (fileTypeToRead)
            {
                case "camp":
                    _missionType = "camp";
                    _deleteSave = false;
                    break;
                case "tac":
                    _missionType = "tac";
                    _deleteSave = false;
                    break;
            }

            // Coordenadas del propio jugador (desde SharedMemory)
            List<string> ownCoords = new List<string>() { "latitude", "longitude", "x", "y" };
            var coords = SharedMem.GetReadings(ownCoords);
            _ownLong = double.Parse((dynamic)coords["longitude"]);
            _ownLat = double.Parse((dynamic)coords["latitude"]);
            _ownX = double.Parse((dynamic)coords["x"]);
            _ownY = double.Parse((dynamic)coords["y"]);

            // Datos iniciales sobre la instalación de Falcon BMS
            _falconDir = falconDir;
            _allUnits = new List<MyUnit>();
            // Takes the part after the first dot, so "4.38" gives 38; a version without a dot
            // throws.
            _minorPart = int.Parse(Globals.BmsVersion.Split('.')[1]);

            if (_missionType == "Camp" | _missionType == "camp")
            {
                _ext = "cam";
            }
            else
            {
                _ext = "tac";
            }

            // Si isFolder es true, se busca la última partida guardada dentro de BMS.
            // Si isFolder es false, se asume que fileTypeToRead es una ruta completa a un .cam o .tac.
            if (isFolder)
            {
                GetLastSavedGame();
            }
            else
            {
                CamFile = fileTypeToRead;
                myGameTime = new GameTime(Path.GetFileNameWithoutExtension(CamFile), true);
            }

            // Leemos la campaña/teatro
            if (CamFile == null)
            {
                IsDataRead = false;
            }
            else
            {
                ReadData(IsGenBriefing);
                // ReadData must run first, because it is what creates MyCamp.
                this.MyCamp.Tankers();
                IsDataRead = true; //uso este flag para tratar de forzar a leer si hubo un error en el ultimo intento
            }

            // Parámetros de mapa y amenazas
            _maxMapGroungThreats = int.Parse(ConfigFile.GetEntry("maxMapGroundThreats"));
            _maxMapAirThreats = int.Parse(ConfigFile.GetEntry("maxMapAirThreats"));
        }

        /// <summary>
        /// Método que lee el archivo .cam/.tac creando el objeto de campaña.
        /// </summary>
        public void ReadData(bool IsGenBriefing =false)
        {
            MyCamp = new MyCamp(CamFile, _minorPart){isGenBriefing = IsGenBriefing};
        }

        /// <summary>
        /// Determina el archivo a leer: la última campaña o QuickSave guardada
        /// según la fecha de modificación, o el escenario de teatro (.tac).
        /// </summary>
        public void GetLastSavedGame()
        {
            // Korea KTO sits in the base Data\Campaign folder; other theaters use their own
            // "Add-On <theater>" folder.
            var baseDirec = _theater == "Korea KTO" ? new DirectoryInfo(_falconDir + @"\Data\Campaign") : new DirectoryInfo(_falconDir + @"\Data\Add-On " + _theater + @"\Campaign");
            FileInfo newestFile;

            switch (_fileTypeToRead)
            {
                case "cam":
                case "camp":
                    // Yields null when no SAVE0 file with this
                    // extension exists, like the other branches. Here name and
                    // extension match ignoring case; the quick-save branch matches
                    // case-sensitively.
                    newestFile = baseDirec.GetFiles().Where(fileName => fileName.Name.ToUpperInvariant().Contains("SAVE0") && fileName.Extension.ToUpper() == "." + _ext.ToUpperInvariant()).OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
                    break;
                case "tac":
                    var te_name = Globals.BmsVersion == "4.38" ? "TE_NEW_NT.TAC" : "TE_NEW.TAC";
                    var tePath = Path.Combine(baseDirec.FullName, te_name);
                    if (File.Exists(tePath))
                    {
                        newestFile = new FileInfo(tePath);
                    }
                    else
                    {
                        // Without the version's TE file, the alphabetically first .tac is used, or
                        // null if there is none.
                        newestFile = baseDirec.GetFiles("*.tac", SearchOption.TopDirectoryOnly).OrderBy(f => f.Name).FirstOrDefault();
                    }
                    break;
                default:
                    var newest = baseDirec.GetFiles().Where(fileName => fileName.Name.Contains("QuickSave") && fileName.Extension == "." + _ext).OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
                    if (newest != null)
                    {
                        if (_deleteSave && !Globals.IsDebug)
                        {
                            // With deletion on and not debugging, a quick-save older than 45
                            // seconds is ignored, so an earlier session's file is neither read nor
                            // later deleted. One written 50 s ago gives null.
                            var timeDiff = DateTime.Now - newest.LastWriteTime;
                            newestFile = timeDiff <= TimeSpan.FromSeconds(45) ? newest : null;
                        }
                        else
                        {
                            newestFile = newest;
                        }
                    }
                    else
                    {
                        newestFile = null;
                    }
                    break;
            }
            CamFile = newestFile?.FullName;
            
            if (CamFile != null)
            {
                myGameTime = new GameTime(Path.GetFileNameWithoutExtension(CamFile), true);
            }
        }

        public void set_unitType(string unitType)
        {
            UnitType = unitType;
        }

        private static string Cord2String(MyUnit unit)
        {
            // "37.5 / 127.25" becomes "375,12725": commas and dots are dropped before the
            // separator turns into a comma.
            return unit.Coordinates.Replace(",", "").Replace(".", "").Replace(" / ", ",");
        }

        /// <summary>
        /// Borra el archivo de la partida guardada y sus archivos asociados
        /// (incluido el archivo .l16.txtpb).
        /// </summary>
        public void DeleteSavedGame()
        {
            // Call only when CamFile is set, since FileInfo throws on a null path.
            if (!_deleteSave) return;

            // Every file sharing the save's stem is deleted; names are built as stem, dot, entry,
            // so "l16.txtpb" works as a double extension.
            var ext = new[] { _ext, "frc", "his", "iff", "ini", "twx", "l16.txtpb" };
            var file = new FileInfo(CamFile);
            var filename = Path.GetFileNameWithoutExtension(CamFile);

            foreach (var file2Del in ext)
            {
                var fileName = file.DirectoryName + @"\" + filename + "." + file2Del;
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
        }
    }
}
