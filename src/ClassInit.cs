using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ShutdownProg
{
  // ClassInit
  // ini-Datei: flache Liste von key=value Zeilen, in der Reihenfolge des Hinzufuegens
  public class ClassInit
  {
    private List<string> m_saKeys; // Schluessel in Reihenfolge
    private Dictionary<string, string> m_tEntries; // Schluessel -> Wert
    private Encoding m_tEncoding; // Zeichensatz der Datei

    // Konstruktor
    // bCaseSensitive: true=Schluessel unterscheiden Gross-/Kleinschreibung, false=nicht
    public ClassInit(bool bCaseSensitive, string sCharset)
    {
      m_saKeys = new List<string>();
      m_tEntries = new Dictionary<string, string>(bCaseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);
      m_tEncoding = Encoding.GetEncoding(sCharset);
    }

    // alle Eintraege loeschen
    public void Clear()
    {
      m_saKeys.Clear();
      m_tEntries.Clear();
    }

    // String-Eintrag hinzufuegen bzw. ersetzen
    public void EntryAddString(string sKey, string sValue)
    {
      if (m_tEntries.ContainsKey(sKey) == false)
      {
        m_saKeys.Add(sKey);
      }
      m_tEntries[sKey] = sValue;
    }

    // Int-Eintrag hinzufuegen
    public void EntryAddInt(string sKey, int iValue)
    {
      EntryAddString(sKey, iValue.ToString(CultureInfo.InvariantCulture));
    }

    // Bool-Eintrag hinzufuegen (1 oder 0)
    public void EntryAddBool(string sKey, bool bValue)
    {
      EntryAddString(sKey, bValue ? "1" : "0");
    }

    // Float-Eintrag hinzufuegen
    public void EntryAddFloat(string sKey, float fValue)
    {
      EntryAddString(sKey, fValue.ToString("R", CultureInfo.InvariantCulture));
    }

    // String-Eintrag holen - fehlender Schluessel oder leerer Wert gibt den default
    public string EntryGetString(string sKey, string sDefault)
    {
      string sValue = EntryGetStringEmptyAllowed(sKey, sDefault);
      return (sValue == "") ? sDefault : sValue;
    }

    // String-Eintrag holen - nur ein fehlender Schluessel gibt den default
    public string EntryGetStringEmptyAllowed(string sKey, string sDefault)
    {
      string sValue;
      if (m_tEntries.TryGetValue(sKey, out sValue))
      {
        return sValue;
      }
      return sDefault;
    }

    // Int-Eintrag holen
    public int EntryGetInt(string sKey, int iDefault)
    {
      int iValue;
      if (int.TryParse(EntryGetString(sKey, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue))
      {
        return iValue;
      }
      return iDefault;
    }

    // Bool-Eintrag holen
    public bool EntryGetBool(string sKey, bool bDefault)
    {
      string sValue = EntryGetString(sKey, "");
      if (sValue == "1")
      {
        return true;
      }
      if (sValue == "0")
      {
        return false;
      }
      return bDefault;
    }

    // Float-Eintrag holen
    public float EntryGetFloat(string sKey, float fDefault)
    {
      float fValue;
      if (float.TryParse(EntryGetString(sKey, ""), NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
      {
        return fValue;
      }
      return fDefault;
    }

    // ini-Datei laden
    // bClearFirst: true=vorhandene Eintraege vor dem Laden loeschen
    // Rueckgabewert: true=geladen, false=Datei nicht gefunden bzw. nicht lesbar
    public bool LoadFromFile(string sFileName, bool bClearFirst)
    {
      if (bClearFirst == true)
      {
        Clear();
      }
      try
      {
        foreach (string sLine in File.ReadAllLines(sFileName, m_tEncoding))
        {
          int iPos = sLine.IndexOf('=');
          if (iPos > 0)
          {
            EntryAddString(sLine.Substring(0, iPos), sLine.Substring(iPos + 1));
          }
        }
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }

    // ini-Datei speichern
    // bAppend: true=an die Datei anhaengen, false=Datei ersetzen
    // Rueckgabewert: true=geschrieben, false=Fehler
    public bool SaveToFile(string sFileName, bool bAppend)
    {
      try
      {
        using (StreamWriter tWriter = new StreamWriter(sFileName, bAppend, m_tEncoding))
        {
          foreach (string sKey in m_saKeys)
          {
            tWriter.WriteLine(sKey + "=" + m_tEntries[sKey]);
          }
        }
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }
  }
}
