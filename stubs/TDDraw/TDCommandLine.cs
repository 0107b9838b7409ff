// Stand-in for the author's UI toolkit, written on Windows Forms: the program's arguments.
using System;
using System.Collections.Generic;
using System.IO;

namespace TDDraw
{
    /// <summary>
    /// Name=Value pairs, a file path, and bare words taken as flags.
    /// </summary>
    public class TDCommandLine
    {
        private Dictionary<string, string> MyValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private List<string> MyFlags = new List<string>();

        public TDCommandLine()
        {
            string[] Arguments = Environment.GetCommandLineArgs();

            for (int i = 1; i < Arguments.Length; i++)
            {
                string Argument = Arguments[i].Trim('\"');
                int Index = Argument.IndexOf('=');

                if (Index > 0)
                {
                    MyValues[Argument.Substring(0, Index)] = Argument.Substring(Index + 1);
                }
                else if (File.Exists(Argument) || Argument.Contains(".") || Argument.IndexOfAny(new char[] { '/', '\\' }) >= 0)
                {
                    FilePath = Path.GetFullPath(Argument);
                }
                else if (Argument != string.Empty)
                {
                    MyFlags.Add(Argument);
                }
            }
        }

        public string FilePath { get; private set; }

        public string GetValueString(string Name, string Default)
        {
            string Value;

            return MyValues.TryGetValue(Name, out Value) ? Value : Default;
        }

        public bool ContainsValue(string Name)
        {
            return MyFlags.Exists(Flag => string.Equals(Flag, Name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
