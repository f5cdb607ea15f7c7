using System.Collections.Generic;
using System.Drawing;

namespace ShutdownProg
{
  // ClassFormColors
  // Form-Farben, nach Namen
  public class ClassFormColors
  {
    private Dictionary<string, Color> m_tColors; // Name -> Farbe

    // Konstruktor
    public ClassFormColors()
    {
      m_tColors = new Dictionary<string, Color>();
    }

    // benannte Farbe setzen bzw. hinzufuegen
    public void SetCustomColor(string sName, Color tColor)
    {
      m_tColors[sName] = tColor;
    }

    // Kopie mit den gleichen Farben erstellen
    public ClassFormColors CreateCopy()
    {
      ClassFormColors tCopy = new ClassFormColors();
      foreach (KeyValuePair<string, Color> tEntry in m_tColors)
      {
        tCopy.SetCustomColor(tEntry.Key, tEntry.Value);
      }
      return tCopy;
    }

    // Farben in eine Klasse ClassInit speichern (Schluessel "Color" + Name, Wert ARGB)
    public void SaveToClassInit(ref ClassInit tInit)
    {
      foreach (KeyValuePair<string, Color> tEntry in m_tColors)
      {
        tInit.EntryAddInt("Color" + tEntry.Key, tEntry.Value.ToArgb());
      }
    }

    // Farben der Defaults aus einer Klasse ClassInit laden - fehlender Schluessel gibt die Default-Farbe
    public void LoadFromClassInit(ClassInit tInit, ClassFormColors tDefault)
    {
      foreach (KeyValuePair<string, Color> tEntry in tDefault.m_tColors)
      {
        SetCustomColor(tEntry.Key, Color.FromArgb(tInit.EntryGetInt("Color" + tEntry.Key, tEntry.Value.ToArgb())));
      }
    }
  }
}
