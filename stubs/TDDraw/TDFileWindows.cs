// Stand-in for the author's UI toolkit, written on Windows Forms: the windows that choose a file to open or save.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TDDraw
{
    public static class TDFileThumbnailWindow
    {
        /// <summary>
        /// Chooses one file, starting in the folder of StartPath; null when cancelled.
        /// </summary>
        public static string[] ShowDialog(TDFileThumbnailAction Action, string StartPath)
        {
            string Start = File.Exists(StartPath) ? Path.GetFullPath(StartPath) : String.Empty;
            string Folder = StartFolder(StartPath);

            using (Form Window = TDDialogForm.CreateForm("TDFileThumbnailWindow", TDFileThumbnailLanguage.FileThumbnailText[TDFileThumbnailLanguage.FileThumbnailTitleOpen]))
            {
                TableLayoutPanel Table = TDDialogForm.CreateTable(2);
                TextBox PathBox = CreatePathBox(Table, Start);
                ListBox FileList = new ListBox();
                FileList.Size = new Size(480, 240);
                Table.Controls.Add(FileList, 0, 1);
                Table.SetColumnSpan(FileList, 2);
                TDDialogForm.AddButtons(Window, Table, 2, DialogResult.OK, DialogResult.Cancel);
                Window.Controls.Add(Table);
                ShowFolder(FileList, Folder);
                FileList.SelectedIndexChanged += delegate
                {
                    if (FileList.SelectedItem != null)
                    {
                        PathBox.Text = Path.Combine(Folder, FileList.SelectedItem.ToString());
                    }
                };
                FileList.DoubleClick += delegate
                {
                    Window.AcceptButton.PerformClick();
                };
                Window.FormClosing += delegate(object Sender, FormClosingEventArgs Closing)
                {
                    if (Window.DialogResult != DialogResult.OK)
                    {
                        return;
                    }
                    // A folder is opened in the list; FileOpen also wants the file to exist.
                    string FilePath = Path.Combine(Folder, PathBox.Text.Trim());
                    if (PathBox.Text.Trim().Length != 0 && Directory.Exists(FilePath))
                    {
                        Folder = StartFolder(FilePath);
                        ShowFolder(FileList, Folder);
                        PathBox.Text = Folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        PathBox.SelectionStart = PathBox.Text.Length;
                    }
                    Closing.Cancel = PathBox.Text.Trim().Length == 0 || Directory.Exists(FilePath) || (Action == TDFileThumbnailAction.FileOpen && !File.Exists(FilePath));
                };

                if (Window.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                return new string[] { Path.GetFullPath(Path.Combine(Folder, PathBox.Text.Trim())) };
            }
        }

        /// <summary>
        /// The folder StartPath names, else the folder it lies in, else the program's folder.
        /// </summary>
        private static string StartFolder(string StartPath)
        {
            try
            {
                string Full = Path.GetFullPath(StartPath);
                if (Full.Length > Path.GetPathRoot(Full).Length)
                {
                    Full = Full.TrimEnd(Path.DirectorySeparatorChar);
                }
                return Directory.Exists(Full) ? Full : Directory.Exists(Path.GetDirectoryName(Full)) ? Path.GetDirectoryName(Full) : Application.StartupPath;
            }
            catch (Exception)
            {
                return Application.StartupPath;
            }
        }

        /// <summary>
        /// Lists the parent folder, the subfolders (ending in the separator) and the files of Folder.
        /// </summary>
        private static void ShowFolder(ListBox FileList, string Folder)
        {
            FileList.Items.Clear();
            try
            {
                string[] Folders = Directory.GetDirectories(Folder);
                string[] Files = Directory.GetFiles(Folder);
                Array.Sort(Folders, StringComparer.OrdinalIgnoreCase);
                Array.Sort(Files, StringComparer.OrdinalIgnoreCase);
                if (Directory.GetParent(Folder) != null)
                {
                    FileList.Items.Add(".." + Path.DirectorySeparatorChar);
                }
                foreach (string Entry in Folders)
                {
                    FileList.Items.Add(Path.GetFileName(Entry) + Path.DirectorySeparatorChar);
                }
                foreach (string Entry in Files)
                {
                    FileList.Items.Add(Path.GetFileName(Entry));
                }
            }
            catch (Exception)
            {
            }
        }

        internal static TextBox CreatePathBox(TableLayoutPanel Table, string Start)
        {
            TDDialogForm.AddLabel(Table, TDFileThumbnailLanguage.FileThumbnailText[TDFileThumbnailLanguage.FileThumbnailPath], 0, 0);
            TextBox PathBox = new TextBox();
            PathBox.Width = 420;
            PathBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            PathBox.Text = Start;
            Table.Controls.Add(PathBox, 1, 0);
            return PathBox;
        }
    }

    public static class TDThumbnailSaveWindow
    {
        /// <summary>
        /// Chooses the file to save to; on OK keeps an existing file under a backup name when Backup is
        /// ticked, sets Args.FilePath and returns true.
        /// </summary>
        public static bool ShowDialog(TDThumbnailSaveArgs Args)
        {
            TDThumbnailSaveUpdate Update = Args.RaiseUpdate();
            string Start = Args.FilePath ?? String.Empty;
            string Folder = Start.Length != 0 && Path.IsPathRooted(Start) ? Path.GetDirectoryName(Start) : Application.StartupPath;
            string[] Text = TDDrawControlLanguage.DrawControlText;

            using (Form Window = TDDialogForm.CreateForm("TDThumbnailSaveWindow", TDFileThumbnailLanguage.FileThumbnailText[TDFileThumbnailLanguage.FileThumbnailTitleSave]))
            {
                TableLayoutPanel Table = TDDialogForm.CreateTable(2);
                TextBox PathBox = TDFileThumbnailWindow.CreatePathBox(Table, Start);
                TDDialogForm.AddLabel(Table, TDFileThumbnailLanguage.FileThumbnailText[TDFileThumbnailLanguage.FileThumbnailFormat], 0, 1);
                ComboBox FormatBox = new ComboBox();
                FormatBox.DropDownStyle = ComboBoxStyle.DropDownList;
                FormatBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                Table.Controls.Add(FormatBox, 1, 1);
                ToolTip FormatTip = new ToolTip();
                FormatBox.SelectedIndexChanged += delegate
                {
                    FormatTip.SetToolTip(FormatBox, Args.Formats[FormatBox.SelectedIndex][2]);
                };
                foreach (string[] Format in Args.Formats)
                {
                    FormatBox.Items.Add(Format[0] + " (*" + Format[1] + ")");
                    if (String.Equals(Path.GetExtension(Start), Format[1], StringComparison.OrdinalIgnoreCase))
                    {
                        FormatBox.SelectedIndex = FormatBox.Items.Count - 1;
                    }
                }
                if (FormatBox.SelectedIndex < 0 && FormatBox.Items.Count > 0)
                {
                    FormatBox.SelectedIndex = 0;
                }
                TDDialogForm.AddLabel(Table, String.Format(Text[TDDrawControlLanguage.DrawControlFileSize], Update.FileSize), 1, 2).Visible = Update.UseFileSize;
                CheckBox Backup = new CheckBox();
                Backup.AutoSize = true;
                Backup.Text = Text[TDDrawControlLanguage.DrawControlBackup];
                Backup.Visible = Args.UseBackup;
                Backup.Checked = Args.BackupSelect;
                Table.Controls.Add(Backup, 1, 3);
                TDDialogForm.AddButtons(Window, Table, 4, DialogResult.OK, DialogResult.Cancel);
                Window.Controls.Add(Table);

                string FilePath = null;
                Window.FormClosing += delegate(object Sender, FormClosingEventArgs Closing)
                {
                    if (Window.DialogResult != DialogResult.OK)
                    {
                        return;
                    }
                    FilePath = PathBox.Text.Trim();
                    if (FilePath.Length == 0 || Directory.Exists(Path.Combine(Folder, FilePath)))
                    {
                        Closing.Cancel = true;
                        return;
                    }
                    FilePath = Path.GetFullPath(Path.Combine(Folder, FilePath));
                    if (Path.GetExtension(FilePath).Length == 0 && FormatBox.SelectedIndex >= 0)
                    {
                        FilePath += Args.Formats[FormatBox.SelectedIndex][1];
                    }
                    if (Args.UseBackup && Backup.Checked && !KeepBackup(FilePath))
                    {
                        Closing.Cancel = true;
                    }
                };

                if (Window.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                if (Args.UseBackup)
                {
                    Args.BackupSelect = Backup.Checked;
                }
                Args.FilePath = FilePath;
                return true;
            }
        }

        /// <summary>
        /// Copies an existing file to the first free name of "name Backup.ext", "name Backup(1).ext", ...
        /// </summary>
        private static bool KeepBackup(string FilePath)
        {
            string Start = Path.Combine(Path.GetDirectoryName(FilePath), Path.GetFileNameWithoutExtension(FilePath) + " Backup");
            string Extension = Path.GetExtension(FilePath);
            string BackupPath = Start + Extension;
            for (int i = 1; File.Exists(BackupPath) && i < 10000; i++)
            {
                BackupPath = Start + "(" + i + ")" + Extension;
            }
            try
            {
                if (File.Exists(FilePath))
                {
                    File.Copy(FilePath, BackupPath);
                }
                return true;
            }
            catch (Exception Error)
            {
                TDMessageLineWindow.ShowError(TDDrawControlLanguage.DrawControlText[TDDrawControlLanguage.DrawControlBackupError], Error.Message);
                return false;
            }
        }
    }

    public class TDThumbnailSaveArgs
    {
        public delegate void UpdateHandle(TDThumbnailSaveUpdate Args);

        public event UpdateHandle UpdateEvent;

        public bool UseBackup { get; set; }

        public bool BackupSelect { get; set; }

        public string FilePath { get; set; }

        /// <summary>
        /// Name, extension (with its dot) and description of each format, in the order added.
        /// </summary>
        internal readonly List<string[]> Formats = new List<string[]>();

        public void AddFormat(string Name, string Extension, string Description)
        {
            Formats.Add(new string[] { Name, Extension.StartsWith(".") ? Extension : "." + Extension, Description });
        }

        internal TDThumbnailSaveUpdate RaiseUpdate()
        {
            TDThumbnailSaveUpdate Update = new TDThumbnailSaveUpdate();
            if (UpdateEvent != null)
            {
                UpdateEvent(Update);
            }
            return Update;
        }
    }

    public class TDThumbnailSaveUpdate
    {
        public Int64 FileSize { get; set; }

        public bool UseFileSize { get; set; }
    }
}
