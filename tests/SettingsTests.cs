/*
 * Round-trip tests of saving and loading ClassOptions through an ini file. Every field set to a
 * non-default value must survive, empty strings must stay empty, missing or unparsable entries
 * must give defaults, the float font size must not depend on the thread culture, and a colour is
 * stored as its ARGB integer under "Color" plus its name. Each test uses its own random file in
 * the temp folder.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace ShutdownProg
{
  public class SettingsTests
  {
    // neuer Dateiname im temporaeren Ordner
    private static string TempFile()
    {
      // Only a name is made, and no file is created, so loading it right away fails as a missing
      // file.
      return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    }

    [Fact]
    public void SettingsAreKept()
    {
      string sFile = TempFile();
      ClassOptions tOptions = new ClassOptions();
      tOptions.m_bDoReboot = true;
      tOptions.m_bDoForce = true;
      tOptions.m_bDoHibernate = true;
      tOptions.m_bSendToTray = true;
      tOptions.m_bExecuteCommandOnly = true;
      tOptions.m_bShowArguments = true;
      tOptions.m_iInterval = 42;
      tOptions.m_sExeFile = "bash";
      // The value contains '=', and the later assert checks it comes back whole; ClassInit splits
      // each loaded line at its first '=' only.
      tOptions.m_sCommand = "shutdown a=b";
      // Leading spaces in the parameters must survive the round trip.
      tOptions.m_sParamShutdown = " -S";
      tOptions.m_sParamHibernate = " -H";
      tOptions.m_sParamReboot = " -R";
      tOptions.m_sParamForce = " -F";
      tOptions.m_sFontName = "Serif";
      tOptions.m_fFontSize = 12.5f;
      tOptions.m_bUseFontSettings = true;
      tOptions.m_bUseBuildInFont = true;
      tOptions.m_bNoIniLanguageName = false;
      tOptions.m_sLanguageName = "German";
      // The position is stored together with the maximized flag, which is checked after loading.
      tOptions.m_tWindowPos.InitFormPosition(11, 22, 333, 244, true);
      tOptions.m_sCharsetInternal = "iso-8859-1";
      Assert.True(tOptions.SaveIniFile(sFile));

      ClassOptions tLoaded = new ClassOptions();
      Assert.True(tLoaded.LoadIniFile(sFile));
      Assert.True(tLoaded.m_bDoReboot && tLoaded.m_bDoForce && tLoaded.m_bDoHibernate && tLoaded.m_bSendToTray);
      Assert.True(tLoaded.m_bExecuteCommandOnly && tLoaded.m_bShowArguments && tLoaded.m_bUseFontSettings && tLoaded.m_bUseBuildInFont);
      Assert.False(tLoaded.m_bNoIniLanguageName);
      Assert.Equal(42, tLoaded.m_iInterval);
      Assert.Equal(new[] { "bash", "shutdown a=b", " -S", " -H", " -R", " -F", "Serif", "German", "iso-8859-1" },
        new[] { tLoaded.m_sExeFile, tLoaded.m_sCommand, tLoaded.m_sParamShutdown, tLoaded.m_sParamHibernate, tLoaded.m_sParamReboot, tLoaded.m_sParamForce, tLoaded.m_sFontName, tLoaded.m_sLanguageName, tLoaded.m_sCharsetInternal });
      Assert.Equal(12.5f, tLoaded.m_fFontSize);
      ClassOptions.ClassFormPosition tPos = tLoaded.m_tWindowPos;
      Assert.Equal(new Rectangle(11, 22, 333, 244), new Rectangle(tPos.Left, tPos.Top, tPos.Width, tPos.Height));
      Assert.True(tPos.Maximized);

      string sFileName = null;
      string sArguments = null;
      ClassOptions tDefaults = new ClassOptions();
      // Saving defaults into the same file must not leave the earlier values in effect, so
      // GetArguments gives the default command again.
      Assert.True(tDefaults.SaveIniFile(sFile));
      Assert.True(tDefaults.LoadIniFile(sFile));
      tDefaults.GetArguments(ref sFileName, ref sArguments, false, false, false);
      Assert.Equal("/C shutdown -s", sArguments);
    }

    [Fact]
    public void EmptyValuesAreKept()
    {
      string sFile = TempFile();
      ClassOptions tOptions = new ClassOptions();
      tOptions.m_sParamForce = "";
      // With m_bNoIniLanguageName set, the language is written as an empty value, as the
      // "LanguageName=" line followed by a newline shows.
      tOptions.m_bNoIniLanguageName = true;
      tOptions.m_sLanguageName = "German";
      tOptions.SaveIniFile(sFile);
      Assert.Contains("LanguageName=" + Environment.NewLine, File.ReadAllText(sFile));
      ClassOptions tLoaded = new ClassOptions();
      tLoaded.LoadIniFile(sFile);
      // An empty stored value is kept rather than replaced by the default " -f".
      Assert.Equal("", tLoaded.m_sParamForce);
      Assert.Equal("", tLoaded.m_sLanguageName);
    }

    [Fact]
    public void MissingOrBadSettingsGiveDefaults()
    {
      ClassOptions tOptions = new ClassOptions();
      tOptions.m_iInterval = 42;
      tOptions.m_sParamForce = "";
      // A missing file makes LoadIniFile return false, yet the fields are still reset: the
      // interval goes back to its default and the force parameter to " -f".
      Assert.False(tOptions.LoadIniFile(TempFile()));
      Assert.Equal(ClassOptions.SHUTDOWN_INTERVAL_DEF_MINUTES, tOptions.m_iInterval);
      Assert.Equal(" -f", tOptions.m_sParamForce);

      string sFile = TempFile();
      // An unknown charset becomes "utf-8", and "ten" is not an integer, so the interval takes its
      // default while the load itself still returns true.
      File.WriteAllText(sFile, "CharsetInternal=no-such-charset\nInitialInterval=ten\n");
      Assert.True(tOptions.LoadIniFile(sFile));
      Assert.Equal("utf-8", tOptions.m_sCharsetInternal);
      Assert.Equal(ClassOptions.SHUTDOWN_INTERVAL_DEF_MINUTES, tOptions.m_iInterval);
    }

    [Fact]
    public void FontSizeIsKeptUnderAnotherCulture()
    {
      string sFile = TempFile();
      CultureInfo tCulture = Thread.CurrentThread.CurrentCulture;
      try
      {
        // de-DE writes a comma as decimal separator, so 9.75 survives only if the size is written
        // and parsed culture-independently; finally restores the culture for the other tests.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        ClassOptions tOptions = new ClassOptions();
        tOptions.m_fFontSize = 9.75f;
        tOptions.SaveIniFile(sFile);
        ClassOptions tLoaded = new ClassOptions();
        tLoaded.LoadIniFile(sFile);
        Assert.Equal(9.75f, tLoaded.m_fFontSize);
      }
      finally
      {
        Thread.CurrentThread.CurrentCulture = tCulture;
      }
    }

    [Fact]
    public void WarningColourIsKept()
    {
      string sFile = TempFile();
      string sBlue = "ColorWarning=" + Color.Blue.ToArgb();
      ClassOptions tOptions = new ClassOptions();
      tOptions.m_tFormColors.SetCustomColor("Warning", Color.Blue);
      tOptions.SaveIniFile(sFile);
      Assert.Contains(sBlue, File.ReadAllText(sFile));
      ClassOptions tLoaded = new ClassOptions();
      tLoaded.LoadIniFile(sFile);
      // Loading and saving again must carry the blue value through unchanged.
      tLoaded.SaveIniFile(sFile);
      Assert.Contains(sBlue, File.ReadAllText(sFile));

      // With no colour entry in the file, loading resets Warning from blue to its default, which
      // the saved file shows as red.
      File.WriteAllText(sFile, "InitialInterval=5\n");
      tOptions.LoadIniFile(sFile);
      tOptions.SaveIniFile(sFile);
      Assert.Contains("ColorWarning=" + Color.Red.ToArgb(), File.ReadAllText(sFile));
    }
  }
}
