/*
 * Shows a modal picker of two-letter languages taken from the .NET neutral cultures, in two modes
 * chosen by toolbar buttons. The add mode lists languages not yet in the caller's dictionary, and
 * the default mode lists those already in it. The first ShowDialog call builds one instance and
 * keeps it in a static field. Each call installs the caller's args and resets to the add mode. A
 * row click, on release, writes the chosen code into the args as InstallLetter or DefaultLetter,
 * sets the other to null, and closes with OK. Window size is read from and saved to the module's
 * settings.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;

using IOSystem;

using TDDraw;
using TDDrawUser;

namespace TDLanguageWriter
{
    /// <summary>
    /// Carries data both ways: the caller fills DefaultLetter and LanguageDictionary, whose keys
    /// are matched against two-letter ISO codes, and the dialog writes the chosen code back.
    /// </summary>
    public class TDLanguageWriterLanguageWindowArgs
    {
        public Dictionary<string, XmlElement> LanguageDictionary = null;
        /// <summary>
        /// Set by a row click in the add mode; set to null by a click in the default mode.
        /// </summary>
        public string InstallLetter = null;
        /// <summary>
        /// Input: the code marked in the default list. Output: the code clicked in the default
        /// mode, or null after a click in the add mode.
        /// </summary>
        public string DefaultLetter = null;

        public TDLanguageWriterLanguageWindowArgs(string DefaultLetter, Dictionary<string, XmlElement> LanguageDictionary)
        {
            this.DefaultLetter = DefaultLetter;
            this.LanguageDictionary = LanguageDictionary;
        }
    }

    public class TDLanguageWriterLanguageWindow
    {
        //////////////////////////////////////////////////////////////////////////
        // 宣言
        //////////////////////////////////////////////////////////////////////////

        private const int Symbol_Create = 0;
        /// <summary>
        /// Tool button IDs, given when the buttons are added and matched again in
        /// MainControl_ToolClickEvent.
        /// </summary>
        private const int Symbol_Default = 1;

        //////////////////////////////////////////////////////////////////////////
        // 変数
        //////////////////////////////////////////////////////////////////////////

        // ウィンドウ
        private static TDLanguageWriterLanguageWindow MyLanguageWindow = null;
        private TDWindowUser MyWindow = null;
        private TDMainFrameControl MyMainControl = null;

        // 言語リスト

        private TDMainToolItem MyToolCreate = null;
        private TDMainToolItem MyToolDefault = null;

        private TDPanelControl MyPanel = null;
        private TDColumnControl MyColumn = null;

        // メンバ
        private Size MyWindowSize = new Size();
        private Size MyWindowMinimumSize = new Size();

        /// <summary>
        /// Localized UI texts, indexed by the TDLanguageWriterLanguage constants.
        /// </summary>
        private string[] MyLanguage = null;

        // 設定
        private TDSetting MySetting = null;

        /// <summary>
        /// Neutral cultures keyed by two-letter ISO code. Built once per instance and filtered
        /// against the caller's dictionary on each list refresh.
        /// </summary>
        private Dictionary<string, CultureInfo> MyLanguageDictionary = null;

        /// <summary>
        /// Args of the current showing; row clicks write into it, and the close handler sets it to
        /// null.
        /// </summary>
        private TDLanguageWriterLanguageWindowArgs MyArgs = null;

        public TDWindowUser WindowUser
        {
            get
            {
                return MyWindow;
            }
        }

        //////////////////////////////////////////////////////////////////////////
        // 構築
        //////////////////////////////////////////////////////////////////////////
        // コンストラクタ

        public TDLanguageWriterLanguageWindow()
        {
            MyLanguage = TDLanguageWriterLanguage.LanguageWriterLanguageWindowText;
            MySetting = TDSetting.GetModuleAlways("TDLanguageWriterLanguageWindow");
            MyLanguageDictionary = new Dictionary<string, CultureInfo>();

            // Only codes of exactly two characters are kept, and the first culture seen for a code
            // wins, so each key maps to one CultureInfo.
            foreach (CultureInfo Info in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                if (Info.TwoLetterISOLanguageName.Length == 2 && Info.IsNeutralCulture && !MyLanguageDictionary.ContainsKey(Info.TwoLetterISOLanguageName))
                {
                    MyLanguageDictionary[Info.TwoLetterISOLanguageName] = Info;
                }
            }

            // The panel must come first: InstallMainControl reads MyColumn.ImageStrip, adds its
            // border to the size the panel sets, and hosts MyPanel.
            InstallPanelControl();
            InstallMainControl();

            MyWindow = new TDWindowUser("");
            MyWindow.ShowIcon = false;
            MyWindow.ShowInTaskbar = false;
            MyWindow.Device.MainControl = MyMainControl;
            MyWindow.Device.MinimumSize = MyWindowMinimumSize;
            MyWindow.Device.Region = MyMainControl.Region;
            MyWindow.Device.ResizeWindow(0, 0, MyWindowSize.Width, MyWindowSize.Height);
        }

        // コントロール

        private void InstallMainControl()
        {
            MyMainControl = new TDMainFrameControl(true, true, false, false, 200);
            MyMainControl.UseButtonMaximum = false;
            MyMainControl.UseButtonMinimum = false;
            MyMainControl.UseButtonApply = false;

            MyMainControl.CloseEvent += MainControl_CloseEvent;
            MyMainControl.ClickEvent += MainControl_ClickEvent;
            MyMainControl.ToolClickEvent += MainControl_ToolClickEvent;
            MyMainControl.ToolImage = MyColumn.ImageStrip;
            MyMainControl.ToolImageSize = TDGlobalSetting.ZoomSize(20, 20);
            // Both tools are group buttons; Column_SelectEvent later reads MyToolCreate.Select to
            // tell which mode is active.
            MyToolCreate = MyMainControl.AddToolImageTextGroupButton(true, true, Symbol_Create, 0, 0, MyLanguage[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonInstall], 0xFFD45714, MyLanguage[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonInstallTip]);
            MyToolDefault = MyMainControl.AddToolImageTextGroupButton(true, true, Symbol_Default, 1, 0, MyLanguage[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonDefault], 0xFFD45714, MyLanguage[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonDefaultTip]);

            // The size starts as the panel's content size and gains the frame border before any
            // stored size is applied.
            MyWindowSize.Width += MyMainControl.BorderSize.Width;
            MyWindowSize.Height += MyMainControl.BorderSize.Height;
            MyWindowMinimumSize = MyMainControl.MinimumSize;
            // Stored width and height are read with the frame minimum and 16000 as bounds and the
            // computed size as fallback.
            MyWindowSize.Width = MySetting.GetInt32("WindowWidth", MyWindowMinimumSize.Width, 16000, MyWindowSize.Width);
            MyWindowSize.Height = MySetting.GetInt32("WindowHeight", MyWindowMinimumSize.Height, 16000, MyWindowSize.Height);
            MyWindowSize = TDWindowUser.GetReferenceWindowSize(MyWindowSize, MyWindowMinimumSize, 50);

            MyMainControl.MainControl = MyPanel;
        }

        private void InstallPanelControl()
        {
            MyPanel = new TDPanelControl();

            MyColumn = new TDColumnControl();
            MyColumn.SelectEvent += Column_SelectEvent;
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.SortAble, MyLanguage[TDLanguageWriterLanguage.LanguageWriterLanguageWindowColumnName], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.SortAble, MyLanguage[TDLanguageWriterLanguage.LanguageWriterLanguageWindowColumnLetter], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, MyLanguage[TDLanguageWriterLanguage.LanguageWriterLanguageWindowColumnDefault], null));
            int Zoom = TDGlobalSetting.ZoomInt32(20);
            MyColumn.ImageStrip = TDGlobalSetting.ZoomImage(Properties.Resources.ImageLanguageWriterLanguageWindowSmall, Properties.Resources.ImageLanguageWriterLanguageWindowMiddle, Properties.Resources.ImageLanguageWriterLanguageWindowLarge, 20, 20);
            // Centers the image vertically in each row. With Zoom 20 and RowHeight 28 it sits (28
            // - 20) / 2 = 4 pixels down, one Zoom in from the left.
            MyColumn.ImageStripRect = new Rectangle(Zoom, (MyColumn.RowHeight - Zoom) / 2, Zoom, Zoom);
            MyColumn.ImageStripMode = TDDrawMode.Weight;

            MyColumn.ColumnAutoSize();
            MyColumn.UpdateAutoSize();
            MyColumn.UpdateList();

            int LineSize = TDGlobalSetting.ZoomInt32(5);
            MyPanel.AddControl(true, LineSize, LineSize, LineSize, LineSize, MyColumn);
            // Initial content size: 400 scaled units wide, and the header plus twenty rows high.
            MyWindowSize = new Size(TDGlobalSetting.ZoomInt32(400), MyColumn.ColumnHeight + MyColumn.RowHeight * 20);
        }

        /// <summary>
        /// Builds one row: display name, code, and a third cell that holds image 1 only when Letter
        /// equals the code. A null Letter, as in the add mode, marks no row.
        /// </summary>
        private TDRowItem MakeRowItem(string Letter, CultureInfo Info)
        {
            TDRowItem NewRow = new TDRowItem(Info.TwoLetterISOLanguageName);
            NewRow.AddRowSelectableText(Info.DisplayName);
            NewRow.AddRowSelectableText(Info.TwoLetterISOLanguageName);

            if (Letter == null || Letter != Info.TwoLetterISOLanguageName)
            {
                NewRow.AddRowSelectableEmpty();
            }
            else
            {
                NewRow.AddRowSelectableImage(null, 1);
            }

            return NewRow;
        }

        /// <summary>
        /// Add mode: lists every known neutral language whose code is not yet a key of the caller's
        /// dictionary, sorted by the name column. The list is empty if the dictionary already has
        /// all of them.
        /// </summary>
        private void InstallCreate(Dictionary<string, XmlElement> LanguageDictionary)
        {
            MyColumn.ClearRowList();

            foreach (CultureInfo Info in MyLanguageDictionary.Values)
            {
                if (!LanguageDictionary.ContainsKey(Info.TwoLetterISOLanguageName))
                {
                    MyColumn.AddRowItem(MakeRowItem(null, Info));
                }
            }

            MyColumn.ColumnAutoSize();
            MyColumn.UpdateAutoSize();
            MyColumn.SortRowList(0);
            MyColumn.UpdateList();
            MyMainControl.DrawControl();
        }

        /// <summary>
        /// Default mode: the complement of InstallCreate. Lists only codes the caller already has,
        /// with Letter marked in the third column.
        /// </summary>
        private void InstallDefault(string Letter, Dictionary<string, XmlElement> LanguageDictionary)
        {
            MyColumn.ClearRowList();

            foreach (CultureInfo Info in MyLanguageDictionary.Values)
            {
                if (LanguageDictionary.ContainsKey(Info.TwoLetterISOLanguageName))
                {
                    MyColumn.AddRowItem(MakeRowItem(Letter, Info));
                }
            }

            MyColumn.ColumnAutoSize();
            MyColumn.UpdateAutoSize();
            MyColumn.SortRowList(0);
            MyColumn.UpdateList();
            MyMainControl.DrawControl();
        }

        //////////////////////////////////////////////////////////////////////////
        // 参照
        //////////////////////////////////////////////////////////////////////////

        private void Install(TDLanguageWriterLanguageWindowArgs Args)
        {
            MyArgs = Args;
            // Each showing starts in the add mode, whatever mode was left at the last close.
            MyToolCreate.Select = true;
            MyToolDefault.Select = false;

            InstallCreate(Args.LanguageDictionary);
        }

        //////////////////////////////////////////////////////////////////////////
        // イベント
        //////////////////////////////////////////////////////////////////////////

        private void MainControl_CloseEvent()
        {
            // The stored size is read only when an instance is constructed, so later showings of
            // the kept instance keep the current window size.
            MySetting.SetInt32("WindowWidth", MyWindow.Device.Width);
            MySetting.SetInt32("WindowHeight", MyWindow.Device.Height);
            MyArgs = null;
        }

        private void MainControl_ClickEvent(bool Down, TDWindowFieldType FieldType)
        {
            // Help opens on release of the help button only; other frame clicks are ignored.
            if (Down || FieldType != TDWindowFieldType.HelpButton)
            {
                return;
            }

            TDHelpReaderWindow.ShowDialog("LanguageWriter", "LanguageWriter.tdhr", null);
        }

        private void MainControl_ToolClickEvent(bool Down, TDMainToolItem Item, int ID)
        {
            // Acts on release only, so one click switches the list once.
            if (Down)
            {
                return;
            }

            switch (ID)
            {
                case Symbol_Create:
                    InstallCreate(MyArgs.LanguageDictionary);

                    break;
                case Symbol_Default:
                    InstallDefault(MyArgs.DefaultLetter, MyArgs.LanguageDictionary);

                    break;
            }
        }

        private void Column_SelectEvent(TDColumnControl Control, bool Down, MouseButtons Button, int RowIndex, TDRowItem RowItem, int SubIndex, TDRowSubItem SubItem)
        {
            if (Down)
            {
                return;
            }

            // The mode decides which output gets the code, and the other is set to null so the
            // caller can tell the outcomes apart. Example: clicking the "fr" row in the add mode
            // leaves InstallLetter "fr" and DefaultLetter null.
            if (MyToolCreate.Select)
            {
                MyArgs.DefaultLetter = null;
                MyArgs.InstallLetter = (string)RowItem.Tag;
            }
            else
            {
                MyArgs.DefaultLetter = (string)RowItem.Tag;
                MyArgs.InstallLetter = null;
            }

            // Row clicks are the only place in this class that set OK, which makes ShowDialog
            // return true.
            MyWindow.Device.SetDialogResult(DialogResult.OK);
        }

        //////////////////////////////////////////////////////////////////////////
        // 定義
        //////////////////////////////////////////////////////////////////////////

        // 汎用

        public static bool ShowDialog(TDLanguageWriterLanguageWindowArgs Args)
        {
            // The first call builds the window and keeps it; later calls reuse it and only
            // reinstall the args.
            if (MyLanguageWindow != null)
            {
                MyLanguageWindow.Install(Args);
            }
            else
            {
                MyLanguageWindow = new TDLanguageWriterLanguageWindow();
                MyLanguageWindow.MyWindow.KeepAlive = true;
                MyLanguageWindow.Install(Args);
            }

            if (MyLanguageWindow.MyWindow.ShowDialog() == DialogResult.OK)
            {
                return true;
            }

            return false;
        }
    }
}
