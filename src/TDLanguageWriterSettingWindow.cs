/*
 * Runs a modal settings dialog for the copy-text wrapper and for pulling a language file out of a
 * chosen program. Begin and end strings are previewed around the word TEXT and stored only on
 * Apply. The execute button picks a program and clears any MultiLanguage.xml beside it through
 * RenameFile. It then starts the program elevated with the command value and polls for that file.
 * Once the file is found, its path is kept and the open-file check box is enabled. One instance is
 * kept in a static field and reset on every showing.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;

using IOSystem;

using TDDraw;
using TDDrawUser;

namespace TDLanguageWriter
{
    public class TDLanguageWriterSettingWindow
    {
        //////////////////////////////////////////////////////////////////////////
        // 宣言
        //////////////////////////////////////////////////////////////////////////
        // 変数

        // ウィンドウ
        private static TDLanguageWriterSettingWindow MySettingWindow = null;
        private TDWindowUser MyWindow = null;
        private TDMainDialogControl MyMainControl = null;
        private TDPanelControl MyPanel = null;

        // 設定

        private TDLabelControl MyLabelCopyText = null;
        private TDLabelControl MyLabelCopyTextBegin = null;
        private TDLabelControl MyLabelCopyTextEnd = null;
        private TDLabelControl MyLabelCopyTextInfo = null;
        private TDLabelControl MyLabelExecute = null;
        private TDLabelControl MyLabelExecuteCommand = null;

        private TDImageStripControl MyImageStripCopyText = null;
        private TDValueControl MyValueCopyTextBegin = null;
        private TDValueControl MyValueCopyTextEnd = null;
        private TDValueControl MyValueExecute = null;

        private TDButtonControl MyButtonExecute = null;
        private TDButtonControl MyButtonApply = null;
        private TDButtonControl MyButtonCancel = null;

        private TDCheckedControl MyCheckedExecute = null;

        // メンバ

        private Size MyWindowSize = new Size();
        private Size MyWindowMinimumSize = new Size();

        private string[] MyLanguage = null;

        // 設定

        private TDSetting MySetting = null;

        /// <summary>
        /// Localized prefix of the preview label.
        /// </summary>
        private string MyTextCopyExample = null;

        /// <summary>
        /// Path of the MultiLanguage.xml found after a run; null until an export is seen in the
        /// current showing.
        /// </summary>
        private string MyXmlFilePath = null;
        /// <summary>
        /// Start folder for the file picker; updated and stored as soon as a program is chosen,
        /// even if the run then stops.
        /// </summary>
        private string MyExecuteFilePath = null;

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

        public TDLanguageWriterSettingWindow()
        {
            MyLanguage = TDLanguageWriterLanguage.LanguageWriterSettingWindowText;
            MyTextCopyExample = MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowTextCopyExample];
            // Replaced at once by InstallSetting, which uses the same executable path as its
            // fallback.
            MyExecuteFilePath = Application.ExecutablePath;

            // Order matters: the panel reads MySetting, and InstallMainControl adds its border to
            // the sizes the panel sets.
            InstallSetting();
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

        // 設定

        private void InstallSetting()
        {
            MySetting = TDSetting.GetModuleAlways("TDLanguageWriterSetting");

            MyExecuteFilePath = MySetting.GetString("ExecuteFilePath", Application.ExecutablePath);
        }

        // コントロール

        private void InstallPanelControl()
        {
            MyPanel = new TDPanelControl();

            TDDrawImage ImageStrip = TDGlobalSetting.ZoomImage(Properties.Resources.ImageLanguageWriterWindowSmall, Properties.Resources.ImageLanguageWriterWindowMiddle, Properties.Resources.ImageLanguageWriterWindowLarge, 20, 20);

            // Stored texts default to empty; UpdateApply compares against the same defaults.
            string TextBegin = MySetting.GetString("TextBegin", "");
            string TextEnd = MySetting.GetString("TextEnd", "");

            MyLabelCopyText = new TDLabelControl(true, TDControlStyle.NoFrame, MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelCopyText], MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelCopyText]);
            MyImageStripCopyText = new TDImageStripControl(true, TDDrawMode.Overlay, TDControlStyle.NoFrame, ImageStrip, new Size(20, 20), MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipImageCopyText]);
            MyImageStripCopyText.ImageStripIndex = 12;
            MyLabelCopyTextBegin = new TDLabelControl(true, TDControlStyle.NoFrame, MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelCopyTextBegin], MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelCopyTextBegin]);
            // Both text boxes hold strings, may be empty, and are 50 wide. Their lost-focus
            // handlers refresh the preview and Apply.
            MyValueCopyTextBegin = new TDValueControl(true, false, false, false, TypeCode.String, TextBegin, null, 50, null, null);
            MyValueCopyTextBegin.UseStringEmpty = true;
            MyValueCopyTextBegin.LostFocusEvent += ValueCopyTextBegin_LostFocusEvent;
            MyLabelCopyTextEnd = new TDLabelControl(true, TDControlStyle.NoFrame, MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelCopyTextEnd], MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelCopyTextEnd]);
            MyValueCopyTextEnd = new TDValueControl(true, false, false, false, TypeCode.String, TextEnd, null, 50, null, null);
            MyValueCopyTextEnd.UseStringEmpty = true;
            MyValueCopyTextEnd.LostFocusEvent += ValueCopyTextEnd_LostFocusEvent;
            // Preview text. Example: stored begin "[" and end "]" give the localized prefix
            // followed by [TEXT].
            MyLabelCopyTextInfo = new TDLabelControl(true, TDControlStyle.NoFrame, MyTextCopyExample + TextBegin + "TEXT" + TextEnd, null);

            MyLabelExecute = new TDLabelControl(true, TDControlStyle.NoFrame, MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelExecute], MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelExecute]);
            MyButtonExecute = new TDButtonControl(true, ImageStrip, new Size(20, 20), 0);
            MyButtonExecute.TipText = MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipButtonExecute];
            MyButtonExecute.ButtonClick += ButtonExecute_ButtonClick;
            MyLabelExecuteCommand = new TDLabelControl(true, TDControlStyle.NoFrame, MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelExecuteCommand], MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelExecuteCommand]);
            MyValueExecute = new TDValueControl();
            MyValueExecute.SetButtonVisible(false, false, false, false, true);
            // The command value defaults to MultiLanguage=Save and is passed to the chosen program
            // by ButtonExecute_ButtonClick.
            MyValueExecute.SetValue(true, false, false, TypeCode.String, "MultiLanguage=Save", null, 100, "MultiLanguage=Save", null);
            // The stored XmlFileOpen choice starts checked when nothing is stored. Install keeps
            // the box disabled until an export is found.
            MyCheckedExecute = new TDCheckedControl(true, MySetting.GetBoolean("XmlFileOpen", true), TDControlStyle.NoFrame, MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowCheckedExecute], MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipCheckedExecute]);
            MyCheckedExecute.CheckedChanged += CheckedExecute_CheckedChanged;

            MyButtonApply = new TDButtonControl(true, MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowButtonApply], 15);
            MyButtonApply.ButtonClick += Apply_ButtonClick;
            MyButtonCancel = new TDButtonControl(true, MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowButtonCancel], 15);
            MyButtonCancel.ButtonClick += Cancel_ButtonClick;


            // y runs down the rows; width sums the first row's items to give the window width.
            int y = 5;
            int width = 0;

            MyPanel.AddControl(true, MyImageStripCopyText, new Point(width, y), new Size(MyImageStripCopyText.Width, MyLabelCopyText.Height));
            width += MyImageStripCopyText.Width;
            MyPanel.AddControl(true, MyLabelCopyText, new Point(width, y), MyLabelCopyText.Size);
            width += MyLabelCopyText.Width + 10;
            MyPanel.AddControl(true, MyLabelCopyTextBegin, new Point(width, y), MyLabelCopyTextBegin.Size);
            width += MyLabelCopyTextBegin.Width;
            MyPanel.AddControl(true, MyValueCopyTextBegin, new Point(width, y), new Size(50, MyValueCopyTextBegin.Height));
            // Adds 60: the 50-wide begin box plus a 10 gap.
            width += 60;
            // The end label and box are placed from the right edge: the box 50 in, and the label a
            // further label width in. width still counts both for the total.
            MyPanel.AddControl(true, TDHorizontalAlignment.Right, TDVerticalAlignment.Top, MyLabelCopyTextEnd.Width + 50, y, MyLabelCopyTextEnd, MyLabelCopyTextEnd.Size);
            width += MyLabelCopyTextEnd.Width;
            MyPanel.AddControl(true, TDHorizontalAlignment.Right, TDVerticalAlignment.Top, 50, y, MyValueCopyTextEnd, new Size(50, MyValueCopyTextEnd.Height));
            width += 50;
            y += MyLabelCopyText.Height + 5;
            MyPanel.AddControl(true, 0, MyLabelCopyTextInfo, new Point(0, y), MyLabelCopyTextInfo.Height);
            y += MyLabelCopyTextInfo.Height + 15;

            MyPanel.AddControl(true, MyLabelExecute, new Point(0, y), MyLabelExecute.Size);
            y += MyLabelExecute.Height + 5;
            MyPanel.AddControl(true, MyButtonExecute, new Point(0, y), MyButtonExecute.Size);
            MyPanel.AddControl(true, MyLabelExecuteCommand, new Point(MyButtonExecute.Width, y), MyLabelExecuteCommand.Size);
            MyPanel.AddControl(true, 0, MyValueExecute, new Point(MyButtonExecute.Width + MyLabelExecuteCommand.Width, y), MyValueExecute.Height);
            y += MyLabelExecuteCommand.Height + 5;
            MyPanel.AddControl(true, MyCheckedExecute, new Point(0, y), MyCheckedExecute.Size);
            y += MyLabelExecuteCommand.Height + 15;

            // Apply and Cancel are both bottom-centered. Apply's offset is minus its own width and
            // Cancel's is zero.
            MyPanel.AddControl(true, TDHorizontalAlignment.Center, TDVerticalAlignment.Bottom, -MyButtonApply.Width, MyButtonApply.Height, MyButtonApply, MyButtonApply.Size);
            MyPanel.AddControl(true, TDHorizontalAlignment.Center, TDVerticalAlignment.Bottom, 0, MyButtonCancel.Height, MyButtonCancel, MyButtonCancel.Size);

            y += MyButtonApply.Height;

            // The window and its minimum get the same size. Example: image 20, copy label 80,
            // begin label 40 and end label 40 give 20+80+10+40+60+40+50 = 300 wide before the
            // border.
            MyWindowSize = new Size(width, y);
            MyWindowMinimumSize = new Size(width, y);
        }

        private void InstallMainControl()
        {
            MyMainControl = new TDMainDialogControl();
            MyMainControl.ClickEvent += MainControl_ClickEvent;
            MyMainControl.UseButtonApply = false;
            MyMainControl.UseButtonMaximum = false;
            MyMainControl.UseButtonMinimum = false;
            MyMainControl.UseSizable = false;
            // The region is refreshed after the frame flags change, and the constructor hands
            // MyMainControl.Region to the window.
            MyMainControl.UpdateRegion();

            // Both sizes from the panel gain the frame border.
            MyWindowSize.Width += MyMainControl.BorderSize.Width;
            MyWindowSize.Height += MyMainControl.BorderSize.Height;
            MyWindowMinimumSize.Width += MyMainControl.BorderSize.Width;
            MyWindowMinimumSize.Height += MyMainControl.BorderSize.Height;

            MyMainControl.ClientControl = MyPanel;
        }

        // 汎用

        /// <summary>
        /// 既存ファイルを除去可能にする
        /// </summary>
        /// <param name="FilePath">対象ファイル</param>
        /// <returns>ファイルが操作可能になった</returns>
        private bool RenameFile(string FilePath)
        {
            // The export target is MultiLanguage.xml in the chosen program's folder. Returning
            // true means no old file is left there for the polling in ButtonExecute_ButtonClick to
            // take for a new export.
            string Directory = IOFile.GetDirectoryName(FilePath);
            string NewPath = Directory + IOFile.DirectorySeparator + "MultiLanguage.xml";

            if (!IOFile.Exists(NewPath))
            {
                return true;
            }

            // Cancel stops the run; Yes deletes the file; No and any other answer keep it by
            // renaming it to a backup.
            switch (TDMessageLineWindow.ShowQuestion(MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageFileOverride], FilePath))
            {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.Yes:
                    // The old file goes, so that only a new export is found. One that cannot be
                    // deleted takes the way of No.
                    try
                    {
                        File.Delete(NewPath);
                        return true;
                    }
                    catch (Exception)
                    {
                    }
                    break;
                case DialogResult.No:
                default:
                    break;
            }

            // When IOFile.Override refuses the path, no rename is tried and the run stops with a
            // message.
            if (!IOFile.Override(NewPath))
            {
                TDMessageLineWindow.ShowInformation(MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageFileNoRename], FilePath);
                return false;
            }

            // A bare name: IOFile.Rename keeps the file in its folder.
            string BackupPath = "MultiLanguage Backup.xml";

            if (IOFile.Rename(BackupPath, NewPath))
            {
                return true;
            }

            // Numbered names from (1) to (9999) are tried in turn until a rename succeeds. If
            // every try fails, the user is told and the run stops.
            for (int i = 1; i < 10000; i++)
            {
                BackupPath = "MultiLanguage Backup(" + i + ").xml";

                if (IOFile.Rename(BackupPath, NewPath))
                {
                    return true;
                }
            }

            TDMessageLineWindow.ShowInformation(MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageFileNoRename], FilePath);

            return false;
        }

        // 参照

        private void Install()
        {
            // Each showing starts with no export known, so the check box and Apply stay disabled
            // until something changes.
            MyXmlFilePath = null;
            MyCheckedExecute.Enabled = false;
            MyButtonApply.Enabled = false;
            MyMainControl.DrawControl();
        }

        /// <summary>
        /// Apply is disabled only when both texts equal their stored values and the check box is
        /// disabled or unchecked. Example: texts unchanged, an export found and the box checked, so
        /// Apply is enabled and XmlFileOpen can be saved.
        /// </summary>
        private void UpdateApply()
        {
            string TextBegin = (string)MyValueCopyTextBegin.Value;
            string TextEnd = (string)MyValueCopyTextEnd.Value;

            if (TextBegin == MySetting.GetString("TextBegin", "") && TextEnd == MySetting.GetString("TextEnd", ""))
            {
                if (!MyCheckedExecute.Enabled || !MyCheckedExecute.Checked)
                {
                    MyButtonApply.Enabled = false;
                    MyButtonApply.DrawControl();

                    return;
                }
            }

            MyButtonApply.Enabled = true;
            MyButtonApply.DrawControl();
        }

        //////////////////////////////////////////////////////////////////////////
        // イベント
        //////////////////////////////////////////////////////////////////////////

        private void MainControl_ClickEvent(bool Down, TDWindowFieldType FieldType)
        {
            if (Down || FieldType != TDWindowFieldType.HelpButton)
            {
                return;
            }

            TDHelpReaderWindow.ShowDialog("LanguageWriter", "LanguageWriter.tdhr", null);
        }

        private void ButtonExecute_ButtonClick()
        {
            // Goes on only with exactly one chosen file; a null or multi-file result ends here.
            string[] Path = TDFileThumbnailWindow.ShowDialog(TDFileThumbnailAction.FileOpen, MyExecuteFilePath);

            if (Path == null || Path.Length != 1)
            {
                return;
            }

            MyExecuteFilePath = Path[0];
            // The path is stored at once, before RenameFile can stop the run.
            MySetting.SetString("ExecuteFilePath", Path[0]);

            if (!RenameFile(Path[0]))
            {
                return;
            }

            string Param = (string)MyValueExecute.Value;
            string Directory = IOFile.GetDirectoryName(Path[0]);
            string NewPath = Directory + IOFile.DirectorySeparator + "MultiLanguage.xml";

            // Quotes are stripped and then added once, so MultiLanguage=Save and
            // "MultiLanguage=Save" both become "MultiLanguage=Save".
            Param = Param.Trim('\"');
            Param = "\"" + Param + "\"";

            try
            {
                ProcessStartInfo Info = new ProcessStartInfo(Path[0], Param);
                // The runas verb asks Windows to start the program elevated. A refused prompt or a
                // failed start throws, and the error is shown.
                Info.Verb = "runas";

                Process.Start(Info);
            }
            catch (Exception ExceptionValue)
            {
                TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageExecuteNoRun], ExceptionValue.Message);

                return;
            }

            // Waits on the UI thread: one second, then up to ten checks 100 ms apart, about two
            // seconds in all. The started process itself is not awaited; only the file's
            // appearance counts.
            MyWindow.Cursor = Cursors.WaitCursor;

            Thread.Sleep(1000);

            for (int i = 0; i < 10; i++)
            {
                if (IOFile.Exists(NewPath))
                {
                    // When the file is found, its path is kept for Apply and the check box becomes
                    // usable. UpdateApply then enables Apply if the box is checked.
                    MyXmlFilePath = NewPath;
                    MyCheckedExecute.Enabled = true;
                    MyCheckedExecute.DrawControl();
                    UpdateApply();
                    MyWindow.Cursor = Cursors.Default;

                    return;
                }

                Thread.Sleep(100);
            }

            MyWindow.Cursor = Cursors.Default;

            // If no file appears within the wait, an error names the expected path and
            // MyXmlFilePath stays as it was.
            TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageExecuteNoExtracted], NewPath);
        }

        private void Apply_ButtonClick()
        {
            string TextBegin = (string)MyValueCopyTextBegin.Value;
            string TextEnd = (string)MyValueCopyTextEnd.Value;

            // Texts reach the settings only here; closing with Cancel leaves the stored values
            // unchanged.
            MySetting.SetString("TextBegin", TextBegin);
            MySetting.SetString("TextEnd", TextEnd);

            // An empty string, not null, is stored when no export has been found since the dialog
            // was shown.
            MySetting.SetString("XmlFilePath", MyXmlFilePath == null ? string.Empty : MyXmlFilePath);
            // XmlFileOpen is true only when an export was found in this showing and the box is
            // checked.
            MySetting.SetBoolean("XmlFileOpen", MyCheckedExecute.Enabled && MyCheckedExecute.Checked);

            // OK makes ShowDialog return true.
            MyWindow.Device.SetDialogResult(DialogResult.OK);
        }

        private void Cancel_ButtonClick()
        {
            MyWindow.Device.SetDialogResult(DialogResult.Cancel);
        }

        private void CheckedExecute_CheckedChanged(bool Checked)
        {
            UpdateApply();
        }

        private void ValueCopyTextBegin_LostFocusEvent(bool NewValue, object Value)
        {
            // Acts only when a new value is reported. The edited box's value comes from the event,
            // and the other box's from its current Value. Example: begin "<" and end ">" give the
            // prefix followed by <TEXT>.
            if (NewValue)
            {
                string TextBegin = (string)Value;
                string TextEnd = (string)MyValueCopyTextEnd.Value;

                MyLabelCopyTextInfo.Text = MyTextCopyExample + TextBegin + "TEXT" + TextEnd;
                MyLabelCopyTextInfo.DrawControl();

                UpdateApply();
            }
        }

        private void ValueCopyTextEnd_LostFocusEvent(bool NewValue, object Value)
        {
            // Same as the begin handler, with the event value taken as the end text.
            if (NewValue)
            {
                string TextBegin = (string)MyValueCopyTextBegin.Value;
                string TextEnd = (string)Value;

                MyLabelCopyTextInfo.Text = MyTextCopyExample + TextBegin + "TEXT" + TextEnd;
                MyLabelCopyTextInfo.DrawControl();

                UpdateApply();
            }
        }

        //////////////////////////////////////////////////////////////////////////
        // 定義
        //////////////////////////////////////////////////////////////////////////

        // 汎用

        public static bool ShowDialog()
        {
            // The first call builds the instance and keeps it. Every showing calls Install to
            // clear the previous export state.
            if (MySettingWindow != null)
            {
                MySettingWindow.Install();
            }
            else
            {
                MySettingWindow = new TDLanguageWriterSettingWindow();
                MySettingWindow.MyWindow.KeepAlive = true;
                MySettingWindow.Install();
            }

            // True only after Apply; Cancel gives false.
            if (MySettingWindow.MyWindow.ShowDialog() == DialogResult.OK)
            {
                return true;
            }

            return false;
        }
    }
}
