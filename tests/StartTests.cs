/*
 * Tests program start and the storage folders, with XDG_CONFIG_HOME pointed at a fresh temp folder
 * so no real settings are read or written. Parallel runs are switched off because the environment
 * variable is shared by the whole process and each test sets it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShutdownProg
{
  public class StartTests
  {
    // Speicherordner auf einen neuen temporaeren Ordner umlenken
    public static string UseTempConfigHome()
    {
      // A new folder per call means each test starts with no ini file and so with default
      // settings.
      string sDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(sDir);
      Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sDir);
      return sDir;
    }

    [Fact]
    public void ClosingTheMainWindowSavesItsPosition()
    {
      string sConfig = UseTempConfigHome();
      ClassOptions tOptions = new ClassOptions();
      // CreateMainForm resolves the folders under the redirected config home and loads defaults,
      // as no ini file exists there yet.
      Form tForm = Program.CreateMainForm(tOptions);
      Assert.Equal("ToolVendor Shutdown", tForm.Text);
      tForm.Show();
      tForm.SetBounds(120, 130, 300, 200);
      // Closing raises FormClosing, which stores the bounds and writes ShutdownProg.ini in the
      // application folder.
      tForm.Close();
      string sIni = File.ReadAllText(Path.Combine(sConfig, "ToolVendor", "Shutdown", "ShutdownProg.ini"));
      Assert.Contains("WinPosLeft=120", sIni);
      Assert.Contains("WinPosTop=130", sIni);
      Assert.Contains("WinPosWidth=300", sIni);
      Assert.Contains("WinPosHeight=200", sIni);
    }

    [Fact]
    public void StorageFolderAndInstallationRecord()
    {
      string sConfig = UseTempConfigHome();
      ClassOptions tOptions = new ClassOptions();
      // The application folder is created under the config home and ends with a separator, and
      // this folder is not flagged as user-defined storage.
      tOptions.InitHomeFolders(false);
      string sAppDir = Path.Combine(sConfig, "ToolVendor", "Shutdown") + Path.DirectorySeparatorChar;
      Assert.Equal(sAppDir, tOptions.m_sAppDir);
      Assert.True(Directory.Exists(sAppDir));
      Assert.False(tOptions.m_bUserDefStorage);

      string sInfo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ToolVendor", "Shutdown", "Installation.ini");
      Directory.CreateDirectory(Path.GetDirectoryName(sInfo));
      File.WriteAllText(sInfo, "Version=old\nInstallDate=2000-01-01 00:00:00\n");
      // A record with another version is rewritten with the current version and a new install
      // date.
      tOptions.CreateInfoFile();
      Assert.Contains("Version=" + ClassOptions.SHUTDOWN_VERSION, File.ReadAllText(sInfo));
      Assert.DoesNotContain("2000-01-01", File.ReadAllText(sInfo));
      File.WriteAllText(sInfo, "Version=" + ClassOptions.SHUTDOWN_VERSION + "\nInstallDate=2000-01-01 00:00:00\n");
      // With the current version already recorded, the file stays as it is and the old install
      // date remains.
      tOptions.CreateInfoFile();
      Assert.Contains("InstallDate=2000-01-01 00:00:00", File.ReadAllText(sInfo));
    }
  }
}
