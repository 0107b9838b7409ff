using System;

namespace TDLanguageWriter
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            TDLanguageWriterWindow.Run();
        }
    }
}
