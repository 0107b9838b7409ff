// Stand-in for the author's UI toolkit, written on Windows Forms: the zoom and the settings file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace TDDraw
{
    /// <summary>
    /// Global values and the settings file, which also holds every TDSetting module.
    /// </summary>
    public static class TDGlobalSetting
    {
        private static double MyZoom = 0;

        private static string MyDisplayISOLanguage = null;

        /// <summary>
        /// The UI culture's language unless the settings file names one.
        /// </summary>
        public static string DisplayISOLanguage
        {
            get
            {
                return MyDisplayISOLanguage ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            }
        }

        public static bool ShowWindow { get; private set; }

        public static bool UseRestart { get; private set; }

        private static string FilePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TDLanguageWriter", "Setting.xml");
            }
        }

        /// <summary>
        /// Screen DPI divided by 96.
        /// </summary>
        private static double Zoom
        {
            get
            {
                if (MyZoom == 0)
                {
                    MyZoom = 1;

                    try
                    {
                        using (Bitmap Image = new Bitmap(1, 1))
                        using (Graphics Graphics = Graphics.FromImage(Image))
                        {
                            MyZoom = Math.Max(1, Graphics.DpiX / 96.0);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return MyZoom;
            }
        }

        public static int ZoomInt32(int Value)
        {
            return (int)Math.Round(Value * Zoom);
        }

        public static Size ZoomSize(int Width, int Height)
        {
            return new Size(ZoomInt32(Width), ZoomInt32(Height));
        }

        public static Rectangle ZoomRectangleMin(int X, int Y, int Width, int Height)
        {
            return new Rectangle(ZoomInt32(X), ZoomInt32(Y), ZoomInt32(Width), ZoomInt32(Height));
        }

        /// <summary>
        /// Picks the small, middle or large strip for the zoom and scales it to cells of the
        /// zoomed cell size.
        /// </summary>
        public static TDDrawImage ZoomImage(Bitmap Small, Bitmap Middle, Bitmap Large, int Width, int Height)
        {
            Bitmap Image = Zoom <= 1.25 ? Small : Zoom <= 1.75 ? Middle : Large;
            double Factor = Zoom <= 1.25 ? 1 : Zoom <= 1.75 ? 1.5 : 2;
            Size CellSize = ZoomSize(Width, Height);
            int Count = Math.Max(1, Image.Width / Math.Max(1, (int)Math.Round(Width * Factor)));

            if (Image.Width != CellSize.Width * Count || Image.Height != CellSize.Height)
            {
                Image = new Bitmap(Image, new Size(CellSize.Width * Count, CellSize.Height));
            }

            return new TDDrawImage(Image, CellSize);
        }

        public static void LoadValues()
        {
            XmlDocument Document = new XmlDocument();
            Document.XmlResolver = null;

            try
            {
                Document.Load(FilePath);
            }
            catch (Exception)
            {
                return;
            }

            XmlElement Root = Document.DocumentElement;

            if (Root.HasAttribute("DisplayISOLanguage"))
            {
                MyDisplayISOLanguage = Root.GetAttribute("DisplayISOLanguage");
            }

            ShowWindow = Root.GetAttribute("ShowWindow") == true.ToString();
            UseRestart = Root.GetAttribute("UseRestart") == true.ToString();

            foreach (XmlNode Node in Root.ChildNodes)
            {
                XmlElement ModuleElement = Node as XmlElement;

                if (ModuleElement == null)
                {
                    continue;
                }

                TDSetting Module = TDSetting.GetModuleAlways(ModuleElement.GetAttribute("Name"));

                foreach (XmlNode ValueNode in ModuleElement.ChildNodes)
                {
                    XmlElement ValueElement = ValueNode as XmlElement;

                    if (ValueElement != null)
                    {
                        Module.Values[ValueElement.GetAttribute("Key")] = ValueElement.GetAttribute("Value");
                    }
                }
            }
        }

        public static void SaveValues()
        {
            XmlDocument Document = new XmlDocument();
            XmlElement Root = Document.CreateElement("Setting");
            if (MyDisplayISOLanguage != null)
            {
                Root.SetAttribute("DisplayISOLanguage", MyDisplayISOLanguage);
            }

            Root.SetAttribute("ShowWindow", ShowWindow.ToString());
            Root.SetAttribute("UseRestart", UseRestart.ToString());
            Document.AppendChild(Root);

            foreach (KeyValuePair<string, TDSetting> Module in TDSetting.Modules)
            {
                XmlElement ModuleElement = Document.CreateElement("Module");
                ModuleElement.SetAttribute("Name", Module.Key);
                Root.AppendChild(ModuleElement);

                foreach (KeyValuePair<string, string> Value in Module.Value.Values)
                {
                    XmlElement ValueElement = Document.CreateElement("Value");
                    ValueElement.SetAttribute("Key", Value.Key);
                    ValueElement.SetAttribute("Value", Value.Value);
                    ModuleElement.AppendChild(ValueElement);
                }
            }

            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            Document.Save(FilePath);
        }
    }

    /// <summary>
    /// One named group of stored values; numbers are kept in the invariant culture.
    /// </summary>
    public class TDSetting
    {
        internal static Dictionary<string, TDSetting> Modules = new Dictionary<string, TDSetting>();

        internal Dictionary<string, string> Values = new Dictionary<string, string>();

        public static TDSetting GetModuleAlways(string Name)
        {
            TDSetting Module;

            if (!Modules.TryGetValue(Name, out Module))
            {
                Module = new TDSetting();
                Modules[Name] = Module;
            }

            return Module;
        }

        public int GetInt32(string Key, int Minimum, int Maximum, int Default)
        {
            int Value;

            if (!Values.ContainsKey(Key) || !int.TryParse(Values[Key], NumberStyles.Integer, CultureInfo.InvariantCulture, out Value))
            {
                return Default;
            }

            return Math.Min(Maximum, Math.Max(Minimum, Value));
        }

        public double GetDouble(string Key, double Minimum, double Maximum, double Default)
        {
            double Value;

            if (!Values.ContainsKey(Key) || !double.TryParse(Values[Key], NumberStyles.Float, CultureInfo.InvariantCulture, out Value))
            {
                return Default;
            }

            return Math.Min(Maximum, Math.Max(Minimum, Value));
        }

        public string GetString(string Key, string Default)
        {
            return Values.ContainsKey(Key) ? Values[Key] : Default;
        }

        public bool GetBoolean(string Key, bool Default)
        {
            bool Value;

            return Values.ContainsKey(Key) && bool.TryParse(Values[Key], out Value) ? Value : Default;
        }

        public void SetInt32(string Key, int Value)
        {
            Values[Key] = Value.ToString(CultureInfo.InvariantCulture);
        }

        public void SetDouble(string Key, double Value)
        {
            Values[Key] = Value.ToString("R", CultureInfo.InvariantCulture);
        }

        public void SetString(string Key, string Value)
        {
            Values[Key] = Value;
        }

        public void SetBoolean(string Key, bool Value)
        {
            Values[Key] = Value.ToString();
        }
    }
}
