/*
 * Builds the main window from stored settings and runs it. CreateMainForm first resolves the home
 * folders, then loads the ini file from the application folder, applies the font and the saved
 * position, and hooks FormClosing so position and settings are written back to that same path on
 * each close.
 */
using System;
using System.Windows.Forms;

namespace ShutdownProg
{
  public static class Program
  {
    // Programmstart
    [STAThread]
    public static void Main()
    {
      Application.Run(CreateMainForm(new ClassOptions()));
    }

    // Heimatordner und Einstellungen laden, Hauptfenster erstellen; beim Schliessen werden Position und Einstellungen gespeichert
    public static Form CreateMainForm(ClassOptions tOptions)
    {
      tOptions.InitHomeFolders(true);
      tOptions.m_sIniFile = tOptions.m_sAppDir + ClassOptions.SHUTDOWN_FILE;
      tOptions.LoadIniFile(tOptions.m_sIniFile);
      Form tForm = new Form();
      tForm.Text = ClassOptions.SHUTDOWN_CAPTION;
      tForm.StartPosition = FormStartPosition.Manual;
      // The form's own font is passed as the fallback, and the stored font is put on the form only
      // when m_bUseFontSettings is set.
      tOptions.m_tFont = tOptions.CreateFont(tOptions.m_sFontName, tOptions.m_fFontSize, tForm.Font);
      if (tOptions.m_bUseFontSettings == true)
      {
        tForm.Font = tOptions.m_tFont;
      }
      tOptions.m_tWindowPos.SetToForm(tForm);
      // ein minimiertes Fenster behaelt den bisherigen maximiert-Zustand
      tForm.FormClosing += (tSender, tArgs) =>
      {
        tOptions.m_tWindowPos.GetFromForm(tForm, tOptions.m_tWindowPos.Maximized);
        tOptions.SaveIniFile(tOptions.m_sIniFile);
      };
      return tForm;
    }
  }
}
