/*
 * Holds the program's settings: the shutdown command parts, the interval, font, language, colors,
 * window position and storage folders, with defaults set in the constructor. InitHomeFolders picks
 * the settings folder. A storage ini beside the executable can point to the executable folder or
 * to another existing folder; otherwise a subfolder under the user's application data is used,
 * with the executable folder as the fallback on error. SaveIniFile and LoadIniFile pass the
 * settings through a ClassInit store under matching key names. GetArguments builds a file name and
 * argument string from the shutdown settings, and the nested ClassFormPosition checks a window's
 * bounds against the screen before applying them to a form.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

namespace ShutdownProg
{
  /// <summary>
  /// Settings container whose public fields callers read and write directly; the static values
  /// below are shared by every instance and are not read-only.
  /// </summary>
  public class ClassOptions
  {
    // Konstruktor
    public ClassOptions()
    {
      // Kept as a string because every folder path in this class is built by concatenation and
      // ends with this separator.
      m_sPathSeparator = Path.DirectorySeparatorChar.ToString();
      m_sCharsetInternal = SHUTDOWN_CHARSET_DEF;
      m_sFileName = "";
      m_sHomeBase = "";
      m_sAppDir = "";
      m_sLanguageName = "";
      m_sLanguageFile = "";
      m_sLanguagesFile = "";
      m_sLicenseFile = "";
      m_sReadMeFile = "";
      m_sIniFile = "";
      m_sFontName = SystemFonts.MenuFont.Name;
      m_bUserDefStorage = false;
      // Must be set before the window default below, because CalcDPIValue reads m_iDPIValue.
      m_iDPIValue = GetDPIValue();
      m_fFontSize = SystemFonts.MenuFont.Size;
      m_bNoIniLanguageName = false;
      m_bUseBuildInFont = false;
      m_bUseFontSettings = false;
      m_bDoReboot = false;
      m_bDoForce = false;
      m_bDoHibernate = false;
      m_bSendToTray = false;
      m_bExecuteCommandOnly = false;
      m_bShowArguments = false;
      m_iInterval = SHUTDOWN_INTERVAL_DEF_MINUTES;
      m_sExeFile = SHUTDOWN_DEF_EXE;
      m_sCommand = SHUTDOWN_DEF_COMMAND;
      m_sParamShutdown = SHUTDOWN_DEF_SHUTDOWN_PARAM;
      m_sParamHibernate = SHUTDOWN_DEF_HIBERNATE_PARAM;
      m_sParamReboot = SHUTDOWN_DEF_REBOOT_PARAM;
      m_sParamForce = SHUTDOWN_DEF_FORCE_PARAM;
      // Centers the default window on the primary screen; at 96 DPI on a 1920x1080 screen this
      // gives 800x450 at left (1920-800)/2=560 and top (1080-450)/2=315, and at 144 DPI it gives
      // 1200x675 at left 360 and top 202.
      m_tWindowPosDef = new ClassFormPosition((Screen.PrimaryScreen.Bounds.Width - CalcDPIValue(SHUTDOWN_WINDOW_DEFWIDTH)) / 2, (Screen.PrimaryScreen.Bounds.Height - CalcDPIValue(SHUTDOWN_WINDOW_DEFHEIGHT)) / 2, CalcDPIValue(SHUTDOWN_WINDOW_DEFWIDTH), CalcDPIValue(SHUTDOWN_WINDOW_DEFHEIGHT), false);
      // A separate object from the default, so moving or resizing m_tWindowPos leaves the fallback
      // used by LoadFromClassInit unchanged.
      m_tWindowPos = new ClassFormPosition(m_tWindowPosDef.Left, m_tWindowPosDef.Top, m_tWindowPosDef.Width, m_tWindowPosDef.Height, false);
      m_tFormColors = new ClassFormColors();
      m_tFormColors.SetCustomColor("Warning", SHUTDOWN_COLOR_WARNING);
      // Taken after the warning color is added, so the defaults passed to LoadFromClassInit in
      // LoadIniFile include it.
      m_tFormColorsDef = m_tFormColors.CreateCopy();
    }

    // Einstellungen in ini-Datei speichern
    public bool SaveIniFile(string sFileName)
    {
      ClassInit tIni = new ClassInit(true, m_sCharsetInternal);
      // Any exception while adding entries returns false before anything is written; otherwise the
      // result of SaveToFile is returned.
      try
      {
        tIni.EntryAddBool("RebootParam", m_bDoReboot);
        tIni.EntryAddBool("ForceParam", m_bDoForce);
        tIni.EntryAddBool("HibernateParam", m_bDoHibernate);
        tIni.EntryAddBool("TrayIcon", m_bSendToTray);
        tIni.EntryAddBool("JustShutdownParameter", m_bExecuteCommandOnly);
        tIni.EntryAddBool("ShowArguments", m_bShowArguments);
        tIni.EntryAddInt("InitialInterval", m_iInterval);
        // The key names must stay identical to those in LoadIniFile; note that "CommandParameter"
        // holds the executable and "ShutdownCommand" holds the command text.
        tIni.EntryAddString("CommandParameter", m_sExeFile);
        tIni.EntryAddString("ShutdownCommand", m_sCommand);
        tIni.EntryAddString("ParameterShutdown", m_sParamShutdown);
        tIni.EntryAddString("ParameterHibernate", m_sParamHibernate);
        tIni.EntryAddString("ParameterReboot", m_sParamReboot);
        tIni.EntryAddString("ParameterForce", m_sParamForce);
        m_tFormColors.SaveToClassInit(ref tIni);
        tIni.EntryAddString("FontName", m_sFontName);
        tIni.EntryAddFloat("FontSize", m_fFontSize);
        tIni.EntryAddBool("UseFontSettings", m_bUseFontSettings);
        tIni.EntryAddBool("UseBuildInFont", m_bUseBuildInFont);
        tIni.EntryAddBool("NoIniLanguageName", m_bNoIniLanguageName);
        // With the flag set, an empty language name is stored, so the file keeps no language name.
        if (m_bNoIniLanguageName)
        {
          tIni.EntryAddString("LanguageName", "");
        }
        else
        {
          tIni.EntryAddString("LanguageName", m_sLanguageName);
        }
        // Writes WinPosTop, WinPosLeft, WinPosWidth, WinPosHeight and WinPosMaximized.
        m_tWindowPos.SaveToClassInit("WinPos", ref tIni);
        tIni.EntryAddString("CharsetInternal", m_sCharsetInternal);
        tIni.EntryAddString("FolderHomeBase", m_sHomeBase);
        tIni.EntryAddString("FolderAppDir", m_sAppDir);
      }
      catch (Exception)
      {
        return false;
      }
      return tIni.SaveToFile(sFileName, false);
    }

    // Einstellungen aus ini-Datei laden
    // Rueckgabewert:
    // true  - OK
    // false - ini-Datei nicht gefunden
    public bool LoadIniFile(string sFileName)
    {
      ClassInit tIni = new ClassInit(true, m_sCharsetInternal);
      // A failed load does not stop the reads below; every field is still assigned, from the
      // fallback arguments where the file gave nothing.
      bool bRet = tIni.LoadFromFile(sFileName, true);
      try
      {
        m_bDoReboot = tIni.EntryGetBool("RebootParam", false);
        m_bDoForce = tIni.EntryGetBool("ForceParam", false);
        m_bDoHibernate = tIni.EntryGetBool("HibernateParam", false);
        m_bSendToTray = tIni.EntryGetBool("TrayIcon", false);
        m_bExecuteCommandOnly = tIni.EntryGetBool("JustShutdownParameter", false);
        m_bShowArguments = tIni.EntryGetBool("ShowArguments", false);
        m_iInterval = tIni.EntryGetInt("InitialInterval", SHUTDOWN_INTERVAL_DEF_MINUTES);
        m_sExeFile = tIni.EntryGetString("CommandParameter",SHUTDOWN_DEF_EXE);
        m_sCommand = tIni.EntryGetString("ShutdownCommand", SHUTDOWN_DEF_COMMAND);
        // The two branches differ only in the getter used for the four parameter strings; empty
        // parameters are real values here, as several of the Linux defaults are empty strings.
        if (bRet == false)
        {
          m_sParamShutdown = tIni.EntryGetString("ParameterShutdown", SHUTDOWN_DEF_SHUTDOWN_PARAM);
          m_sParamHibernate = tIni.EntryGetString("ParameterHibernate", SHUTDOWN_DEF_HIBERNATE_PARAM);
          m_sParamReboot = tIni.EntryGetString("ParameterReboot", SHUTDOWN_DEF_REBOOT_PARAM);
          m_sParamForce = tIni.EntryGetString("ParameterForce", SHUTDOWN_DEF_FORCE_PARAM);
        }
        else
        {
          m_sParamShutdown = tIni.EntryGetStringEmptyAllowed("ParameterShutdown", SHUTDOWN_DEF_SHUTDOWN_PARAM);
          m_sParamHibernate = tIni.EntryGetStringEmptyAllowed("ParameterHibernate", SHUTDOWN_DEF_HIBERNATE_PARAM);
          m_sParamReboot = tIni.EntryGetStringEmptyAllowed("ParameterReboot", SHUTDOWN_DEF_REBOOT_PARAM);
          m_sParamForce = tIni.EntryGetStringEmptyAllowed("ParameterForce", SHUTDOWN_DEF_FORCE_PARAM);
        }
        m_tFormColors.LoadFromClassInit(tIni, m_tFormColorsDef);
        m_sFontName = tIni.EntryGetString("FontName", SystemFonts.MenuFont.Name);
        m_fFontSize = tIni.EntryGetFloat("FontSize", SystemFonts.MenuFont.Size);
        m_bUseFontSettings = tIni.EntryGetBool("UseFontSettings", false);
        m_bUseBuildInFont = tIni.EntryGetBool("UseBuildInFont", false);
        // The fallback here is true, while the constructor starts with false.
        m_bNoIniLanguageName = tIni.EntryGetBool("NoIniLanguageName", true);
        m_sLanguageName = tIni.EntryGetString("LanguageName", "");
        m_tWindowPos.LoadFromClassInit("WinPos", tIni, m_tWindowPosDef);
        // CheckCharset returns an empty string for an empty entry and "utf-8" for a name .NET
        // cannot resolve.
        m_sCharsetInternal = CheckCharset(tIni.EntryGetString("CharsetInternal", SHUTDOWN_CHARSET_DEF));
      }
      catch (Exception)
      {
        // Fields read before the exception keep their new values; the rest keep their previous
        // ones.
        return false;
      }
      return bRet;
    }

    // Heimatordner
    public void InitHomeFolders(bool bCreateInstallationStats)
    {
      ClassInit tIni = new ClassInit(false, m_sCharsetInternal);

      // Reset so a repeated call decides the storage location from scratch.
      m_bUserDefStorage = false;
      // The first element returned by GetCommandLineArgs is the program itself.
      m_saArgs = Environment.GetCommandLineArgs();
      // The folder of the running executable, with a trailing separator, is the base for the
      // storage ini and the fallback settings folder.
      m_sHomeBase = Path.GetDirectoryName(Application.ExecutablePath) + m_sPathSeparator;
      string sIniFile = m_sHomeBase + SHUTDOWN_STORAGE;
      // pruefen ob SaveIni-Datei existiert
      if (tIni.LoadFromFile(sIniFile, true) == true)
      {
        string sValue = tIni.EntryGetString(SHUTDOWN_STORAGE_EXEPATH, "");
        // sValue = 1: Ausfuehrungspfad ist haendisch gewaehlt!
        if (sValue == "1")
        {
          m_sAppDir = m_sHomeBase;
          m_bUserDefStorage = true;
        }
        else
        {
          // pruefen ob SaveIni-Datei den Haupt-Pfad hat
          sValue = tIni.EntryGetString(SHUTDOWN_STORAGE_VAL, "");
          // Any other value is used only if it names an existing directory; an empty or stale path
          // falls through to the application data folder below.
          if (Directory.Exists(sValue))
          {
            m_sAppDir = Path.GetFullPath(sValue);
            m_sAppDir = m_sAppDir + m_sPathSeparator;
            m_bUserDefStorage = true;
          }
        }
      }
      if (m_bUserDefStorage == false)
      {
        // Builds ApplicationData, then the vendor folder, then the Shutdown folder, creating each
        // level if it is missing.
        m_sAppDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + m_sPathSeparator;
        m_sAppDir = m_sAppDir + ALTERNATE_PATH + m_sPathSeparator;
        try
        {
          if (Directory.Exists(m_sAppDir) == false)
          {
            Directory.CreateDirectory(m_sAppDir);
          }
          m_sAppDir = m_sAppDir + SHUTDOWN_PATH + m_sPathSeparator;
          if (Directory.Exists(m_sAppDir) == false)
          {
            Directory.CreateDirectory(m_sAppDir);
          }
        }
        catch (Exception)
        {
          // wenn etwas schief geht, nehmen wir den Programmpfad (nicht prueft ob exe-Ordner beschreibbar ist)
          m_sAppDir = m_sHomeBase;
        }
      }
      // The installation info file is written only on request and only when no user-defined
      // storage was found.
      if (bCreateInstallationStats == true)
      {
        if (m_bUserDefStorage == false)
        {
          CreateInfoFile();
        }
      }
    }

    // Systemweite Statistik-Datei anlegen
    public void CreateInfoFile()
    {
      // Writes a machine-wide info file under common application data, recording where and which
      // version was installed.
      ClassInit tIni = new ClassInit(false, m_sCharsetInternal);
      try
      {
        // Installationsordner, Versionsnummer und Installationsdatum eintragen
        string sDate = DateTime.Now.ToString(SHUTDOWN_INFO_DATETIME_FORMAT);
        // pruefen ob Systemstats-Datei existiert
        string sDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        sDir = sDir + m_sPathSeparator + ALTERNATE_PATH + m_sPathSeparator;
        if (Directory.Exists(sDir) == false)
        {
          Directory.CreateDirectory(sDir);
        }
        sDir = sDir + SHUTDOWN_PATH + m_sPathSeparator;
        if (Directory.Exists(sDir) == false)
        {
          Directory.CreateDirectory(sDir);
        }
        sDir = sDir + SHUTDOWN_INFO;
        // If the file already holds the current version string, nothing is rewritten, so the file
        // is refreshed once per version.
        if (File.Exists(sDir))
        {
          tIni.LoadFromFile(sDir, true);
          if (tIni.EntryGetString(SHUTDOWN_INFO_VERSION, "") == SHUTDOWN_VERSION)
          {
            return;
          }
        }
        // Drops any entries loaded from an older file, so only the five keys below are saved.
        tIni.Clear();
        // m_sHomeBase is filled by InitHomeFolders; before that call it is the empty string from
        // the constructor.
        tIni.EntryAddString(SHUTDOWN_INFO_INSTALLDIR, m_sHomeBase);
        // Only the bare file names are stored, not full paths.
        tIni.EntryAddString(SHUTDOWN_INFO_LANGUAGEFILE, LANGUAGE_FILE);
        tIni.EntryAddString(SHUTDOWN_INFO_INIFILE, SHUTDOWN_FILE);
        tIni.EntryAddString(SHUTDOWN_INFO_VERSION, SHUTDOWN_VERSION);
        tIni.EntryAddString(SHUTDOWN_INFO_INSTALLDATE, sDate);
        tIni.SaveToFile(sDir, false);
      }
      catch (Exception)
      {
        // nichts
      }
    }

    // Gibt die Argumente fuer das zu startende Programm (shutdown.exe) zurueck
    public void GetArguments(ref string sFileName, ref string sArguments, bool bReboot, bool bHibernate, bool bForce)
    {
      // An empty command or executable falls back to the defaults; the four parameter strings get
      // no such fallback and are appended as stored.
      sArguments = m_sCommand;
      if (sArguments == "")
      {
        sArguments = SHUTDOWN_DEF_COMMAND;
      }
      sFileName = m_sExeFile;
      if (sFileName == "")
      {
        sFileName = SHUTDOWN_DEF_EXE;
      }
      string sShutdown = m_sParamShutdown;
      string sHibernate = m_sParamHibernate;
      string sReboot = m_sParamReboot;
      string sForce = m_sParamForce;
      // Reboot wins over hibernate, and plain shutdown applies only when neither is set; force is
      // added on top of any of them. With the defaults, hibernate and force give the file "cmd"
      // and the arguments "/C shutdown -h -f".
      if (bReboot == true)
      {
        sArguments += sReboot;
      }
      else
      {
        if (bHibernate == true)
        {
          sArguments += sHibernate;
        }
        else
        {
          sArguments += sShutdown;
        }
      }
      if (bForce == true)
      {
        sArguments += sForce;
      }

      // In this mode the whole assembled string becomes the file name to start, and the argument
      // string is cleared.
      if (m_bExecuteCommandOnly == true)
      {
        sFileName = sArguments;
        sArguments = "";
      }
    }

    // Charset pruefen
    // Rueckgabewert: Charset-String wenn OK, ansonsten leerer String
    public string CheckCharset(string sCharset)
    {
      // There are three outcomes: an empty input returns an empty string, a name GetEncoding
      // accepts is returned unchanged, and any other name returns "utf-8".
      string sRet = "";
      if (sCharset == "")
      {
        return sRet;
      }
      try
      {
        System.Text.Encoding.GetEncoding(sCharset);
        sRet = sCharset;
      }
      catch (Exception)
      {
        sRet = SHUTDOWN_CHARSET_DEF;
      }
      return sRet;
    }

    // DPI von der Anzeige holen
    // Rueckgabewert: DPI-Wert
    public int GetDPIValue()
    {
      int iDPI = SHUTDOWN_DEF_DPI;
      try
      {
        // A Graphics object for the null window handle measures the screen; the horizontal DPI is
        // truncated to an int.
        using (System.Drawing.Graphics tGraphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
        {
          iDPI = (int)tGraphics.DpiX;
        }
      }
      catch (Exception)
      {
        // If the measurement fails, the base value of 96 is used, which turns off scaling in
        // CalcDPIValue.
        iDPI = SHUTDOWN_DEF_DPI;
      }
      return iDPI;
    }

    // Einen Wert zu gegebenem Origin-Wert und DPI-Wert berechnen
    public int CalcDPIValue(int iOriginValue)
    {
      int iCalcValue;
      // Scales only upward; at 96 DPI or below, values are used unchanged.
      if (m_iDPIValue > SHUTDOWN_DEF_DPI)
      {
        // The multiplication comes first so the integer division loses at most a fraction. At 120
        // DPI, 800 becomes 1000 and 450 becomes 54000/96=562.
        iCalcValue = iOriginValue * m_iDPIValue / SHUTDOWN_DEF_DPI;
      }
      else
      {
        iCalcValue = iOriginValue;
      }
      return iCalcValue;
    }

    // Font erstellen - bei Fehler den default-Font verwenden
    public Font CreateFont(string sName, float fSize, Font tDefaultFont)
    {
      try
      {
        // If constructing the font throws, for example for a size of zero, the caller's default
        // font object is returned as given.
        return new Font(sName, fSize);
      }
      catch (Exception)
      {
        return tDefaultFont;
      }
    }

    // Externes Programm starten
    public bool StartProcess(string sFileName)
    {
      try
      {
        // Returns true whenever Start did not throw; the process is neither waited for nor
        // checked.
        System.Diagnostics.Process.Start(sFileName);
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }

    public static string LANGUAGE_FILE = "ShutdownProg_Languages.ini";
    public static string LANGUAGE_DEFAULT = "LanguageDefault";
    public static string LANGUAGE_NAME = "LanguageName";
    public static string LANGUAGE_FILENAME = "LanguageFile";
    public static string LANGUAGE_INTERNAL = "English";
    public static string ALTERNATE_PATH = "ToolVendor";
    public static string SHUTDOWN_CAPTION = "ToolVendor Shutdown";
    public static string SHUTDOWN_PATH = "Shutdown";
    public static string SHUTDOWN_FILE = "ShutdownProg.ini";
    public static string SHUTDOWN_INFO = "Installation.ini";
    /// <summary>
    /// Compared with the Version entry of the info file in CreateInfoFile; changing it makes the
    /// next run rewrite that file.
    /// </summary>
    public static string SHUTDOWN_VERSION = "Version 1.510 (2024-01-19)";
    public static string SHUTDOWN_VERSION_CHECK = "1.510";
    public static string SHUTDOWN_VERSION_CHECK_WEBLINK = "http://www.toolvendor.example/pages/c_shutdown.php?lang=ENG&progvers=";
    public static string SHUTDOWN_LICENSE_FILE = "ShutdownProg_License.txt";
    public static string SHUTDOWN_README_FILE = "ShutdownProg_Readme.txt";
    /// <summary>
    /// The storage ini beside the executable, read in InitHomeFolders; the two keys below select
    /// the executable folder ("1") or a custom folder.
    /// </summary>
    public static string SHUTDOWN_STORAGE = "SavePath.ini";
    public static string SHUTDOWN_STORAGE_VAL = "ApplicationStorage";
    public static string SHUTDOWN_STORAGE_EXEPATH = "UseExeFilePath";
    public static string SHUTDOWN_INFO_INSTALLDIR = "InstallationDirectory";
    public static string SHUTDOWN_INFO_LANGUAGEFILE = "LanguageFile";
    public static string SHUTDOWN_INFO_VERSION = "Version";
    public static string SHUTDOWN_INFO_INSTALLDATE = "InstallDate";
    public static string SHUTDOWN_INFO_INIFILE = "IniFile";
    public static string SHUTDOWN_INFO_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
    public static string SHUTDOWN_ZERO_TIME = "000 00:00:00"; // 000 Tage 00 Stunden 00 Minuten 00 Sekunden
    public static string SHUTDOWN_ZERO_TIME_ND = "00:00:00"; // 00 Stunden 00 Minuten 00 Sekunden
    /// <summary>
    /// Defaults used by the constructor and as fallbacks in LoadIniFile and GetArguments.
    /// </summary>
    public static string SHUTDOWN_DEF_EXE = "cmd";
    public static string SHUTDOWN_DEF_EXE_LINUX = "bash";
    public static string SHUTDOWN_DEF_COMMAND = "/C shutdown";
    public static string SHUTDOWN_DEF_COMMAND_LINUX = "shutdown";
    /// <summary>
    /// Parameter values begin with a space because GetArguments appends them straight to the
    /// command.
    /// </summary>
    public static string SHUTDOWN_DEF_SHUTDOWN_PARAM = " -s";
    public static string SHUTDOWN_DEF_SHUTDOWN_PARAM_LINUX = "";
    public static string SHUTDOWN_DEF_HIBERNATE_PARAM = " -h";
    public static string SHUTDOWN_DEF_HIBERNATE_PARAM_LINUX = "";
    public static string SHUTDOWN_DEF_REBOOT_PARAM = " -r";
    public static string SHUTDOWN_DEF_REBOOT_PARAM_LINUX = " -r";
    public static string SHUTDOWN_DEF_FORCE_PARAM = " -f";
    public static string SHUTDOWN_DEF_FORCE_PARAM_LINUX = "";
    public static string SHUTDOWN_CHARSET_DEF = "utf-8";
    /// <summary>
    /// Base window size at 96 DPI, scaled by CalcDPIValue.
    /// </summary>
    public static int SHUTDOWN_WINDOW_DEFWIDTH = 800;
    public static int SHUTDOWN_WINDOW_DEFHEIGHT = 450;
    /// <summary>
    /// Reference DPI for CalcDPIValue and the fallback value of GetDPIValue.
    /// </summary>
    public static int SHUTDOWN_DEF_DPI = 96;
    public static int SHUTDOWN_INTERVAL_DEF_HOURS = 0;
    public static int SHUTDOWN_INTERVAL_DEF_MINUTES = 10;
    public static int SHUTDOWN_INTERVAL_DEF_SECONDS = 0;
    public static int SHUTDOWN_INTERVAL_DEF_YEAR = 2017;
    public static int SHUTDOWN_INTERVAL_DEF_MONTH = 12;
    public static int SHUTDOWN_INTERVAL_DEF_DAY = 31;
    public static int SHUTDOWN_DEF_INVERVAL_MINUTES = 10; // 10 Minuten
    public static int SHUTDOWN_MIN_INVERVAL_MINUTES = 1; // 1 Minute
    public static int SHUTDOWN_MAX_INVERVAL_MINUTES = 1439; // 1 Minute weniger als 1 Tag
    /// <summary>
    /// Stored as the "Warning" custom color in the constructor.
    /// </summary>
    public static Color SHUTDOWN_COLOR_WARNING = Color.Red;
    public static Color SHUTDOWN_COLOR_WARNING_DARK = Color.Coral;
    /// <summary>
    /// Null until InitHomeFolders runs.
    /// </summary>
    public string[] m_saArgs; // args
    public string m_sPathSeparator; // Pfad Trennzeichen
    public string m_sCharsetInternal; // intern verwendete Zeichensatz
    public string m_sFileName; // StartUp-Dateiname
    public string m_sHomeBase; // Heimatpfad
    /// <summary>
    /// Always ends with the path separator once InitHomeFolders has run.
    /// </summary>
    public string m_sAppDir; // Anwendungsordner
    public string m_sLanguageName; // Landesname ("German", "English" etc.)
    public string m_sLanguageFile; // Sprachdatei
    public string m_sLanguagesFile; // Sprachendatei
    public string m_sLicenseFile; // Lizenzdatei
    public string m_sReadMeFile; // ReadMe Datei
    public string m_sIniFile; // ini-Datei
    public string m_sFontName; // Font-Name
    public string m_sExeFile; // .exe-Datei (cmd)
    public string m_sCommand; // Befehl (shutdown)
    public string m_sParamShutdown; // Parameter: Herunterfahren
    public string m_sParamHibernate; // Parameter: Ruhezustand
    public string m_sParamReboot; // Parameter: Neustart
    public string m_sParamForce; // Parameter: Angemeldete Benutzer trennen (erzwingen)
    public bool m_bUserDefStorage; // manuell definierter Speicherort
    /// <summary>
    /// Measured once in the constructor and not re-read afterwards.
    /// </summary>
    public int m_iDPIValue; // DPI
    public int m_iInterval; // Intervall in Minuten
    public bool m_bUseFontSettings; // True=benutze Font-Settings & Größe
    public bool m_bUseBuildInFont; // True=benutze eingebetteten Font
    public bool m_bNoIniLanguageName; // True=intern erzeugter Sprachdateiname wird benutzt, False=Zeiteintrag LanguageName aus der ini-Datei wird benutzt
    public bool m_bDoReboot; // neu starten
    public bool m_bDoForce; // Angemeldete Benutzer erzwingend trennen
    public bool m_bDoHibernate; // Ruhezustand
    public bool m_bSendToTray; // im Tray verstecken
    public bool m_bExecuteCommandOnly; // Shutdown Befehl ausführen
    public bool m_bShowArguments;
    public float m_fFontSize; // Font-Size
    public Font m_tFont; // Standard-Font
    /// <summary>
    /// Fallback for LoadFromClassInit; changing it changes what a missing ini entry falls back to.
    /// </summary>
    public ClassFormPosition m_tWindowPosDef; // Fensterpositon default
    public ClassFormPosition m_tWindowPos; // Fensterposition
    public ClassFormColors m_tFormColors; // Form-Farben
    public ClassFormColors m_tFormColorsDef; // Form-Farben Default
    // ClassFormPosition
    // Form-Position
    public class ClassFormPosition
    {
      /// <summary>
      /// Left and Top are screen coordinates; they are saved and restored as-is and validated only
      /// in IsInVisibleScreenArea.
      /// </summary>
      public int Left { get; set; } // linke Ecke
      public int Top { get; set; } // obere Ecke
      public int Width { get; set; } // Breite
      public int Height { get; set; } // Höhe
      public bool Maximized { get; set; } // true=maximiert, false=normale Größe
      /// <summary>
      /// Sizes below 50 in either direction make IsInVisibleScreenArea reject the position.
      /// </summary>
      private static int FORMPOS_MINWIDTH = 50;
      private static int FORMPOS_MINHEIGHT = 50;
      /// <summary>
      /// Size used only by the parameterless constructor.
      /// </summary>
      private static int FORMPOS_DEFWIDTH = 600;
      private static int FORMPOS_DEFHEIGHT = 400;

      // Konstruktor
      public ClassFormPosition()
      {
        InitFormPosition(0, 0, FORMPOS_DEFWIDTH, FORMPOS_DEFHEIGHT, false);
      }

      // Konstruktor
      public ClassFormPosition(int Left, int Top, int Width, int Height, bool Maximized)
      {
        InitFormPosition(Left, Top, Width, Height, Maximized);
      }

      // initialisieren
      public void InitFormPosition(int Left, int Top, int Width, int Height, bool Maximized)
      {
        // The parameters shadow the property names, so the properties need "this".
        this.Left = Left;
        this.Top = Top;
        this.Width = Width;
        this.Height = Height;
        this.Maximized = Maximized;
      }

      // prueft ob die Form im sichtbaren Bertrich liegt
      // Rueckgabewert: true=ja, false=nein
      public bool IsInVisibleScreenArea()
      {
        // Besides answering, this can change Width, Height, Left and Top when it recenters the
        // window; true means the bounds, possibly adjusted, are fit to apply.
        try
        {
          // The working area belongs to the primary screen and excludes the taskbar.
          Rectangle rWorkArea = SystemInformation.WorkingArea;
          Rectangle rOriginWorkArea = rWorkArea;
          Rectangle rVirtualScreen = SystemInformation.VirtualScreen;
          // minimale Groesse zu klein?
          if ((Width < FORMPOS_MINWIDTH) || (Height < FORMPOS_MINHEIGHT))
          {
            return false;
          }
          // bei mehreren Anzeigen in der rVirtualScreen sind bessere Groessen, am besten nehmen wir die...
          if (rVirtualScreen.Width > rWorkArea.Width)
          {
            rWorkArea = rVirtualScreen;
          }
          // alles gut?
          if ((Left >= rWorkArea.Left) && (Left + Width <= rWorkArea.Right) && (Top >= rWorkArea.Top) && (Top + Height <= rWorkArea.Bottom) && ((Width < rWorkArea.Width) && (Height < rWorkArea.Height)))
          {
            return true;
          }
          // wenn Form nicht im sichtbaren Bereich liegt, zentrieren
          if ((Left < rWorkArea.Left) || (Left + Width > rWorkArea.Right) || (Top < rWorkArea.Top) || (Top + Height > rWorkArea.Bottom))
          {
            // wenns nicht mehr klappt, dann die urspruengliche Groesse nehmen
            if (Width > rWorkArea.Width)
            {
              Width = rOriginWorkArea.Width;
            }
            if (Height > rWorkArea.Height)
            {
              Height = rOriginWorkArea.Height;
            }
            // Centering uses the primary working area's size but not its offset. In a 1920x1040
            // area, an 800x450 window at left 3000 moves to left 560 and top 295.
            Left = (rOriginWorkArea.Width - Width) / 2;
            Top = (rOriginWorkArea.Height - Height) / 2;
            return true;
          }
          return false;
        }
        catch (Exception)
        {
          return false;
        }
      }

      // Formularposition bzw.-groesse holen
      public void GetFromForm(Form FrmSource, bool WasMaximized)
      {
        // Normal-state bounds are read first; in a maximized or minimized state, RestoreBounds
        // replaces them so the saved size is the restore size.
        Left = FrmSource.Left;
        Top = FrmSource.Top;
        Width = FrmSource.Width;
        Height = FrmSource.Height;
        if (FrmSource.WindowState != FormWindowState.Normal)
        {
          Left = FrmSource.RestoreBounds.Left;
          Top = FrmSource.RestoreBounds.Top;
          Width = FrmSource.RestoreBounds.Width;
          Height = FrmSource.RestoreBounds.Height;
        }
        // A minimized form cannot show whether it was maximized before, so the caller's flag is
        // used.
        if (FrmSource.WindowState == FormWindowState.Minimized)
        {
          Maximized = WasMaximized;
        }
        else
        {
          Maximized = (FrmSource.WindowState == FormWindowState.Maximized);
        }
      }

      // Formular Position bzw. Groesse setzen
      public void SetToForm(Form FrmDest)
      {
        // Bounds are applied only when the check passes, possibly after it adjusted them;
        // otherwise the form keeps its own. The maximized state is applied in either case.
        if (IsInVisibleScreenArea())
        {
          FrmDest.Left = Left;
          FrmDest.Top = Top;
          FrmDest.Width = Width;
          FrmDest.Height = Height;
        }
        if (Maximized == true)
        {
          FrmDest.WindowState = FormWindowState.Maximized;
        }
      }

      // ClassFormPosition aus einer Klasse ClassInit initialisieren
      public void LoadFromClassInit(string sPhrase, ClassInit tInit, ClassOptions.ClassFormPosition tDefaultPos)
      {
        // Keys are sPhrase plus the property name, matching SaveToClassInit; each missing entry
        // takes the default position's value. No visibility check is done here.
        Top = tInit.EntryGetInt(sPhrase + "Top", tDefaultPos.Top);
        Left = tInit.EntryGetInt(sPhrase + "Left", tDefaultPos.Left);
        Width = tInit.EntryGetInt(sPhrase + "Width", tDefaultPos.Width);
        Height = tInit.EntryGetInt(sPhrase + "Height", tDefaultPos.Height);
        Maximized = tInit.EntryGetBool(sPhrase + "Maximized", tDefaultPos.Maximized);
      }

      // ClassFormPosition in eine Klasse ClassInit speichern
      public void SaveToClassInit(string sPhrase, ref ClassInit tInit)
      {
        // Each key is sPhrase plus the property name and must stay identical to the keys
        // LoadFromClassInit reads.
        tInit.EntryAddInt(sPhrase + "Top", Top);
        tInit.EntryAddInt(sPhrase + "Left", Left);
        tInit.EntryAddInt(sPhrase + "Width", Width);
        tInit.EntryAddInt(sPhrase + "Height", Height);
        tInit.EntryAddBool(sPhrase + "Maximized", Maximized);
      }
    }; // end ClassFormPosition
  }
}
