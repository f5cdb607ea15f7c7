/*
 * Unit tests for ClassOptions helpers: building the shutdown command line, checking a charset
 * name, DPI scaling, font creation, starting a process, and applying or reading back a window
 * position. Each test starts from a fresh ClassOptions with default values. ShutdownCommand and
 * WindowPosition change fields or the form between asserts, so later asserts depend on the earlier
 * steps.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ShutdownProg
{
  public class OptionsTests
  {
    // Dateiname und Argumente holen
    private static string[] Arguments(ClassOptions tOptions, bool bReboot, bool bHibernate, bool bForce)
    {
      string sFileName = null;
      string sArguments = null;
      tOptions.GetArguments(ref sFileName, ref sArguments, bReboot, bHibernate, bForce);
      return new string[] { sFileName, sArguments };
    }

    [Fact]
    public void ShutdownCommand()
    {
      ClassOptions tOptions = new ClassOptions();
      Assert.Equal(new[] { "cmd", "/C shutdown -s" }, Arguments(tOptions, false, false, false));
      Assert.Equal(new[] { "cmd", "/C shutdown -h" }, Arguments(tOptions, false, true, false));
      // With reboot and hibernate both true, only "-r" appears, and force appends "-f".
      Assert.Equal(new[] { "cmd", "/C shutdown -r -f" }, Arguments(tOptions, true, true, true));
      // Empty exe and command fields fall back to the defaults, so the result matches the first
      // case.
      tOptions.m_sExeFile = "";
      tOptions.m_sCommand = "";
      Assert.Equal(new[] { "cmd", "/C shutdown -s" }, Arguments(tOptions, false, false, false));
      // In command-only mode the whole command goes into the file-name slot and the arguments are
      // empty.
      tOptions.m_bExecuteCommandOnly = true;
      Assert.Equal(new[] { "/C shutdown -s", "" }, Arguments(tOptions, false, false, false));
    }

    [Fact]
    public void CheckCharset()
    {
      ClassOptions tOptions = new ClassOptions();
      Assert.Equal("", tOptions.CheckCharset(""));
      Assert.Equal("iso-8859-1", tOptions.CheckCharset("iso-8859-1"));
      // An unknown charset name becomes "utf-8", while an empty name is returned unchanged.
      Assert.Equal("utf-8", tOptions.CheckCharset("no-such-charset"));
    }

    [Fact]
    public void CalcDPIValue()
    {
      ClassOptions tOptions = new ClassOptions();
      // At this DPI value 800 scales by 1.5 to 1200, and at the default DPI it stays 800.
      tOptions.m_iDPIValue = 144;
      Assert.Equal(1200, tOptions.CalcDPIValue(800));
      tOptions.m_iDPIValue = ClassOptions.SHUTDOWN_DEF_DPI;
      Assert.Equal(800, tOptions.CalcDPIValue(800));
    }

    [Fact]
    public void CreateFont()
    {
      ClassOptions tOptions = new ClassOptions();
      Font tDefault = SystemFonts.MenuFont;
      Assert.Equal(14f, tOptions.CreateFont(tDefault.Name, 14f, tDefault).Size);
      // Size 0 returns the passed fallback font object itself, not a new font.
      Assert.Same(tDefault, tOptions.CreateFont(tDefault.Name, 0f, tDefault));
    }

    [Fact]
    public void StartProcess()
    {
      ClassOptions tOptions = new ClassOptions();
      // Starting an existing program gives true, and a missing one gives false instead of an
      // exception.
      Assert.True(tOptions.StartProcess("/bin/true"));
      Assert.False(tOptions.StartProcess("/no/such/program"));
    }

    [Fact]
    public void WindowPosition()
    {
      Form tForm = new Form();
      tForm.StartPosition = FormStartPosition.Manual;
      ClassOptions.ClassFormPosition tPos = new ClassOptions.ClassFormPosition(40, 50, 300, 200, true);
      tPos.SetToForm(tForm);
      ClassOptions.ClassFormPosition tBack = new ClassOptions.ClassFormPosition();
      // Passing false still yields Maximized true because SetToForm maximized the form, and the
      // bounds read back are the 40,50,300,200 given, not the maximized size.
      tBack.GetFromForm(tForm, false);
      Assert.Equal(new Rectangle(40, 50, 300, 200), new Rectangle(tBack.Left, tBack.Top, tBack.Width, tBack.Height));
      Assert.True(tBack.Maximized);
      tForm.WindowState = FormWindowState.Normal;
      tForm.Show();

      Rectangle tArea = SystemInformation.WorkingArea;
      // A position far off screen is replaced by centering the 300x200 window in the working area.
      tPos = new ClassOptions.ClassFormPosition(-5000, -5000, 300, 200, false);
      tPos.SetToForm(tForm);
      Assert.Equal(new Point((tArea.Width - 300) / 2, (tArea.Height - 200) / 2), tForm.Location);

      // A 40x40 size is not applied: the form keeps its previous centered left and width 300.
      tPos = new ClassOptions.ClassFormPosition(10, 10, 40, 40, false);
      tPos.SetToForm(tForm);
      Assert.Equal((tArea.Width - 300) / 2, tForm.Left);
      Assert.Equal(300, tForm.Width);
      tForm.Close();
    }
  }
}
