using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
  /// <summary>
  /// Reading of the strings data file. Its "#define NAME NUMBER" lines are the header that
  /// GetResourceID searches; its "NUMBER&lt;tab&gt;text" lines are the string table, where "\n"
  /// stands for a line break. Other lines are comments.
  /// </summary>
  partial class StringResource
  {
    private Dictionary<uint, string> stringTable;

    unsafe public int Open(string fileName)
    {
      StringBuilder header = new StringBuilder();

      if (!File.Exists(fileName))
      {
        return 1;
      }
      this.stringTable = new Dictionary<uint, string>();
      foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
      {
        int tab = line.IndexOf('\t');
        uint id;
        if (line.IndexOf("#define") == 0)
        {
          header.Append(line).Append('\n');
        }
        else if (tab > 0 && UInt32.TryParse(line.Substring(0, tab), out id))
        {
          this.stringTable[id] = line.Substring(tab + 1).Replace("\\n", "\n");
        }
      }
      this.strHeader = (sbyte*)Marshal.StringToHGlobalAnsi(header.ToString()).ToPointer();
      return 0;
    }

    /// <summary>
    /// The text of a numeric id; null when the table has none.
    /// </summary>
    public string GetString(uint resourceID)
    {
      string text;
      if (this.stringTable != null && this.stringTable.TryGetValue(resourceID, out text))
      {
        return text;
      }
      return null;
    }
  }
}
