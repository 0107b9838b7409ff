using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using TDDraw;
using TDDrawUser;
using IOSystem;

namespace TDLanguageWriter
{
	/// <summary>
	/// Stellt das Hauptfenster dar.
	/// </summary>
	public class TDLanguageWriterWindow
	{
		// Spalte Hauptdokuments
		private const int ColumnValueIndexNumber = 0;
		private const int ColumnValueIndexName = 1;
		private const int ColumnValueIndexLetter = 2;
		private const int ColumnValueIndexText = 3;
		// Spalte Bibliothekenliste
		private const int ColumnModuleIndexName = 0;
		private const int ColumnModuleIndexLetter = 1;
		private const int ColumnModuleIndexCount = 2;
		// Spalte Bibliothekenliste
		private const int ColumnDllIndexName = 0;
		private const int ColumnDllIndexLetter = 1;
		private const int ColumnDllIndexCount = 2;
		// Spalte Sprachenliste
		private const int ColumnLanguageIndexName = 0;
		private const int ColumnLanguageIndexLetter = 1;
		private const int ColumnLanguageIndexCount = 2;
		private const int ColumnLanguageIndexAuto = 3;
		// Spalte Sprachenliste
		private const int ColumnReferenceIndexName = 0;
		private const int ColumnReferenceIndexLetter = 1;
		private const int ColumnReferenceIndexCount = 2;
		// Schaltflächen
		private const int Symbol_Open = 0;
		private const int Symbol_Save = 1;
		private const int Symbol_SaveTo = 2;
		private const int Symbol_Setting = 3;
		private const int Symbol_GroupLanguage = 4;
		private const int Symbol_GroupReference = 5;
		private const int Symbol_GroupLibrary = 6;
		private const int Symbol_GroupModule = 7;
		private const int Symbol_GroupValue = 8;
		private const int Symbol_Install = 9;
		private const int Symbol_Copy = 10;
		private const int Symbol_Insert = 11;
		private const int Symbol_CopyText = 12;
		private const int Symbol_InsertText = 13;
		private const int Symbol_LanguageChoose = 14;
		private const int Symbol_ReferenceHide = 15;
		private const int Symbol_Delete = 16;
		private const int Symbol_Remove = 17;
		// Sonstige
		private const int Symbol_Unselect = 0;
		private const int Symbol_Select = 1;
		private const int Group_Nothing = -1;
		private const int Group_Language = 0;
		private const int Group_Reference = 1;
		private const int Group_Library = 2;
		private const int Group_Module = 3;
		private const int Group_Value = 4;
		// Objekte
		private TDWindowUser MyWindow;
		private TDMainFrameControl MyMainControl;
		private TDMainToolItem MyToolOpen;
		private TDMainToolItem MyToolSave;
		private TDMainToolItem MyToolSaveTo;
		private TDMainToolItem MyToolSetting;
		private TDMainToolItem MyToolGroupLanguage;
		private TDMainToolItem MyToolGroupReference;
		private TDMainToolItem MyToolGroupLibrary;
		private TDMainToolItem MyToolGroupModule;
		private TDMainToolItem MyToolGroupValue;
		private TDMainToolItem MyToolInstall;
		private TDMainToolItem MyToolCopy;
		private TDMainToolItem MyToolInsert;
		private TDMainToolItem MyToolCopyText;
		private TDMainToolItem MyToolInsertText;
		private TDMainToolItem MyToolLanguageChoose;
		private TDMainToolItem MyToolReferenceHide;
		private TDMainToolItem MyToolDelete;
		private TDMainToolItem MyToolRemove;
		// Arbeitsflächen
		private TDPanelControl MyPanelLanguage;
		private TDPanelControl MyPanelDllModule;
		private TDPanelControl MyPanelValue;
		private TDSplitControl MySpliteMain;
		private TDSplitControl MySpliteSub;
		private TDLabelControl MyLabelValueInfo;
		// Spalten
		private TDColumnControl MyColumnLanguage;
		private TDColumnControl MyColumnReference;
		private TDColumnControl MyColumnDll;
		private TDColumnControl MyColumnModule;
		private TDColumnControl MyColumnValue;
		// XML
		private XmlDocument MyXmlDocument;
		private Dictionary<String, XmlElement> MyXmlLanguageDictionary;
		private XmlDocument MyXmlReferenceDocument;
		private Dictionary<String, XmlElement> MyXmlReferenceDictionary;
		// Zwischenablage
		private String[] MyLanguage;
		private Boolean MyInsertLanguage;
		private Boolean MyInsertDll;
		private Boolean MyInsertModule;
		private Boolean MyInsertValue;
		private Boolean MyInsertText;
		// Status
		private String MyOpenFilePath;
		private String MySaveFilePath;
		private String MyOpenReferenceFilePath;
		private String MyOpenReferenceFileName;
		// Farben
		private UInt32 MyColorLanguage;
		private UInt32 MyColorReference;
		private UInt32 MyColorEdit;
		private UInt32 MyColorText;
		// Gruppen
		private TDThumbnailSaveArgs MySaveArgs;
		private String MyCopyTextBegin;
		private String MyCopyTextEnd;
		private Size MyMinimumSize;
		private Size MyWindowSize;
		private TDSetting MySetting;
		private Int32 MyGroupIndex;
		/// <summary>
		/// Bestimmt ob die Referenzdatei angezeigt werden kann.
		/// </summary>
		private Boolean ShowReferenceDocument
		{
			get
			{
				if (MyXmlReferenceDocument == null)
				{
					return false;
				}
				if (!MyToolReferenceHide.Select)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob eine Sprachenspalte Elemente besitzt.
		/// </summary>
		private Boolean HasLanguageItems
		{
			get
			{
				if (MyColumnLanguage.RowCount != 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob eine Referenzspalte Elemente besitzt.
		/// </summary>
		private Boolean HasReferenceItems
		{
			get
			{
				if (MyColumnReference.RowCount != 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob eine Bibliotheksspalte Elemente besitzt.
		/// </summary>
		private Boolean HasDllItems
		{
			get
			{
				if (MyColumnDll.RowCount != 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob eine Modulspalte Elemente besitzt.
		/// </summary>
		private Boolean HasModuleItems
		{
			get
			{
				if (MyColumnModule.RowCount != 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob eine Wertspalte Elemente besitzt.
		/// </summary>
		private Boolean HasValueItems
		{
			get
			{
				if (MyColumnValue.RowCount != 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob die Bibliothekenspalte eine Referenz ist.
		/// </summary>
		private Boolean HasDllReference
		{
			get
			{
				if (MyColumnDll.RowSelectItem == null)
				{
					return false;
				}
				if (GetReferenceDllElement(((TDLanguageRowItem)MyColumnDll.RowSelectItem).Name) == null)
				{
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Gibt an ob die Bibliotheksspalte eine Referenz ist.
		/// </summary>
		private Boolean HasModuleReference
		{
			get
			{
				if (MyColumnModule.RowSelectItem == null)
				{
					return false;
				}
				if (GetReferenceModuleElement(((TDLanguageRowItem)MyColumnModule.RowSelectItem).Name) == null)
				{
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Gibt an ob in der Sprachenspalte ein Element ausgewählt wurde.
		/// </summary>
		private Boolean HasSelectLanguage
		{
			get
			{
				if (MyColumnLanguage.RowSelectItem != null)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob in der Sprachenspalte ein Element ausgewählt wurde.
		/// </summary>
		private Boolean HasSelectReference
		{
			get
			{
				if (MyColumnReference.RowSelectItem != null)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob in der Bibliotheksspalte ein Element ausgewählt wurde.
		/// </summary>
		private Boolean HasSelectDll
		{
			get
			{
				if (MyColumnDll.RowSelectItem != null)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob in der Modulspalte ein Element ausgewählt wurde.
		/// </summary>
		private Boolean HasSelectModule
		{
			get
			{
				if (MyColumnModule.RowSelectItem != null)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob in der Wertspalte ein Element ausgewählt wurde.
		/// </summary>
		private Boolean HasSelectValue
		{
			get
			{
				if (MyColumnValue.RowSelectItem != null)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob die Sprachenspalte ausgewählte Elemente mit Unterelementen besitzt.
		/// </summary>
		private Boolean HasSelectLanguageItems
		{
			get
			{
				if (MyColumnLanguage.RowSelectItem == null)
				{
					return false;
				}
				return ((TDLanguageRowItem)MyColumnLanguage.RowSelectItem).HasItems;
			}
		}
		/// <summary>
		/// Gibt an ob die Bibliotheksspalte ausgewählt wurden.
		/// </summary>
		private Boolean HasSelectDllItems
		{
			get
			{
				if (MyColumnDll.RowSelectItem == null)
				{
					return false;
				}
				return ((TDLanguageRowItem)MyColumnDll.RowSelectItem).HasItems;
			}
		}
		/// <summary>
		/// Gibt an ob die Modulspalte ausgewählte Elemente besitzt.
		/// </summary>
		private Boolean HasSelectModuleItems
		{
			get
			{
				if (MyColumnModule.RowSelectItem == null)
				{
					return false;
				}
				return ((TDLanguageRowItem)MyColumnModule.RowSelectItem).HasItems;
			}
		}
		/// <summary>
		/// Gibt an ob eine Sprache in der Sprachenspalte ausgewählt wurde.
		/// </summary>
		private Boolean IsLanguageSelect
		{
			get
			{
				if (MyColumnLanguage.RowSelectCount != 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob ein Element in der Referenzspalte ausgewählt wurde.
		/// </summary>
		private Boolean IsReferenceSelect
		{
			get
			{
				if (MyColumnReference.RowSelectCount != 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob eine Bibliothek in der Bibliotheksspalte ausgewählt wurde.
		/// </summary>
		private Boolean IsDllSelect
		{
			get
			{
				if (MyColumnDll.RowSelectCount != 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob ein Modul in der Modulspalte ausgewählt wurde.
		/// </summary>
		private Boolean IsModuleSelect
		{
			get
			{
				if (MyColumnModule.RowSelectCount != 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt an ob ein Wert in der Wertspalte ausgewählt wurde.
		/// </summary>
		private Boolean IsValueSelect
		{
			get
			{
				if (MyColumnValue.RowSelectCount != 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt die ausgewählte Referenz in der Sprachenspalte zurück.
		/// </summary>
		private TDLanguageRowItem SelectLanguageItem
		{
			get
			{
				return (TDLanguageRowItem)MyColumnLanguage.RowSelectItem;
			}
		}
		/// <summary>
		/// Gibt die ausgewählte Referenz in der Sprachenspalte zurück.
		/// </summary>
		private TDLanguageRowItem SelectReferenceItem
		{
			get
			{
				return (TDLanguageRowItem)MyColumnReference.RowSelectItem;
			}
		}
		/// <summary>
		/// Gibt die ausgewählte Referenz in der Bibliotheksspalte zurück.
		/// </summary>
		private TDLanguageRowItem SelectDllItem
		{
			get
			{
				return (TDLanguageRowItem)MyColumnDll.RowSelectItem;
			}
		}
		/// <summary>
		/// Gibt die ausgewählte Referenz in der Modulspalte zurück.
		/// </summary>
		private TDLanguageRowItem SelectModuleItem
		{
			get
			{
				return (TDLanguageRowItem)MyColumnModule.RowSelectItem;
			}
		}
		/// <summary>
		/// Gibt die ausgewählte Referenz in der Basisspalte zurück.
		/// </summary>
		private TDLanguageRowItem SelectValueItem
		{
			get
			{
				return (TDLanguageRowItem)MyColumnValue.RowSelectItem;
			}
		}
		/// <summary>
		/// Gibt an ob die Bibliotheksspalte ausgewählte Elemente als Referenz besitzt.
		/// </summary>
		private Boolean IsSelectDllReference
		{
			get
			{
				if (MyColumnDll.RowSelectItem == null)
					return false;
				return ((TDLanguageRowItem)MyColumnDll.RowSelectItem).IsReference;
			}
		}
		/// <summary>
		/// Gibt an ob die Modulspalte ausgewählte Elemente als Referenz besitzt.
		/// </summary>
		private Boolean IsSelectModuleReference
		{
			get
			{
				if (MyColumnModule.RowSelectItem == null)
					return false;
				return ((TDLanguageRowItem)MyColumnModule.RowSelectItem).IsReference;
			}
		}
		/// <summary>
		/// Gibt an ob die Wertspalte ausgewählte Elemente als Referenz besitzt.
		/// </summary>
		private Boolean IsSelectValueReference
		{
			get
			{
				if (MyColumnValue.RowSelectItem == null)
					return false;
				return ((TDLanguageRowItem)MyColumnValue.RowSelectItem).IsReference;
			}
		}
		/// <summary>
		/// Gibt die ausgewählte URL zurück.
		/// </summary>
		private XmlElement SelectLanguageElement
		{
			get
			{
				if (MyColumnLanguage.RowSelectItem == null)
					return null;
				return ((TDLanguageRowItem)MyColumnLanguage.RowSelectItem).Element;
			}
		}
		/// <summary>
		/// Gibt die ausgewählte URL zurück.
		/// </summary>
		private XmlElement SelectReferenceElement
		{
			get
			{
				if (MyColumnReference.RowSelectItem == null)
					return null;
				return ((TDLanguageRowItem)MyColumnReference.RowSelectItem).Element;
			}
		}
		/// <summary>
		/// Gibt die ausgewählte URL über die Bibliotheksspalte zurück.
		/// </summary>
		private XmlElement SelectDllElement
		{
			get
			{
				if (MyColumnDll.RowSelectItem == null)
					return null;
				return ((TDLanguageRowItem)MyColumnDll.RowSelectItem).Element;
			}
		}
		/// <summary>
		/// Gibt die ausgewählte URL über die Modulspalte zurück.
		/// </summary>
		private XmlElement SelectModuleElement
		{
			get
			{
				if (MyColumnModule.RowSelectItem == null)
					return null;
				return ((TDLanguageRowItem)MyColumnModule.RowSelectItem).Element;
			}
		}
		/// <summary>
		/// Gibt die ausgewählte URL über die Basisspalte zurück.
		/// </summary>
		private XmlElement SelectValueElement
		{
			get
			{
				if (MyColumnValue.RowSelectItem == null)
					return null;
				return ((TDLanguageRowItem)MyColumnValue.RowSelectItem).Element;
			}
		}
		/// <summary>
		/// <para>Erzeugt ein neues Objekt.</para>
		/// </summary>
		public TDLanguageWriterWindow()
		{
			// The text array must be loaded before the panels are built, because column headers
			// and tips are taken from it.
			MyLanguage = TDLanguageWriterLanguage.LanguageWriterWindowText;
			TDSetting TempSetting = TDSetting.GetModuleAlways("TDLanguageWriterSetting");
			MyCopyTextBegin = TempSetting.GetString("TextBegin",String.Empty);
			MyCopyTextEnd = TempSetting.GetString("TextEnd",String.Empty);
			MySetting = TDSetting.GetModuleAlways("TDLanguageWriterWindow");
			// Initalisierung der Speicherdialogeinstellungen
			MySaveArgs = new TDThumbnailSaveArgs();
			MySaveArgs.UpdateEvent += new TDThumbnailSaveArgs.UpdateHandle(SaveArgs_UpdateEvent);
			// A backup is offered and preselected, so saving over a file keeps the previous
			// version by default.
			MySaveArgs.UseBackup = true;
			MySaveArgs.BackupSelect = true;
			MySaveArgs.AddFormat("Extensible Markup Language",".xml","Strukturierte Daten im Textformat");
			// Sonstige Festlegungen
			MyColorLanguage = 0xFFF4FFF0;
			MyColorReference = 0xFFF0F4FF;
			MyColorText = 0xFF000000;
			MyColorEdit = 0xFFFFFFD0;
			// No group is active until a document is loaded.
			MyGroupIndex = Group_Nothing;
			// Arbeitsfläche: Sprache
			InstallPanelLanguage();
			// Arbeitsfläche: DLL und Modul
			InstallPanelDllModul();
			// Arbeitsfläche: Wert
			InstallPanelValue();
			// Hauptsteuerelement
			InstallMain();
			// Windows - Fenster
			MyWindow = new TDWindowUser(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowTitel]);
			MyWindow.Icon = TDLanguageWriter.Properties.Resources.IconLanguageWriterWindow;
			// The clipboard viewer makes MainControl_ClipboardEvent run whenever the clipboard
			// changes, which keeps the paste buttons current.
			MyWindow.Device.UseClipboardViewer = true;
			MyWindow.Device.MainControl = MyMainControl;
			MyWindow.Device.MinimumSize = MyMinimumSize;
			MyWindow.Device.Region = MyMainControl.Region;
			// The size computed in InstallMain is applied last, after the main control and the
			// minimum size are known.
			MyWindow.Device.ResizeWindow(0,0,MyWindowSize.Width,MyWindowSize.Height);
		}
		/// <summary>
		/// Installiert ein neuen Sprachenbereich.
		/// </summary>
		private void InstallPanelLanguage()
		{
			// Arbeitsbereich
			MyPanelLanguage = new TDPanelControl();
			// Spalten
			MyColumnLanguage = new TDColumnControl();
			MyColumnLanguage.ImageStrip = TDGlobalSetting.ZoomImage(TDLanguageWriter.Properties.Resources.ImageLanguageWriterColumnSmall, TDLanguageWriter.Properties.Resources.ImageLanguageWriterColumnMiddle, TDLanguageWriter.Properties.Resources.ImageLanguageWriterColumnLarge, 20, 20);
			MyColumnLanguage.ImageStripMode = TDDrawMode.Bilinear;
			MyColumnLanguage.ImageStripRect = TDGlobalSetting.ZoomRectangleMin(5, 1, 20, 20);
			MyColumnLanguage.SortEvent += new TDColumnControl.SortHandler(ColumnLanguage_SortEvent);
			MyColumnLanguage.MultiSelectEvent += new TDColumnControl.MultiHandler(ColumnLanguage_MultiSelectEvent);
			MyColumnLanguage.ReverseEvent += new TDColumnControl.ReverseHandler(ColumnLanguage_ReverseEvent);
			MyColumnLanguage.ToggleSelectEvent += new TDColumnControl.ClickHandler(ColumnLanguage_ToggleSelectEvent);
			MyColumnLanguage.ClickEvent += new TDColumnControl.ClickHandler(ColumnLanguage_ClickEvent);
			MyColumnLanguage.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnName],null));
			MyColumnLanguage.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,null,null));
			MyColumnLanguage.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnContent],null));
			MyColumnLanguage.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnAuto],null));
			MyColumnLanguage.ColumnAutoSize();
			MyColumnLanguage.UpdateAutoSize();
			MyColumnLanguage.UpdateList();
			MyColumnReference = new TDColumnControl();
			MyColumnReference.SortEvent += new TDColumnControl.SortHandler(ColumnReferLanguage_SortEvent);
			MyColumnReference.MultiSelectEvent += new TDColumnControl.MultiHandler(ColumnReferLanguage_MultiSelectEvent);
			MyColumnReference.ReverseEvent += new TDColumnControl.ReverseHandler(ColumnReferLanguage_ReverseEvent);
			MyColumnReference.ToggleSelectEvent += new TDColumnControl.ClickHandler(ColumnReferLanguage_ToggleSelectEvent);
			MyColumnReference.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnName],null));
			MyColumnReference.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,null,null));
			MyColumnReference.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnContent],null));
			MyColumnReference.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnFile],null));
			MyColumnReference.ColumnAutoSize();
			MyColumnReference.UpdateAutoSize();
			MyColumnReference.UpdateList();
			// Hinzufügen
			Int32 Space = TDGlobalSetting.ZoomInt32(5);
			MyPanelLanguage.AddControl(true,TDHorizontalAlignment.Left,TDVerticalAlignment.Top,TDHorizontalAlignment.Right,TDVerticalAlignment.Middle,Space,0,0,-Space,MyColumnLanguage);
			MyPanelLanguage.AddControl(true,TDHorizontalAlignment.Left,TDVerticalAlignment.Middle,TDHorizontalAlignment.Right,TDVerticalAlignment.Bottom,Space,0,0,Space,MyColumnReference);
		}
		/// <summary>
		/// Installiert ein neuen BibliothekensModulbereich.
		/// </summary>
		private void InstallPanelDllModul()
		{
			// Arbeitsbereich
			MyPanelDllModule = new TDPanelControl();
			// DLL Spalten
			MyColumnDll = new TDColumnControl();
			MyColumnDll.SortEvent += new TDColumnControl.SortHandler(ColumnDll_SortEvent);
			MyColumnDll.MultiSelectEvent += new TDColumnControl.MultiHandler(ColumnDll_MultiSelectEvent);
			MyColumnDll.ReverseEvent += new TDColumnControl.ReverseHandler(ColumnDll_ReverseEvent);
			MyColumnDll.ToggleSelectEvent += new TDColumnControl.ClickHandler(ColumnDll_ToggleSelectEvent);
			MyColumnDll.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnName],null));
			MyColumnDll.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,null,null));
			MyColumnDll.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnContent],null));
			MyColumnDll.ColumnAutoSize();
			MyColumnDll.UpdateAutoSize();
			MyColumnDll.UpdateList();
			// Modul Spalten
			MyColumnModule = new TDColumnControl();
			MyColumnModule.SortEvent += new TDColumnControl.SortHandler(ColumnModule_SortEvent);
			MyColumnModule.MultiSelectEvent += new TDColumnControl.MultiHandler(ColumnModule_MultiSelectEvent);
			MyColumnModule.ReverseEvent += new TDColumnControl.ReverseHandler(ColumnModule_ReverseEvent);
			MyColumnModule.ToggleSelectEvent += new TDColumnControl.ClickHandler(ColumnModule_ToggleSelectEvent);
			MyColumnModule.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnName],null));
			MyColumnModule.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,null,null));
			MyColumnModule.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnContent],null));
			MyColumnModule.ColumnAutoSize();
			MyColumnModule.UpdateAutoSize();
			MyColumnModule.UpdateList();
			// Hinzufügen
			Int32 Space = TDGlobalSetting.ZoomInt32(5);
			MyPanelDllModule.AddControl(true,TDHorizontalAlignment.Left,TDVerticalAlignment.Top,TDHorizontalAlignment.Right,TDVerticalAlignment.Middle,0,0,Space,-Space,MyColumnDll);
			MyPanelDllModule.AddControl(true,TDHorizontalAlignment.Left,TDVerticalAlignment.Middle,TDHorizontalAlignment.Right,TDVerticalAlignment.Bottom,0,0,Space,Space,MyColumnModule);
		}
		/// <summary>
		/// Installiert ein neuen Werte- und Notitzenbereich.
		/// </summary>
		private void InstallPanelValue()
		{
			// Arbeitsbereich
			MyPanelValue = new TDPanelControl();
			// Text Information
			MyLabelValueInfo = new TDLabelControl(true,TDControlStyle.None,"...",String.Empty);
			MyLabelValueInfo.TextColor = 0xFF808080;
			// Spalten
			MyColumnValue = new TDColumnControl();
			MyColumnValue.SortEvent += new TDColumnControl.SortHandler(ColumnValue_SortEvent);
			MyColumnValue.ReverseEvent += new TDColumnControl.ReverseHandler(ColumnValue_ReverseEvent);
			MyColumnValue.MultiSelectEvent += new TDColumnControl.MultiHandler(ColumnValue_MultiSelectEvent);
			MyColumnValue.ToggleSelectEvent += new TDColumnControl.ClickHandler(ColumnValue_ToggleSelectEvent);
			MyColumnValue.EditBeginEvent += new TDColumnControl.EditBeginHandler(ColumnValue_EditBeginEvent);
			MyColumnValue.EditEvent += new TDColumnControl.EditHandler(ColumnValue_EditEvent);
			MyColumnValue.EditEndEvent += new TDColumnControl.EditEndHandler(ColumnValue_EditEndEvent);
			// The first value column is a narrow fixed column. The text column alone is editable.
			MyColumnValue.AddColumnItem(new TDColumnItem(false,true,TDColumnStyleFlags.None,null,-10,null));
			MyColumnValue.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnName],null));
			MyColumnValue.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextAble|TDColumnStyleFlags.SortAble,null,null));
			MyColumnValue.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.EditAble,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowColumnContent],null));
			MyColumnValue.ColumnAutoSize();
			MyColumnValue.UpdateAutoSize();
			MyColumnValue.UpdateList();
			// Hinzufügen
			Int32 Space = TDGlobalSetting.ZoomInt32(5);
			MyPanelValue.AddControl(true,Space,0,Space,MyLabelValueInfo.Height,MyColumnValue);
			MyPanelValue.AddControl(true,TDHorizontalAlignment.Left,TDVerticalAlignment.Bottom,TDHorizontalAlignment.Right,TDVerticalAlignment.None,Space,MyLabelValueInfo.Height,Space,0,MyLabelValueInfo,MyLabelValueInfo.Size);
		}
		/// <summary>
		/// Installiert das Hauptsteuerelement.
		/// </summary>
		private void InstallMain()
		{
			// Steuerelement
			MyMainControl = new TDMainFrameControl(true,true,false,false,250);
			MyMainControl.UseButtonApply = false;
			MyMainControl.CloseEvent += new TDMainFrameControl.CloseHandle(MainControl_CloseEvent);
			MyMainControl.ClipboardEvent += new TDMainFrameControl.ClipboardHandle(MainControl_ClipboardEvent);
			MyMainControl.ClickEvent += new TDMainFrameControl.ClickHandle(MainControl_ClickEvent);
			MyMainControl.ToolClickEvent += new TDMainFrameControl.ToolClickHandle(MainControl_ToolClickEvent);
			// Titelbild
			MyMainControl.MainImage = TDGlobalSetting.ZoomImage(TDLanguageWriter.Properties.Resources.ImageSoftwareSmall, TDLanguageWriter.Properties.Resources.ImageSoftwareMiddle, TDLanguageWriter.Properties.Resources.ImageSoftwareLarge, 120, 29);
			MyMainControl.MainImageMode = TDDrawMode.Bilinear;
			// Schaltflächenemblem
			MyMainControl.ToolImage = TDGlobalSetting.ZoomImage(TDLanguageWriter.Properties.Resources.ImageLanguageWriterWindowSmall, TDLanguageWriter.Properties.Resources.ImageLanguageWriterWindowMiddle, TDLanguageWriter.Properties.Resources.ImageLanguageWriterWindowLarge, 20, 20);
			MyMainControl.ToolImageSize = TDGlobalSetting.ZoomSize(20,20);
			// Schaltflächen
			MyToolOpen = MyMainControl.AddToolImageButton(true,false,Symbol_Open,Symbol_Open,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueOpen]);
			MyToolSave = MyMainControl.AddToolImageButton(true,false,Symbol_Save,Symbol_Save,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueSaveAs]);
			MyToolSaveTo = MyMainControl.AddToolImageButton(true,false,Symbol_SaveTo,Symbol_SaveTo,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueSave]);
			MyToolSetting = MyMainControl.AddToolImageButton(true,false,Symbol_Setting,Symbol_Setting,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueSetting]);
			MyMainControl.AddToolEmpty();
			MyToolGroupLanguage = MyMainControl.AddToolImageGroupButton(Symbol_GroupLanguage,Symbol_GroupLanguage,0,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipLanguage]);
			MyToolGroupReference = MyMainControl.AddToolImageGroupButton(Symbol_GroupReference,Symbol_GroupReference,0,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipReference]);
			MyToolGroupLibrary = MyMainControl.AddToolImageGroupButton(Symbol_GroupLibrary,Symbol_GroupLibrary,0,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipLibrary]);
			MyToolGroupModule = MyMainControl.AddToolImageGroupButton(Symbol_GroupModule,Symbol_GroupModule,0,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipModule]);
			MyToolGroupValue = MyMainControl.AddToolImageGroupButton(Symbol_GroupValue,Symbol_GroupValue,0,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValue]);
			MyMainControl.AddToolEmpty();
			MyToolInstall = MyMainControl.AddToolImageButton(true,false,Symbol_Install,Symbol_Install,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipInstall]);
			MyToolCopy = MyMainControl.AddToolImageButton(true,false,Symbol_Copy,Symbol_Copy,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipCopy]);
			MyToolInsert = MyMainControl.AddToolImageButton(true,false,Symbol_Insert,Symbol_Insert,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipInsert]);
			MyToolCopyText = MyMainControl.AddToolImageButton(true,false,Symbol_CopyText,Symbol_CopyText,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipCopyText]);
			MyToolInsertText = MyMainControl.AddToolImageButton(true,false,Symbol_InsertText,Symbol_InsertText,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipInsertText]);
			MyMainControl.AddToolEmpty();
			MyToolLanguageChoose = MyMainControl.AddToolImageButton(true,false,Symbol_LanguageChoose,Symbol_LanguageChoose,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipLanguageInstall]);
			MyToolReferenceHide = MyMainControl.AddToolImageButton(true,true,Symbol_ReferenceHide,Symbol_ReferenceHide,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipReferenceDisplay]);
			MyToolDelete = MyMainControl.AddToolImageButton(true,false,Symbol_Delete,Symbol_Delete,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipDelete]);
			MyToolRemove = MyMainControl.AddToolImageButton(true,false,Symbol_Remove,Symbol_Remove,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipRemove]);
			// Arbeitsflächensteuerelement
			MySpliteSub = new TDSplitControl(true,MySetting.GetDouble("SubSpliterFactor",0,1,0.5),MyPanelLanguage,MyPanelDllModule);
			MySpliteSub.SpliterFactorLast = MySetting.GetDouble("SubSpliterFactorLast",0,1,0.5);
			MySpliteMain = new TDSplitControl(false,MySetting.GetDouble("MainSpliterFactor",0,1,0.4),MyPanelValue,MySpliteSub);
			MySpliteMain.SpliterFactorLast = MySetting.GetDouble("MainSpliterFactorLast",0,1,0.4);
			MyMainControl.MainControl = MySpliteMain;
			// Berechne die Fenstergröße
			MyMinimumSize = MyMainControl.MinimumSize;
			Size MaximumSize = TDWindowUser.GetReferenceWindowSize(new Padding(50,50,50,50),MyMinimumSize);
			// A stored window size is limited to between the minimum size and 16000, and defaults
			// to a size that fits the screen with a 50-pixel margin.
			Int32 TempWidth = MySetting.GetInt32("WindowWidth",MyMinimumSize.Width,16000,MaximumSize.Width);
			Int32 TempHeight = MySetting.GetInt32("WindowHeight",MyMinimumSize.Height,16000,MaximumSize.Height);
			MyWindowSize = TDWindowUser.GetReferenceWindowSize(new Size(TempWidth,TempHeight),MyMinimumSize,20);
			// Letzte Pfade
			MyOpenFilePath = MySetting.GetString("OpenFilePath",Application.StartupPath);
			MyOpenReferenceFilePath = MySetting.GetString("OpenReferenceFilePath",Application.StartupPath);
		}
		
		/// <summary>
		/// Installiert die überschriebene Sprachenelemente.
		/// </summary>
		/// <param name="Name">Der Sprachenname.</param>
		/// <returns>Gibt an ob überschrieben werden soll.</returns>
		private Boolean InstallMessageContentOverride(String Name)
		{
			if (TDMessageLineWindow.ShowQuestion(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageContentOverride],MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageTipContentOverride] + " (" + Name + ")") != DialogResult.Yes)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Installiert die einzufügenden Sprachenelemente.
		/// </summary>
		/// <param name="Name">Der Sprachenname.</param>
		/// <returns>Gibt an ob eingefügt werden soll.</returns>
		private Boolean InstallMessageContentInsert(String Name)
		{
			if (TDMessageLineWindow.ShowQuestion(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageContentInsert],MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageTipContentInsert] + " (" + Name + ")") != DialogResult.Yes)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Installiert die zu erzeugenden Sprachenelemente.
		/// </summary>
		/// <param name="Name">Der Sprachenname.</param>
		/// <param name="SubElement">Gibt an ob Unterelement berücksichtigt werden sollen.</param>
		/// <returns>Gibt an ob erzeugt werden soll.</returns>
		private Boolean InstallMessageContentCreate(ref Boolean SubElement,String Name)
		{
			DialogResult Result = TDMessageLineWindow.ShowQuestion(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageContentCreate],MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageTipContentCreate] + " (" + Name + ")");
			switch (Result)
			{
				case DialogResult.Cancel:
					return false;
				case DialogResult.Yes:
					// Yes means the whole substructure, No means only the top level, and Cancel
					// aborts. SubElement stays as passed in when the answer is No.
					SubElement = true;
					break;
			}
			return true;
		}
		/// <summary>
		/// Installiert ein neues Element aus Referenzen.
		/// </summary>
		/// <param name="Element">Das Zielelement.</param>
		/// <param name="ReferenceElement">Das Basiselement.</param>
		private void InstallElementNew(XmlNode Element,XmlNode ReferenceElement)
		{
			XmlElement TempElement;
			// Erzeuge fehlende Knoten
			foreach (XmlElement TempReference in ReferenceElement.ChildNodes)
			{
				// Elements are created in MyXmlDocument, so the new structure belongs to the
				// edited document even when the reference came from another file.
				TempElement = MyXmlDocument.CreateElement(TempReference.Name);
				Element.AppendChild(TempElement);
				// Unterelemente oder Eintrag
				if (TempReference.HasChildNodes)
				{
					InstallElementNew(TempElement,TempReference);
				}
				else
				{
					// Leaves receive an empty String attribute, so the count helpers report them
					// as missing text.
					TempElement.SetAttribute("String",String.Empty);
				}
			}
		}
		/// <summary>
		/// Installiert ein gewähltes Element.
		/// </summary>
		/// <param name="Override">Bestt das Überschreiben.</param>
		/// <param name="Element">Das Zielelement.</param>
		/// <param name="ReferenceElement">Das Basiselement.</param>
		/// <param name="Update">Wird ein Updelement erkannt, kann es umgesetzt werden.</param>
		private void InstallElementEmpty(Boolean Override,XmlElement Element,XmlNode ReferenceElement,ref Boolean Update)
		{
			XmlNodeList SelectElements;
			XmlElement TempElement;
			XmlAttribute SetAttribute;
			XmlElement NewElement;
			// Prüfe neue Knoten
			foreach (XmlNode TempReference in ReferenceElement.ChildNodes)
			{
				// Finde das Unterelemente
				SelectElements = Element.GetElementsByTagName(TempReference.Name);
				// Exactly one matching descendant is required. Otherwise a fresh copy of the
				// reference structure is appended.
				if (SelectElements != null && SelectElements.Count == 1)
				{
					// Unterelement existiert ausprbieren
					TempElement = (XmlElement)SelectElements[0];
					// Unterelement oder Eintrag
					if (TempElement.HasChildNodes)
					{
						InstallElementEmpty(Override,TempElement,TempReference,ref Update);
					}
					else
					{
						// Eintrag leeren
						if (Override)
						{
							SetAttribute = TempElement.GetAttributeNode("String");
							if (SetAttribute != null)
							{
								SetAttribute.Value = String.Empty;
							}
							else
							{
								TempElement.SetAttribute("String",String.Empty);
							}
							Update = true;
						}
					}
				}
				else
				{
					// Unterelement nicht vorhanden
					NewElement = MyXmlDocument.CreateElement(TempReference.Name);
					Element.AppendChild(NewElement);
					// Unterelemente oder Eintrag
					if (TempReference.HasChildNodes)
					{
						InstallElementNew(NewElement,TempReference);
					}
					else
					{
						NewElement.SetAttribute("String",String.Empty);
					}
					Update = true;
				}
			}
		}
		/// <summary>
		/// Installiert ein gewähltes Element.
		/// </summary>
		/// <param name="ShowMessage">Bestätigung erforderlich.</param>
		/// <param name="SubElement">Überschreiben mit Unterelementen.</param>
		/// <param name="Override">Für Unterelementen bestehendes Überschreiben.</param>
		/// <param name="Element">Das Zielelement.</param>
		/// <param name="ReferenceElement">Das Basiselement.</param>
		/// <param name="Update">Wird ein Updelement erkannt, kann es umgesetzt werden.</param>
		private void InstallElementEmpty(Boolean ShowMessage,Boolean SubElement,Boolean Override,XmlElement Element,XmlElement ReferenceElement,ref Boolean Update)
		{
			XmlNodeList SelectElements;
			XmlElement TempElement;		
			// Prüfe neue Knoten
			foreach (XmlElement TempReference in ReferenceElement.ChildNodes)
			{
				// Finde das Unterelemente
				SelectElements = Element.GetElementsByTagName(TempReference.Name);
				if (SelectElements != null && SelectElements.Count == 1)
				{
					// Unterelement existiert ausprbieren
					if (ShowMessage)
					{
						ShowMessage = false;
						// The override question is asked once, on the first existing child. Its
						// answer then applies to the rest of this loop.
						Override = InstallMessageContentOverride(TempReference.Name);
					}
					if (SubElement)
					{
						// Rekursion mit Unterelementen
						InstallElementEmpty(Override,(XmlElement)SelectElements[0],TempReference,ref Update);
					}
					else
					{
						// ohne Unterlemente
						if (Override)
						{
							((XmlElement)SelectElements[0]).RemoveAll();
							Update = true;
						}
					}
				}
				else
				{
					// Unterelement nicht vorhanden
					if (SubElement)
					{
						// mit Unterelemente
						TempElement = MyXmlDocument.CreateElement(TempReference.Name);
						Element.AppendChild(TempElement);
						// Unterelemente oder Eintrag
						if (TempReference.HasChildNodes)
						{
							InstallElementNew(TempElement,TempReference);
						}
						else
						{
							TempElement.SetAttribute("String",String.Empty);
						}
					}
					else
					{
						// ohne Unterlemente
						Element.AppendChild(MyXmlDocument.CreateElement(TempReference.Name));
					}
					Update = true;
				}
			}
		}
		/// <summary>
		/// Installiert ein neues Element.
		/// </summary>
		/// <param name="MessageInsert">Einfügen mit nachfragen.</param>
		/// <param name="Insert">Einfügen ohne nachfragen.</param>
		/// <param name="MessageOverride">Überschreiben mit nachfragen.</param>
		/// <param name="Override">Überschreiben ohne nachfragen.</param>
		/// <param name="Element">Das Zielelement.</param>
		/// <param name="ReferenceElement">Das Basiselement.</param>
		/// <param name="Update">Wird ein Updelement erkannt, kann es umgesetzt werden.</param>
		private void InstallElementInsert(Boolean MessageInsert,Boolean Insert,ref Boolean MessageOverride,ref Boolean Override,XmlElement Element,XmlNode ReferenceElement,ref Boolean Update)
		{
			XmlNodeList SelectElements;
			XmlElement TempElement;
			XmlAttribute SetAttribute;
			String TempText;
			// Prüfe neue Knoten
			foreach (XmlElement TempReference in ReferenceElement.ChildNodes)
			{
				// Finde das Unterelemente
				SelectElements = Element.GetElementsByTagName(TempReference.Name);
				// Exactly one match is required. GetElementsByTagName searches all descendants, so
				// a name that occurs at several depths counts as missing and the reference node is
				// appended.
				if (SelectElements != null && SelectElements.Count == 1)
				{
					// Unterelement existiert ausprbieren
					TempElement = (XmlElement)SelectElements[0];
					// Unterelement oder Eintrag
					if (TempElement.HasChildNodes)
					{
						// Rekursion mit Unterelementen
						InstallElementInsert(MessageInsert,Insert,ref MessageOverride,ref Override,TempElement,TempReference,ref Update);
					}
					else
					{
						// Name bestimmt übernehmen
						if (MessageOverride)
						{
							// Only the first collision asks the user. The answer is written back
							// through ref, so it applies to every later collision in the whole
							// recursion.
							MessageOverride = false;
							Override = InstallMessageContentOverride(TempReference.Name);
						}
						// Übernehme Wert
						if (Override)
						{
							SetAttribute = TempElement.GetAttributeNode("String");
							TempText = TempReference.GetAttribute("String");
							if (SetAttribute != null)
							{
								SetAttribute.Value = TempText;
							}
							else
							{
								TempElement.SetAttribute("String",TempText);
							}
							Update = true;
						}
					}
				}
				else
				{
					// Unterelement nicht vorhanden
					if (MessageInsert)
					{
						// Insert is passed by value, so the answer to the insert question applies
						// only within this call and its loop, not to sibling calls higher up.
						MessageInsert = false;
						Insert = InstallMessageContentInsert(TempReference.Name);
					}
					if (Insert)
					{
						// The whole reference subtree is cloned in when a child is missing. Clone
						// keeps the owner document, so this relies on the reference element
						// belonging to MyXmlDocument, as ReadNode on MyXmlDocument ensures.
						Element.AppendChild(TempReference.Clone());
						Update = true;
					}
				}
			}
		}
		/// <summary>
		/// Installiert ein neues Element.
		/// </summary>
		/// <param name="MessageInsert">Einfügen mit nachfragen.</param>
		/// <param name="Insert">Einfügen ohne nachfragen.</param>
		/// <param name="MessageOverride">Überschreiben mit nachfragen.</param>
		/// <param name="Override">Überschreiben ohne nachfragen.</param>
		/// <param name="SelectElement">Der ausgewählte Element oder 0.</param>
		/// <param name="ParentElement">Der übergeordnete Zielelement.</param>
		/// <param name="ReferenceElement">Das Basiselement.</param>
		/// <param name="Update">Wird ein Updelement erkannt, kann es umgesetzt werden.</param>
		private void InstallElementInsert(Boolean MessageInsert,Boolean Insert,Boolean MessageOverride,Boolean Override,XmlElement SelectElement,XmlElement ParentElement,XmlElement ReferenceElement,ref Boolean Update)
		{
			XmlNodeList SelectElements;
			// Without a selected target, the pasted element is matched by name under the parent. A
			// match is merged, and no match is appended whole after confirmation.
			if (SelectElement == null)
			{
				// Ausgewählter Knoten
				SelectElements = ParentElement.GetElementsByTagName(ReferenceElement.Name);
				if (SelectElements != null && SelectElements.Count == 1)
				{
					if (MessageOverride)
					{
						MessageOverride = false;
						Override = InstallMessageContentOverride(ReferenceElement.Name);
					}
					// The match is the target, so the merge compares the pasted element's children
					// against the match's children.
					InstallElementInsert(MessageInsert,Insert,ref MessageOverride,ref Override,(XmlElement)SelectElements[0],ReferenceElement,ref Update);
				}
				else
				{
					if (MessageInsert)
					{
						MessageInsert = false;
						Insert = InstallMessageContentInsert(ReferenceElement.Name);
					}
					if (Insert)
					{
						ParentElement.AppendChild(ReferenceElement.Clone());
						Update = true;
					}
				}
			}
			else
			{
				// Unterknoten des ausgewählten Knoten
				InstallElementInsert(MessageInsert,Insert,ref MessageOverride,ref Override,SelectElement,ReferenceElement,ref Update);
			}
		}
		
		/// <summary>
		/// Installiert eine Sprache.
		/// </summary>
		/// <param name="Letter">Die Sprache.</param>
		/// <param name="Element">Die Sprach - Url.</param>
		/// <returns>Gibt die erzeugten Zeile zurück.</returns>
		private TDLanguageRowItem InstallLanguageRowItem(String Letter,XmlElement Element)
		{
			TDLanguageRowItem Result = new TDLanguageRowItem(TDLanguageItemType.Language,null,Letter,Element);
			System.Globalization.CultureInfo ISOLanguage = null;
			// An ISO code that the framework does not know yields null, and callers skip such
			// rows.
			try {ISOLanguage = System.Globalization.CultureInfo.GetCultureInfo(Letter);} catch (Exception){return null;}
			Result.Name = ISOLanguage.DisplayName;
			Result.AddRowToggleSelectableText(ISOLanguage.DisplayName,MyColorText,MyColorLanguage);
			Result.AddRowToggleSelectableText(Letter,MyColorText,MyColorLanguage);
			Result.AddRowToggleSelectableText(Result.CountString,MyColorText,MyColorLanguage);
			// Image index 1 marks the automatic state and 0 the manual one.
			// ColumnLanguage_ClickEvent toggles between the same two indices.
			Result.AddImageClickable(null,Result.IsAutomatic?1:0,MyColorLanguage);
			return Result;
		}
		/// <summary>
		/// Installiert eine Referenz.
		/// </summary>
		/// <param name="IsFile">Gibt an ob die Referenz von einer Referenzdatei stammt.</param>
		/// <param name="Letter">Die Sprache.</param>
		/// <param name="Element">Die Sprach - Url.</param>
		/// <returns>Gibt die erzeugten Zeile zurück.</returns>
		private TDLanguageRowItem InstallReferenceRowItem(Boolean IsFile,String Letter,XmlElement Element)
		{
			TDLanguageRowItem Result = new TDLanguageRowItem(IsFile,TDLanguageItemType.Reference,null,Letter,Element);
			System.Globalization.CultureInfo ISOLanguage = null;
			try {ISOLanguage = System.Globalization.CultureInfo.GetCultureInfo(Letter);} catch (Exception){return null;}
			Result.Name = ISOLanguage.DisplayName;
			Result.AddRowToggleSelectableText(ISOLanguage.DisplayName,MyColorText,MyColorReference);
			Result.AddRowToggleSelectableText(Letter,MyColorText,MyColorReference);
			Result.AddRowToggleSelectableText(Result.CountString,MyColorText,MyColorReference);
			if (IsFile)
			{
				Result.AddRowToggleSelectableText(MyOpenReferenceFileName,MyColorText,MyColorReference);
			}
			else
			{
				// A blank placeholder keeps the fourth column filled for rows taken from the open
				// document rather than from the reference file.
				Result.AddRowToggleSelectableText(" ",MyColorText,MyColorReference);
			}
			return Result;
		}
		/// <summary>
		/// Installiert eine Bibliothek mit Sprachen einer Sprach - Url.
		/// </summary>
		/// <param name="Letter">Die Sprache.</param>
		/// <param name="Element">Die Dll - Url.</param>
		/// <returns>Gibt die erzeugten Zeile zurück.</returns>
		private TDLanguageRowItem InstallDllRowItem(String Letter,XmlElement Element)
		{
			String SubItemWord = Element.Name;
			TDLanguageRowItem Result = new TDLanguageRowItem(false,TDLanguageItemType.Dll,SubItemWord,Letter,Element);
			Result.AddRowToggleSelectableText(SubItemWord,MyColorText,MyColorLanguage);
			Result.AddRowToggleSelectableText(Letter,MyColorText,MyColorLanguage);
			Result.AddRowToggleSelectableText(Result.CountString,MyColorText,MyColorLanguage);
			return Result;
		}
		/// <summary>
		/// Installiert eine Bibliothek mit Sprachen einer Referenz.
		/// </summary>
		/// <param name="Letter">Die Sprache.</param>
		/// <param name="Element">Die Dll - Url.</param>
		/// <returns>Gibt die erzeugten Zeile zurück.</returns>
		private TDLanguageRowItem InstallDllReferenceRowItem(String Letter,XmlElement Element)
		{
			String SubItemWord = Element.Name;
			TDLanguageRowItem Result = new TDLanguageRowItem(true,TDLanguageItemType.Dll,SubItemWord,Letter,Element);
			Result.AddRowToggleSelectableText(SubItemWord,MyColorText,MyColorReference);
			Result.AddRowToggleSelectableText(Letter,MyColorText,MyColorReference);
			Result.AddRowToggleSelectableText(Result.CountString,MyColorText,MyColorReference);
			return Result;
		}
		/// <summary>
		/// Installiert ein Modul.
		/// </summary>
		/// <param name="Letter">Die Sprache.</param>
		/// <param name="Element">Die Dll - Url.</param>
		/// <returns>Gibt die erzeugten Zeile zurück.</returns>
		private TDLanguageRowItem InstallModuleRowItem(String Letter,XmlElement Element)
		{
			String SubItemWord = Element.Name;
			TDLanguageRowItem Result = new TDLanguageRowItem(false,TDLanguageItemType.Module,SubItemWord,Letter,Element);
			Result.AddRowToggleSelectableText(SubItemWord,MyColorText,MyColorLanguage);
			Result.AddRowToggleSelectableText(Letter,MyColorText,MyColorLanguage);
			Result.AddRowToggleSelectableText(Result.CountString,MyColorText,MyColorLanguage);
			return Result;
		}
		/// <summary>
		/// Installiert ein Modul an einer Referenz.
		/// </summary>
		/// <param name="Letter">Die Sprache.</param>
		/// <param name="Element">Die Dll - Url.</param>
		/// <returns>Gibt die erzeugten Zeile zurück.</returns>
		private TDLanguageRowItem InstallModuleReferenceRowItem(String Letter,XmlElement Element)
		{
			String SubItemWord = Element.Name;
			TDLanguageRowItem Result = new TDLanguageRowItem(true,TDLanguageItemType.Module,SubItemWord,Letter,Element);
			Result.AddRowToggleSelectableText(SubItemWord,MyColorText,MyColorReference);
			Result.AddRowToggleSelectableText(Letter,MyColorText,MyColorReference);
			Result.AddRowToggleSelectableText(Result.CountString,MyColorText,MyColorReference);
			return Result;
		}
		/// <summary>
		/// Installiert einen Wert.
		/// </summary>
		/// <param name="Number">Die Nummer.</param>
		/// <param name="Letter">Die Sprache.</param>
		/// <param name="Element">Die Dll - Url.</param>
		/// <returns>Gibt die erzeugten Zeile zurück.</returns>
		private TDLanguageRowItem InstallValueRowItem(Int32 Number,String Letter,XmlElement Element)
		{
			String ValueText = String.Empty;
			String SubItemWord = Element.Name;
			XmlAttribute SubItemAttribut = Element.GetAttributeNode("String");
			if (SubItemAttribut == null)
			{
				// An entry without a String attribute gets an empty one, so later edits through
				// the row's Attribute reach the element.
				SubItemAttribut = Element.SetAttributeNode("String",String.Empty);
			}
			// Text
			ValueText = SubItemAttribut.Value;
			TDLanguageRowItem Result = new TDLanguageRowItem(false,TDLanguageItemType.Value,Number,SubItemWord,Letter,ValueText,Element,SubItemAttribut);
			Result.AddRowMultiSelectableText(Number.ToString(),MyColorText,MyColorLanguage);
			Result.AddRowToggleSelectableText(SubItemWord,MyColorText,MyColorLanguage);
			Result.AddRowToggleSelectableText(Letter,MyColorText,MyColorLanguage);
			Result.AddTextEditable(ValueText,MyColorText,MyColorEdit);
			return Result;
		}
		/// <summary>
		/// Installiert einen Wert an einer Referenz.
		/// </summary>
		/// <param name="Number">Die Nummer.</param>
		/// <param name="Letter">Die Sprache.</param>
		/// <param name="Element">Die Dll - Url.</param>
		/// <returns>Gibt die erzeugten Zeile zurück.</returns>
		private TDLanguageRowItem InstallValueReferenceRowItem(Int32 Number,String Letter,XmlElement Element)
		{
			String ValueText = String.Empty;
			String SubItemWord = Element.Name;
			XmlAttribute SubItemAttribut = Element.GetAttributeNode("String");
			if (SubItemAttribut == null)
			{
				SubItemAttribut = MyXmlDocument.CreateAttribute("String");
			}
			// Text
			ValueText = SubItemAttribut.Value;
			TDLanguageRowItem Result = new TDLanguageRowItem(true,TDLanguageItemType.Value,Number,SubItemWord,Letter,ValueText,Element,SubItemAttribut);
			Result.AddRowMultiSelectableText(Number.ToString(),MyColorText,MyColorReference);
			Result.AddRowToggleSelectableText(SubItemWord,MyColorText,MyColorReference);
			Result.AddRowToggleSelectableText(Letter,MyColorText,MyColorReference);
			// Reference values are shown read-only, unlike concrete values, which get an editable
			// cell.
			Result.AddRowToggleSelectableText(ValueText,MyColorText,MyColorReference);
			return Result;
		}
		
		/// <summary>
		/// Zeigt Textimporte an.
		/// </summary>
		/// <param name="NewCount">Anzahl der zu importierenden Elemente.</param>
		/// <param name="Count">Anzahl der einzufügenden Elemente.</param>
		/// <param name="Name">Name des zu programmierenden Elemente.</param>
		private void ShowMessageCopyTextCount(Int32 NewCount,Int32 Count,String Name)
		{
			TDMessageLineArgs TextArgs = new TDMessageLineArgs(TDMessageLineStyleColor.Next2,2);
			TextArgs.AddTextStyle(true,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyTextCountA],null,TDMessageLineStyleColor.Next3,5,15);
			TextArgs.AddTextStyleColumn(true,true,0,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyTextCountB],null);
			TextArgs.AddTextStyleColumn(false,true,1,NewCount.ToString(),null,TDMessageLineStyleColor.Next3);
			TextArgs.AddTextStyleColumn(true,true,0,MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyTextCountC],"\"" + Name + "\"");
			TextArgs.AddTextStyleColumn(false,true,1,Count.ToString(),null,TDMessageLineStyleColor.Next3);
			TDMessageLineWindow.ShowArguments(TextArgs,TDMessageButtons.Ok,TDMessageIcon.Tip);
		}
		/// <summary>
		/// Zeigt die Fehlnachricht an.
		/// </summary>
		private void ShowMessageErrorClipboard()
		{
			TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageErrorClipboard],null);
		}
		/// <summary>
		/// Zeigt die Kopiernachricht an.
		/// </summary>
		/// <param name="SelectElement">Von diesem Element soll kopiert werden.</param>
		/// <param name="ReferenceElement">Von diesem Element soll kopiert werden.</param>
		/// <returns>Gibt an ob kopiert werden soll.</returns>
		private Boolean ShowMessageCopyElement(XmlElement SelectElement,XmlElement ReferenceElement)
		{
			// The English culture name is added to the prompt when the pasted element has a valid
			// ISO attribute.
			String LanguageName = GetEnglishName(ReferenceElement);
			if (LanguageName == String.Empty)
			{
				LanguageName = "\"" + ReferenceElement.Name + "\"";
			}
			else
			{
				LanguageName = "\"" + ReferenceElement.Name + ", " + LanguageName + "\"";
			}
			if (SelectElement != null)
			{
				if (TDMessageLineWindow.ShowQuestion(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyElementContent],LanguageName) != DialogResult.Yes)
				{
					return false;
				}
			}
			else
			{
				if (TDMessageLineWindow.ShowQuestion(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyElement],LanguageName) != DialogResult.Yes)
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Gibt den Sprachenelement zum kopieren oder einfügen.
		/// </summary>
		/// <param name="Format">Spalte zum kopieren von Bibliotheken.</param>
		/// <param name="SelectElement">Ausgewählter Element.</param>
		/// <param name="ReferenceElement">Zurückgegeben Element.</param>
		/// <returns>Gibt an ob das Element zurückgegeben wird.</returns>
		private Boolean GetElementFromClipboard(String Format,XmlElement SelectElement,out XmlElement ReferenceElement)
		{
			ReferenceElement = null;
			DataObject TempObject = (DataObject)Clipboard.GetDataObject();
			if (TempObject == null)
			{
				return false;
			}
			// Testwort bestimmen
			String SelectName = SelectElement == null ? null : SelectElement.Name;
			try
			{
				// Ermittle das Objekt
				MemoryStream TempStream = (MemoryStream)TempObject.GetData(Format);
				if (TempStream == null)
				{
					// Es konnte nicht gefunden werden
					return false;
				}
				// Öffne Lesemodus
				XmlReader TempReader = XmlReader.Create(TempStream);
				// The clipboard stream is read node by node, so several top-level elements can be
				// pasted. The last element read is kept when none matches the selected name.
				if (TempReader == null)
				{
					return false;
				}
				// Prüfe alle Knoten
				XmlNode NextNode = MyXmlDocument.ReadNode(TempReader);
				while (NextNode != null)
				{
					// Prüfe auf Knotentyp
					if (NextNode.NodeType == XmlNodeType.Element)
					{
						// Takt gefunden
						ReferenceElement = (XmlElement)NextNode;
						// Vergleiche zuerst warscheinlicher Sprachenelement
						if (NextNode.Name == SelectName)
						{
							return true;
						}
					}
					// Sprachenknoten holen
					NextNode = MyXmlDocument.ReadNode(TempReader);
				}
			}
			catch (Exception)
			{
				return false;
			}
			// The stream held no element nodes at all, for example only whitespace or comments, so
			// there is nothing to paste.
			if (ReferenceElement == null)
			{
				return false;
			}
			// The question text depends on whether a target is selected: one wording for inserting
			// into a selection and one for adding at the top level.
			if (ShowMessageCopyElement(SelectElement,ReferenceElement))
			{
				return true;
			}
			ReferenceElement = null;
			// Returning true with a null element means the user declined the confirmation, so
			// callers stop quietly instead of treating the paste as a failure.
			return true;
		}
		/// <summary>
		/// Gibt die ganze Datei als Sprachenelement zum kopieren oder einfügen.
		/// </summary>
		/// <param name="Format">Spalte zum kopieren von Bibliotheken.</param>
		/// <param name="SelectElement">Ausgewählter Element.</param>
		/// <param name="ReferenceElement">Zurückgegeben Element.</param>
		/// <returns>Gibt an ob das Element zurückgegeben wird.</returns>
		private Boolean GetDocumentElementFromClipboard(String Format,XmlElement SelectElement,out XmlElement ReferenceElement)
		{
			ReferenceElement = null;
			DataObject TempObject = (DataObject)Clipboard.GetDataObject();
			if (TempObject == null)
			{
				return false;
			}
			// Testwort bestimmen
			String SelectName = SelectElement == null ? null : SelectElement.Name;
			try
			{
				// Ermittle das Objekt
				MemoryStream TempStream = (MemoryStream)TempObject.GetData(Format);
				if (TempStream == null)
				{
					// Es konnte nicht gefunden werden
					return false;
				}
				XmlDocument ReferenceDocument = new XmlDocument();
				if (ReferenceDocument == null)
				{
					return false;
				}
				// External entities and DTDs are not resolved, so a clipboard document cannot pull
				// in outside resources while it loads.
				ReferenceDocument.XmlResolver = null;
				// Lade das Dokument
				ReferenceDocument.Load(TempStream);
				// Prüfe alle Knoten
				foreach (XmlNode NextNode in ReferenceDocument.ChildNodes)
				{
					// Prüfe auf Knotentyp
					if (NextNode.NodeType == XmlNodeType.Element)
					{
						// Takt gefunden
						ReferenceElement = (XmlElement)NextNode;
						// Vergleiche zuerst warscheinlicher Sprachenelement
						if (NextNode.Name == SelectName)
						{
							return true;
						}
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			if (ReferenceElement == null)
			{
				return false;
			}
			if (ShowMessageCopyElement(SelectElement,ReferenceElement))
			{
				return true;
			}
			// A declined confirmation returns true with a null element, the same as in
			// GetElementFromClipboard.
			ReferenceElement = null;
			return true;
		}
		
		/// <summary>
		/// Prüft ob der Sprachentext eine Sprache ist und beschreibt sie.
		/// </summary>
		/// <param name="Element">Der Sprachenelement.</param>
		/// <returns>Gibt den Namen der Sprache.</returns>
		private String GetEnglishName(XmlElement Element)
		{
			// Returns empty for a missing or unknown code, so the caller shows only the element
			// name.
			String LetterText = Element.GetAttribute("ISO");
			if (LetterText == String.Empty)
			{
				return String.Empty;
			}
			String ReturnText = String.Empty;
			try
			{
				System.Globalization.CultureInfo ISOLanguage = System.Globalization.CultureInfo.GetCultureInfo(LetterText);
				ReturnText = ISOLanguage.EnglishName;
			}
			catch (Exception)
			{
			}
			return ReturnText;
		}
		
		/// <summary>
		/// Vorbereitet Referenztext.
		/// </summary>
		private void ToolLanguageInstall()
		{
			TDLanguageRowItem SelectItem = SelectLanguageItem;
			Boolean Update = false;
			Boolean SubElement = false;
			// Auswahl
			if (!InstallMessageContentCreate(ref SubElement,SelectItem.Name))
			{
				return;
			}
			InstallElementEmpty(true,SubElement,false,SelectItem.Element,SelectReferenceElement,ref Update);
			if (Update)
			{
				MyColumnLanguage.UpdateSubItemText(SelectItem,ColumnLanguageIndexCount,SelectItem.CountString);
				MyColumnLanguage.ColumnAutoSize(ColumnLanguageIndexCount);
				MyColumnLanguage.UpdateList();
				MyColumnLanguage.DrawControl();
				ColumnDllUpdate();
				ColumnModuleUpdate();
				ColumnValueUpdate();
			}
			UpdateTool();
		}
		/// <summary>
		/// Aktualisiert den Referenzelement.
		/// </summary>
		private void ToolLanguageCopy()
		{
			XmlElement SelectElement = SelectLanguageElement;
			// Erzeuge den XML-Text
			DataObject TempObject = new DataObject();
			MemoryStream TempMemory = new MemoryStream();
			XmlWriter TempWriter = XmlWriter.Create(TempMemory);
			SelectElement.WriteTo(TempWriter);
			TempWriter.Close();
			// Prüfe ob die Datei erfolgreich erzeugt wurde
			TempObject.SetData("TDLanguageWriterMain",TempMemory);
			// Passing false means the data is not kept after the application exits. The custom
			// format name keeps language pastes apart from library, module and value pastes.
			Clipboard.SetDataObject(TempObject,false);
		}
		/// <summary>
		/// Fügt den kopierten Referenzelement.
		/// </summary>
		private Boolean ToolLanguageInsert()
		{
			XmlElement ReferenceElement;
			// Ermittle das Objekt
			if (!GetElementFromClipboard("TDLanguageWriterMain",SelectLanguageElement,out ReferenceElement))
			{
				return false;
			}
			// Prüfe den Turbo Referenz Dokument
			if (ReferenceElement == null)
			{
				return true;
			}
			Boolean Update = false;
			Boolean MessageOverride = true;
			Boolean Override = false;
			if (!HasSelectLanguage)
			{
				// Leite den Sprachenknoten ab
				String TempLanguage = ReferenceElement.GetAttribute("ISO");
				XmlElement TempElement = null;
				foreach (XmlElement LanguageElement in MyXmlDocument.DocumentElement.SelectNodes("*"))
				{
					String Letter = LanguageElement.GetAttribute("ISO");
					if (Letter == TempLanguage)
					{
						TempElement = LanguageElement;
						break;
					}
				}
				if (TempElement == null)
				{
					// Erzeuge neuen konkreten Sprachenknoten
					TempElement = MyXmlDocument.CreateElement("Language");
					TempElement.SetAttribute("ISO",TempLanguage);
					TDLanguageRowItem InstallItem = InstallLanguageRowItem(TempLanguage,TempElement);
					// Referenzen
					if (InstallItem != null)
					{
						MyColumnLanguage.AddRowItem(InstallItem);
						MyColumnLanguage.UpdateAutoSize();
						MyColumnLanguage.UpdateSort();
						MyColumnLanguage.VisibleRow(InstallItem);
						MyColumnLanguage.UpdateList();
						// Konnte eine Referenz zugewiesen werden
						MyXmlDocument.DocumentElement.AppendChild(TempElement);
						MyXmlLanguageDictionary[TempLanguage] = TempElement;
					}
					else
					{
						TempElement = null;
					}
				}
				if (TempElement != null)
				{
					if (MessageOverride)
					{
						MessageOverride = false;
						Override = InstallMessageContentOverride(TempLanguage);
					}
					// The pasted element's children are merged into the language. Inserts are
					// asked for once, and the override answer was already obtained above.
					InstallElementInsert(true,false,ref MessageOverride,ref Override,TempElement,ReferenceElement,ref Update);
				}
				else
				{
					MyXmlDocument.DocumentElement.AppendChild(ReferenceElement.Clone());
				}
			}
			else
			{
				InstallElementInsert(true,false,ref MessageOverride,ref Override,SelectLanguageElement,ReferenceElement,ref Update);
			}
			if (Update)
			{
				ColumnLanguageUpdateCount();
				ColumnDllUpdate();
				ColumnModuleUpdate();
				ColumnValueUpdate();
				UpdateTool();
			}
			return true;
		}
		/// <summary>
		/// Kopiert alle Referenztexte.
		/// </summary>
		private void ToolLanguageCopyText()
		{
			XmlElement SelectElement = SelectLanguageElement;
			if (SelectElement == null)
			{
				return;
			}
			String Text = String.Empty;
			foreach (XmlElement LanguageElement in SelectElement.ChildNodes)
			{
				foreach (XmlElement FolderElement in LanguageElement.ChildNodes)
				{
					foreach (XmlElement FileElement in FolderElement.ChildNodes)
					{
						// The line separator goes between entries only, so the copied text has no
						// trailing newline and splits back into exactly one line per entry.
						if (Text != String.Empty)
						{
							Text += Environment.NewLine;
						}
						String ValueText = FileElement.GetAttribute("String");
						// Each value is wrapped in the configured markers so that leading and
						// trailing spaces survive the round trip through the clipboard.
						Text += MyCopyTextBegin + ValueText + MyCopyTextEnd;
					}
				}
			}
			if (Text == String.Empty)
			{
				return;
			}
			Clipboard.SetText(Text);
		}
		/// <summary>
		/// Fügt alle Referenztexte ein.
		/// </summary>
		private Boolean ToolLanguageInsertText()
		{
			XmlElement SelectElement = SelectLanguageElement;
			if (SelectElement == null)
			{
				return false;
			}
			String ValueText = Clipboard.GetText();
			if (ValueText == null || ValueText == String.Empty)
			{
				return false;
			}
			// Empty lines are removed by the split, so a blank line in the pasted text does not
			// count as an entry.
			String[] ValueTextArray = ValueText.Split(new String[]{Environment.NewLine},StringSplitOptions.RemoveEmptyEntries);
			if (ValueTextArray == null || ValueTextArray.Length == 0)
			{
				return false;
			}
			// Prüfe Menge der Text
			Int32 Count = 0;
			foreach (XmlElement LanguageElement in SelectElement.ChildNodes)
			{
				foreach (XmlElement FolderElement in LanguageElement.ChildNodes)
				{
					Count += FolderElement.ChildNodes.Count;
				}
			}
			// Pasting is all or nothing. When the number of lines differs from the number of
			// entries, nothing is written and the user sees both counts. Example: 12 lines against
			// 10 entries reports 12 and 10.
			if (Count != ValueTextArray.Length)
			{
				ShowMessageCopyTextCount(ValueTextArray.Length,Count,SelectElement.Name);
				return true;
			}
			// Lines are assigned in document order: library, then module, then entry, which is the
			// same order ToolLanguageCopyText writes them.
			Int32 Index = 0;
			foreach (XmlElement LanguageElement in SelectElement.ChildNodes)
			{
				foreach (XmlElement FolderElement in LanguageElement.ChildNodes)
				{
					foreach (XmlElement FileElement in FolderElement.ChildNodes)
					{
						ValueText = ValueTextArray[Index];
						// The configured prefix and suffix are removed only when present, so text
						// pasted without markers is accepted unchanged.
						if (ValueText.StartsWith(MyCopyTextBegin))
						{
							ValueText = ValueText.Remove(0,MyCopyTextBegin.Length);
						}
						if (ValueText.EndsWith(MyCopyTextEnd))
						{
							ValueText = ValueText.Remove(ValueText.Length - MyCopyTextEnd.Length,MyCopyTextEnd.Length);
						}
						XmlAttribute ValueAttribute = FileElement.GetAttributeNode("String");
						// Entries without a String attribute are skipped, but they still use up a
						// line, keeping the later lines in place.
						if (ValueAttribute != null)
						{
							ValueAttribute.Value = ValueText;
						}
						Index += 1;
						// Stopping when the lines run out protects the array index, although the
						// count check above already makes the totals equal.
						if (ValueTextArray.Length == Index)
						{
							break;
						}
					}
					if (ValueTextArray.Length == Index)
					{
						break;
					}
				}
				if (ValueTextArray.Length == Index)
				{
					break;
				}
			}
			ColumnLanguageUpdateCount();
			ColumnDllUpdateCount();
			ColumnModuleUpdateCount();
			if (HasSelectModule)
			{
				ColumnValueUpdate();
			}
			return true;
		}
		/// <summary>
		/// Löscht Referenztext.
		/// </summary>
		private void ToolLanguageDelete()
		{
			TDLanguageRowItem SelectItem = SelectLanguageItem;
			XmlElement SelectElement = SelectItem.Element;
			if (SelectElement.HasAttributes)
			{
				// The ISO attribute is saved and restored because RemoveAll also removes
				// attributes, and the language would otherwise lose its identity.
				String SetValue = SelectElement.GetAttribute("ISO");
				SelectElement.RemoveAll();
				SelectElement.SetAttribute("ISO",SetValue);
			}
			else
			{
				SelectElement.RemoveAll();
			}
			MyColumnLanguage.UpdateSubItemText(SelectItem,ColumnLanguageIndexCount,SelectItem.CountString);
			MyColumnLanguage.ColumnAutoSize(ColumnLanguageIndexCount);
			MyColumnLanguage.UpdateList();
			MyColumnLanguage.DrawControl();
			ColumnDllUpdate();
			// The value column is cleared both before and after the module column, because
			// clearing the modules does not clear the values itself.
			ColumnValueClear(true);
			ColumnModuleClear(true);
			ColumnValueClear(true);
			UpdateTool();
		}
		/// <summary>
		/// Entfernt den Referenzelement.
		/// </summary>
		private void ToolLanguageRemove()
		{
			TDLanguageRowItem SelectItem = SelectLanguageItem;
			XmlElement SelectElement = SelectItem.Element;
			// Entferne im Verzeichnis
			MyXmlLanguageDictionary.Remove(SelectItem.Letter);
			// Entferne aus Hauptdokument
			SelectElement.ParentNode.RemoveChild(SelectElement);
			MyColumnLanguage.RemoveSelectRowItem();
			MyColumnLanguage.ColumnAutoSize();
			MyColumnLanguage.UpdateList();
			MyColumnLanguage.DrawControl();
			ColumnReferenceUpdate();
			ColumnDllUpdate();
			ColumnValueClear(true);
			ColumnModuleClear(true);
			ColumnValueClear(true);
			UpdateTool();
		}
		/// <summary>
		/// Zeigt die Sprachenauswahl.
		/// </summary>
		private void ToolLanguageInstallLanguage()
		{
			String TempDefault = MyXmlDocument.DocumentElement.GetAttribute("Default");
			TDLanguageWriterLanguageWindowArgs Args = new TDLanguageWriterLanguageWindowArgs(TempDefault,MyXmlLanguageDictionary);
			if (!TDLanguageWriterLanguageWindow.ShowDialog(Args))
			{
				return;
			}
			if (Args.DefaultLetter != null)
			{
				MyXmlDocument.DocumentElement.SetAttribute("Default",Args.DefaultLetter);
			}
			if (Args.InstallLetter == null)
			{
				return;
			}
			XmlElement NewElement = MyXmlDocument.CreateElement("Language");
			NewElement.SetAttribute("ISO",Args.InstallLetter);
			// New languages start with Auto set to the string False, as produced by
			// Boolean.ToString.
			NewElement.SetAttribute("Auto",false.ToString());
			TDLanguageRowItem InstallItem = InstallLanguageRowItem(Args.InstallLetter,NewElement);
			if (InstallItem != null)
			{
				MyXmlDocument.DocumentElement.AppendChild(NewElement);
				// The indexer is used rather than Add, so installing a code that is already
				// present replaces the mapping instead of throwing.
				MyXmlLanguageDictionary[Args.InstallLetter] = NewElement;
				MyColumnLanguage.AddRowItem(InstallItem);
				MyColumnLanguage.ColumnAutoSize();
				MyColumnLanguage.UpdateAutoSize();
				MyColumnLanguage.UpdateSort();
				MyColumnLanguage.UpdateList();
				MyColumnLanguage.VisibleRow(InstallItem,TDVerticalAlignment.Middle);
				MyColumnLanguage.DrawControl();
			}
		}
		/// <summary>
		/// Kopiert den Referenzelement.
		/// </summary>
		private void ToolReferenceCopy()
		{
			XmlElement SelectElement = SelectReferenceElement;
			// Erzeuge den XML-Text
			DataObject TempObject = new DataObject();
			MemoryStream TempMemory = new MemoryStream();
			XmlWriter TempWriter = XmlWriter.Create(TempMemory);
			SelectElement.WriteTo(TempWriter);
			TempWriter.Close();
			// Prüfe ob die Datei erfolgreich erzeugt wurde
			TempObject.SetData("TDLanguageWriterMain",TempMemory);
			Clipboard.SetDataObject(TempObject,false);
		}
		/// <summary>
		/// Vorbereitet Referenztext.
		/// </summary>
		private void ToolDllInstall()
		{
			TDLanguageRowItem SelectItem = SelectDllItem;
			// Bestimme das Vorgehen
			Boolean MessageOverride = true;
			Boolean Override = false;
			Boolean Update = false;
			Boolean SubElement = false;
			if (!InstallMessageContentCreate(ref SubElement,SelectItem.Name))
			{
				return;
			}
			// Prüfe Bibliothekenreferenz
			if (SelectItem == null)
			{
				InstallElementEmpty(true,SubElement,false,SelectLanguageElement,SelectReferenceElement,ref Update);
				// Aktualisiere Anzeige
				if (Update)
				{
					ColumnLanguageUpdateCount();
					ColumnDllUpdate();
				}
				return;
			}
			XmlElement SelectElement = SelectItem.Element;
			XmlElement ReferenceElement = GetReferenceDllElement(SelectItem.Name);
			// When the selected library exists only in the reference, a concrete element of the
			// same name is found or created in the selected language first.
			if (IsSelectDllReference)
			{
				// Erzeuge ausgewählten Knoten
				ReferenceElement = SelectDllElement;
				XmlElement TempLanguageElement = SelectLanguageElement;
				XmlNodeList SelectElements = TempLanguageElement.GetElementsByTagName(ReferenceElement.Name);
				if (SelectElements != null && SelectElements.Count == 1)
				{
					if (MessageOverride)
					{
						MessageOverride = false;
						Override = InstallMessageContentOverride(ReferenceElement.Name);
					}
					if (Override)
					{
						((XmlElement)SelectElements[0]).RemoveAll();
						Update = true;
					}
					SelectElement = (XmlElement)SelectElements[0];
				}
				else
				{
					// Erzeuge den konkreten Knoten
					SelectElement = MyXmlDocument.CreateElement(ReferenceElement.Name);
					TempLanguageElement.AppendChild(SelectElement);
					Update = true;
				}
				// Without sub-elements the empty library node is enough, and the columns are
				// refreshed at once.
				if (!SubElement)
				{
					// Aktualisiere den Anzeigebereiche
					ColumnDllUpdate();
					ColumnModuleUpdate();
					ColumnValueUpdate();
					ColumnLanguageUpdateCount();
					UpdateTool();
					return;
				}
			}
			// Rekursion über alle Referenz - Knoten
			InstallElementEmpty(MessageOverride,SubElement,Override,SelectElement,ReferenceElement,ref Update);
			// Aktualisiere Anzeige
			if (Update)
			{
				if (IsSelectDllReference)
				{
					ColumnDllUpdate();
				}
				else
				{
					MyColumnDll.UpdateSubItemText(SelectItem,ColumnDllIndexCount,SelectItem.CountString);
					MyColumnDll.ColumnAutoSize(ColumnDllIndexCount);
					MyColumnDll.UpdateList();
					MyColumnDll.DrawControl();
				}
				ColumnLanguageUpdateCount();
				ColumnModuleUpdate();
				ColumnValueUpdate();
			}
			UpdateTool();
		}
		/// <summary>
		/// Aktualisiert den Referenzelement.
		/// </summary>
		private void ToolDllCopy()
		{
			XmlElement SelectElement = SelectDllElement;
			// Erzeuge den XML-Text
			DataObject TempObject = new DataObject();
			MemoryStream TempMemory = new MemoryStream();
			XmlWriter TempWriter = XmlWriter.Create(TempMemory);
			SelectElement.WriteTo(TempWriter);
			TempWriter.Close();
			// Prüfe ob die Datei erfolgreich erzeugt wurde
			TempObject.SetData("TDLanguageWriterDll",TempMemory);
			Clipboard.SetDataObject(TempObject,false);
		}
		/// <summary>
		/// Fügt den kopierten Referenzelement.
		/// </summary>
		private Boolean ToolDllInsert()
		{
			XmlElement ReferenceElement;
			// Ermittle das Objekt
			if (!GetElementFromClipboard("TDLanguageWriterDll",SelectDllElement,out ReferenceElement))
			{
				return false;
			}
			// Prüfe den Turbo Referenz Dokument
			if (ReferenceElement == null)
			{
				return true;
			}
			Boolean Update = false;
			InstallElementInsert(true,false,true,false,SelectDllElement,SelectLanguageElement,ReferenceElement,ref Update);
			if (Update)
			{
				ColumnLanguageUpdateCount();
				ColumnDllUpdate();
				ColumnModuleUpdate();
				ColumnValueUpdate();
			}
			return true;
		}
		/// <summary>
		/// Kopiert alle Referenztexte.
		/// </summary>
		private void ToolDllCopyText()
		{
			XmlElement SelectElement = SelectDllElement;
			if (SelectElement == null)
			{
				return;
			}
			String Text = String.Empty;
			foreach (XmlElement FolderElement in SelectElement.ChildNodes)
			{
				foreach (XmlElement FileElement in FolderElement.ChildNodes)
				{
					if (Text != String.Empty)
					{
						Text += Environment.NewLine;
					}
					String ValueText = FileElement.GetAttribute("String");
					Text += MyCopyTextBegin + ValueText + MyCopyTextEnd;
				}
			}
			if (Text == String.Empty)
			{
				return;
			}
			Clipboard.SetText(Text);
		}
		/// <summary>
		/// Fügt alle Referenztexte ein.
		/// </summary>
		private Boolean ToolDllInsertText()
		{
			XmlElement SelectElement = SelectDllElement;
			if (SelectElement == null)
			{
				return false;
			}
			String ValueText = Clipboard.GetText();
			if (ValueText == null || ValueText == String.Empty)
			{
				return false;
			}
			String[] ValueTextArray = ValueText.Split(new String[]{Environment.NewLine},StringSplitOptions.RemoveEmptyEntries);
			if (ValueTextArray == null || ValueTextArray.Length == 0)
			{
				return false;
			}
			// Prüfe Menge der Text
			Int32 Count = 0;
			foreach (XmlElement FolderElement in SelectElement.ChildNodes)
			{
				Count += FolderElement.ChildNodes.Count;
			}
			if (Count != ValueTextArray.Length)
			{
				ShowMessageCopyTextCount(ValueTextArray.Length,Count,SelectElement.Name);
				// A count mismatch is reported to the user and counts as handled, so true is
				// returned.
				return true;
			}
			Int32 Index = 0;
			foreach (XmlElement FolderElement in SelectElement.ChildNodes)
			{
				foreach (XmlElement FileElement in FolderElement.ChildNodes)
				{
					ValueText = ValueTextArray[Index];
					if (ValueText.StartsWith(MyCopyTextBegin))
					{
						ValueText = ValueText.Remove(0,MyCopyTextBegin.Length);
					}
					if (ValueText.EndsWith(MyCopyTextEnd))
					{
						ValueText = ValueText.Remove(ValueText.Length - MyCopyTextEnd.Length,MyCopyTextEnd.Length);
					}
					XmlAttribute ValueAttribute = FileElement.GetAttributeNode("String");
					if (ValueAttribute != null)
					{
						ValueAttribute.Value = ValueText;
					}
					Index += 1;
					if (ValueTextArray.Length == Index)
					{
						break;
					}
				}
				if (ValueTextArray.Length == Index)
				{
					break;
				}
			}
			ColumnLanguageUpdateCount();
			ColumnDllUpdateCount();
			ColumnModuleUpdateCount();
			if (HasSelectModule)
			{
				ColumnValueUpdate();
			}
			return true;
		}
		/// <summary>
		/// Löscht Referenztext.
		/// </summary>
		private void ToolDllDelete()
		{
			TDLanguageRowItem SelectItem = SelectDllItem;
			SelectItem.Element.RemoveAll();
			MyColumnDll.UpdateSubItemText(SelectItem,ColumnDllIndexCount,SelectItem.CountString);
			MyColumnDll.ColumnAutoSize(ColumnDllIndexCount);
			MyColumnDll.UpdateList();
			MyColumnDll.DrawControl();
			ColumnLanguageUpdateCount();
			ColumnModuleUpdate();
			ColumnValueClear(true);
			UpdateTool();
		}
		/// <summary>
		/// Entfernt den Referenzelement.
		/// </summary>
		private void ToolDllRemove()
		{
			TDLanguageRowItem SelectItem = SelectDllItem;
			XmlElement SelectElement = SelectItem.Element;
			SelectElement.ParentNode.RemoveChild(SelectElement);
			MyColumnDll.RemoveSelectRowItem();
			MyColumnDll.ColumnAutoSize();
			MyColumnDll.UpdateAutoSize();
			MyColumnDll.UpdateList();
			MyColumnDll.DrawControl();
			ColumnLanguageUpdateCount();
			ColumnModuleClear(true);
			ColumnValueClear(true);
			UpdateTool();
		}
		/// <summary>
		/// Vorbereitet Referenztext.
		/// </summary>
		private void ToolModuleInstall()
		{
			TDLanguageRowItem SelectItem = SelectModuleItem;
			// Bestimme das Vorgehen
			Boolean MessageOverride = true;
			Boolean Override = false;
			Boolean Update = false;
			Boolean SubElement;
			// Prüfe Bibliothekenreferenz
			XmlElement SelectElement;
			if (SelectItem == null)
			{
				SubElement = false;
				SelectElement = SelectDllElement;
				if (!InstallMessageContentCreate(ref SubElement,SelectElement.Name))
				{
					return;
				}
				// With no module selected, the whole selected library is filled from the reference
				// library of the same name.
				InstallElementEmpty(true,SubElement,false,SelectElement,GetReferenceDllElement(SelectElement.Name),ref Update);
				// Aktualisiere Anzeige
				if (Update)
				{
					ColumnLanguageUpdateCount();
					ColumnDllUpdateCount();
					ColumnModuleUpdate();
				}
				return;
			}
			// Auswahl
			SelectElement = SelectItem.Element;
			XmlElement ReferenceElement = GetReferenceModuleElement(SelectItem.Name);
			if (IsSelectModuleReference)
			{
				SubElement = false;
				if (!InstallMessageContentCreate(ref SubElement,SelectItem.Name))
				{
					return;
				}
				// Erzeuge ausgewählten Knoten
				ReferenceElement = SelectModuleElement;
				XmlElement TempDllElement = SelectDllElement;
				XmlNodeList SelectElements = TempDllElement.GetElementsByTagName(ReferenceElement.Name);
				if (SelectElements != null && SelectElements.Count == 1)
				{
					if (MessageOverride)
					{
						MessageOverride = false;
						Override = InstallMessageContentOverride(ReferenceElement.Name);
					}
					if (Override)
					{
						((XmlElement)SelectElements[0]).RemoveAll();
						Update = true;
					}
					SelectElement = (XmlElement)SelectElements[0];
				}
				else
				{
					// Erzeuge den konkreten Knoten
					SelectElement = MyXmlDocument.CreateElement(ReferenceElement.Name);
					TempDllElement.AppendChild(SelectElement);
					Update = true;
				}
				if (!SubElement)
				{
					// Aktualisiere den Anzeigebereiche
					ColumnModuleUpdate();
					ColumnValueUpdate();
					ColumnLanguageUpdateCount();
					ColumnDllUpdateCount();
					UpdateTool();
					return;
				}
			}
			// Rekursion über alle Referenz - Knoten
			InstallElementEmpty(MessageOverride,false,Override,SelectElement,ReferenceElement,ref Update);
			// Aktualisiere Anzeige
			if (Update)
			{
				if (IsSelectModuleReference)
				{
					ColumnModuleUpdate();
				}
				else
				{
					MyColumnModule.UpdateSubItemText(SelectItem,ColumnModuleIndexCount,SelectItem.CountString);
					MyColumnModule.ColumnAutoSize(ColumnModuleIndexCount);
					MyColumnModule.UpdateList();
					MyColumnModule.DrawControl();
				}
				ColumnLanguageUpdateCount();
				ColumnDllUpdateCount();
				ColumnValueUpdate();
			}
			UpdateTool();
		}
		/// <summary>
		/// Aktualisiert den Referenzelement.
		/// </summary>
		private void ToolModuleCopy()
		{
			XmlElement SelectElement = SelectModuleElement;
			// Erzeuge den XML-Text
			DataObject TempObject = new DataObject();
			MemoryStream TempMemory = new MemoryStream();
			XmlWriter TempWriter = XmlWriter.Create(TempMemory);
			SelectElement.WriteTo(TempWriter);
			TempWriter.Close();
			// Prüfe ob die Datei erfolgreich erzeugt wurde
			TempObject.SetData("TDLanguageWriterModule",TempMemory);
			Clipboard.SetDataObject(TempObject,false);
		}
		/// <summary>
		/// Fügt den kopierten Referenzelement.
		/// </summary>
		private Boolean ToolModuleInsert()
		{
			XmlElement ReferenceElement;
			// Ermittle das Objekt
			if (!GetElementFromClipboard("TDLanguageWriterModule",SelectModuleElement,out ReferenceElement))
			{
				return false;
			}
			// Prüfe den Turbo Referenz Dokument
			if (ReferenceElement == null)
			{
				return true;
			}
			Boolean Update = false;
			InstallElementInsert(true,false,true,false,SelectModuleElement,SelectDllElement,ReferenceElement,ref Update);
			if (Update)
			{
				ColumnLanguageUpdateCount();
				ColumnDllUpdateCount();
				ColumnModuleUpdate();
				ColumnValueUpdate();
			}
			return true;
		}
		/// <summary>
		/// Kopiert alle Referenztexte.
		/// </summary>
		private void ToolModuleCopyText()
		{
			XmlElement SelectElement = SelectModuleElement;
			if (SelectElement == null)
			{
				return;
			}
			String Text = String.Empty;
			foreach (XmlElement ValueElement in SelectElement.ChildNodes)
			{
				if (Text != String.Empty)
				{
					Text += Environment.NewLine;
				}
				String ValueText = ValueElement.GetAttribute("String");
				Text += MyCopyTextBegin + ValueText + MyCopyTextEnd;
			}
			if (Text == String.Empty)
			{
				return;
			}
			Clipboard.SetText(Text);
		}
		/// <summary>
		/// Fügt alle Referenztexte ein.
		/// </summary>
		private Boolean ToolModuleInsertText()
		{
			XmlElement SelectElement = SelectModuleElement;
			if (SelectElement == null)
			{
				return false;
			}
			String ValueText = Clipboard.GetText();
			if (ValueText == null || ValueText == String.Empty)
			{
				return false;
			}
			String[] ValueTextArray = ValueText.Split(new String[]{Environment.NewLine},StringSplitOptions.RemoveEmptyEntries);
			if (ValueTextArray == null || ValueTextArray.Length == 0)
			{
				return false;
			}
			// Prüfe Menge der Text
			Int32 Count = SelectElement.ChildNodes.Count;
			if (Count != ValueTextArray.Length)
			{
				ShowMessageCopyTextCount(ValueTextArray.Length,Count,SelectElement.Name);
				return true;
			}
			Int32 Index = 0;
			foreach (XmlElement ValueElement in SelectElement.ChildNodes)
			{
				ValueText = ValueTextArray[Index];
				if (ValueText.StartsWith(MyCopyTextBegin))
				{
					ValueText = ValueText.Remove(0,MyCopyTextBegin.Length);
				}
				if (ValueText.EndsWith(MyCopyTextEnd))
				{
					ValueText = ValueText.Remove(ValueText.Length - MyCopyTextEnd.Length,MyCopyTextEnd.Length);
				}
				XmlAttribute ValueAttribute = ValueElement.GetAttributeNode("String");
				if (ValueAttribute != null)
				{
					ValueAttribute.Value = ValueText;
				}
				Index += 1;
				if (ValueTextArray.Length == Index)
				{
					break;
				}
			}
			ColumnLanguageUpdateCount();
			ColumnDllUpdateCount();
			ColumnModuleUpdateCount();
			ColumnValueUpdate();
			return true;
		}
		/// <summary>
		/// Löscht Referenztext.
		/// </summary>
		private void ToolModuleDelete()
		{
			TDLanguageRowItem SelectItem = SelectModuleItem;
			SelectItem.Element.RemoveAll();
			MyColumnModule.UpdateSubItemText(SelectItem,ColumnModuleIndexCount,SelectItem.CountString);
			MyColumnModule.ColumnAutoSize(ColumnModuleIndexCount);
			MyColumnModule.UpdateList();
			MyColumnModule.DrawControl();
			ColumnLanguageUpdateCount();
			ColumnDllUpdateCount();
			ColumnValueUpdate();
			UpdateTool();
		}
		/// <summary>
		/// Entfernt den Referenzelement.
		/// </summary>
		private void ToolModuleRemove()
		{
			TDLanguageRowItem SelectItem = SelectModuleItem;
			XmlElement SelectElement = SelectItem.Element;
			SelectElement.ParentNode.RemoveChild(SelectElement);
			MyColumnModule.RemoveSelectRowItem();
			MyColumnModule.ColumnAutoSize();
			MyColumnModule.UpdateAutoSize();
			MyColumnModule.UpdateList();
			MyColumnModule.DrawControl();
			ColumnLanguageUpdateCount();
			ColumnDllUpdateCount();
			ColumnValueClear(true);
			UpdateTool();
		}
		/// <summary>
		/// Vorbereitet Referenztext.
		/// </summary>
		private void ToolValueInstall()
		{
			// Bestimme das Vorgehen
			Boolean MessageOverride = true;
			Boolean Override = false;
			Boolean Update = false;
			// Prüfe Bibliothekenreferenz
			XmlElement SelectElement = SelectModuleElement;
			XmlElement ReferenceElement;
			if (!IsValueSelect)
			{
				// With no value row selected, every missing entry of the module is created from
				// the reference module.
				InstallElementEmpty(true,false,false,SelectElement,GetReferenceModuleElement(SelectElement.Name),ref Update);
				if (Update)
				{
					ColumnLanguageUpdateCount();
					ColumnDllUpdateCount();
					ColumnModuleUpdateCount();
					ColumnValueUpdate();
				}
				return;
			}
			ReferenceElement = GetReferenceModuleElement(SelectElement.Name);
			XmlNodeList SelectElements;
			foreach (TDLanguageRowItem SelectItem in MyColumnValue.RowSelectList)
			{
				// Selected reference-only rows get an empty concrete element. Selected concrete
				// rows are cleared when the user agrees to override.
				if (SelectItem.IsReference)
				{
					// Erzeuge ausgewählten Knoten
					SelectElements = SelectElement.GetElementsByTagName(SelectItem.Name);
					if (SelectElements != null && SelectElements.Count == 1)
					{
						if (MessageOverride)
						{
							MessageOverride = false;
							Override = InstallMessageContentOverride(SelectItem.Name);
						}
						if (Override)
						{
							((XmlElement)SelectElements[0]).RemoveAll();
							Update = true;
						}
					}
					else
					{
						// Erzeuge den konkreten Knoten
						SelectElement.AppendChild(MyXmlDocument.CreateElement(SelectItem.Name));
						Update = true;
					}
				}
				else
				{
					if (MessageOverride)
					{
						MessageOverride = false;
						Override = InstallMessageContentOverride(SelectItem.Name);
					}
					if (Override)
					{
						SelectItem.Element.RemoveAll();
						Update = true;
					}
				}
			}
			// Rekursion über alle Referenz - Knoten
			if (Update)
			{
				ColumnValueUpdate();
				ColumnLanguageUpdateCount();
				ColumnDllUpdateCount();
				ColumnModuleUpdateCount();
				UpdateTool();
			}
		}
		/// <summary>
		/// Aktualisiert den Referenzelement.
		/// </summary>
		private void ToolValueCopy()
		{
			if (!HasSelectModule)
			{
				return;
			}
			TDLanguageRowItem SelectModule = SelectModuleItem;
			DataObject TempObject = new DataObject();
			XmlDocument ReferenceDocument = new XmlDocument();
			// The copied values are wrapped in a new root named after the module, so pasting can
			// match the target module by name.
			XmlElement ReferenceElement = ReferenceDocument.CreateElement(SelectModule.Name);
			ReferenceDocument.AppendChild(ReferenceElement);
			foreach (TDLanguageRowItem SelectValue in MyColumnValue.RowSelectList)
			{
				// Reference rows are skipped, so only entries of the edited language are copied.
				if (!SelectValue.IsReference)
				{
					// ImportNode is required because the clones belong to MyXmlDocument and cannot
					// be appended to another document directly.
					ReferenceElement.AppendChild(ReferenceDocument.ImportNode(SelectValue.Element.Clone(),true));
				}
			}
			MemoryStream TempMemory = new MemoryStream();
			ReferenceDocument.Save(TempMemory);
			TempObject.SetData("TDLanguageWriterValue",TempMemory);
			Clipboard.SetDataObject(TempObject,false);
		}
		/// <summary>
		/// Fügt den kopierten Referenzelement.
		/// </summary>
		private Boolean ToolValueInsert()
		{
			XmlElement ReferenceElement;
			// Ermittle das Objekt
			if (!GetDocumentElementFromClipboard("TDLanguageWriterValue",SelectModuleElement,out ReferenceElement))
			{
				return false;
			}
			// Prüfe den Turbo Referenz Dokument
			if (ReferenceElement == null)
			{
				return true;
			}
			TDLanguageRowItem SelectModule = SelectModuleItem;
			Boolean MessageOverride = true;
			Boolean Override = false;
			Boolean MessageInsert = true;
			Boolean Insert = false;
			XmlNodeList SelectModuleElements;
			String SetValue;
			XmlAttribute SetAttribute;
			foreach (XmlElement TempElement in ReferenceElement.ChildNodes)
			{
				// Prüfe Elemente in Konkretem
				SelectModuleElements = SelectModule.Element.GetElementsByTagName(TempElement.Name);
				if (SelectModuleElements != null && SelectModuleElements.Count == 1)
				{
					if (MessageOverride)
					{
						MessageOverride = false;
						Override = InstallMessageContentOverride(TempElement.Name);
					}
					// The override answer, obtained once, decides every existing entry. Only the
					// String attribute is replaced; other attributes stay.
					if (Override && TempElement.NodeType == XmlNodeType.Element)
					{
						// Setze den Wert
						SetValue = TempElement.GetAttribute("String");
						SetAttribute = ((XmlElement)SelectModuleElements[0]).GetAttributeNode("String");
						if (SetAttribute != null)
						{
							SetAttribute.Value = SetValue;
						}
						else
						{
							((XmlElement)SelectModuleElements[0]).SetAttribute("String",SetValue);
						}
					}
				}
				else
				{
					if (MessageInsert)
					{
						MessageInsert = false;
						Insert = InstallMessageContentInsert(TempElement.Name);
					}
					if (Insert)
					{
						// ImportNode moves the pasted entry from the temporary clipboard document
						// into the edited document.
						SelectModule.Element.AppendChild(MyXmlDocument.ImportNode(TempElement.Clone(),true));
					}
				}
			}
			// Aktualisiere Anzeige
			ColumnLanguageUpdateCount();
			ColumnDllUpdateCount();
			ColumnModuleUpdateCount();
			ColumnValueUpdate();
			return true;
		}
		/// <summary>
		/// Kopiert alle Referenztexte.
		/// </summary>
		private void ToolValueCopyText()
		{
			String Text = String.Empty;
			// With nothing selected, all concrete rows are copied; otherwise only the selected
			// ones, in selection order.
			if (MyColumnValue.RowSelectCount == 0)
			{
				foreach (TDLanguageRowItem SelectItem in MyColumnValue)
				{
					if (!SelectItem.IsReference)
					{
						if (Text != String.Empty)
						{
							Text += Environment.NewLine;
						}
						Text += MyCopyTextBegin + SelectItem.Text + MyCopyTextEnd;
					}
				}
			}
			else
			{
				foreach (TDLanguageRowItem SelectItem in MyColumnValue.RowSelectList)
				{
					if (!SelectItem.IsReference)
					{
						if (Text != String.Empty)
						{
							Text += Environment.NewLine;
						}
						Text += MyCopyTextBegin + SelectItem.Text + MyCopyTextEnd;
					}
				}
			}
			if (Text == String.Empty)
			{
				return;
			}
			Clipboard.SetText(Text);
		}
		/// <summary>
		/// Fügt alle Referenztexte ein.
		/// </summary>
		private Boolean ToolValueInsertText()
		{
			String ValueText = Clipboard.GetText();
			if (ValueText == null || ValueText == String.Empty)
			{
				return false;
			}
			String[] ValueTextArray = ValueText.Split(new String[]{Environment.NewLine},StringSplitOptions.RemoveEmptyEntries);
			if (ValueTextArray == null || ValueTextArray.Length == 0)
			{
				return false;
			}
			Int32 Count = 0;
			// Prüfe Menge der Text
			foreach (TDLanguageRowItem SelectItem in MyColumnValue.RowSelectList)
			{
				if (!SelectItem.IsReference)
				{
					Count += 1;
				}
			}
			// The target set matches the copy: selected concrete rows, or all concrete rows when
			// none are selected.
			if (Count == 0)
			{
				// Einfügen an alle Zeilen
				foreach (TDLanguageRowItem SelectItem in MyColumnValue)
				{
					if (!SelectItem.IsReference)
					{
						Count += 1;
					}
				}
			}
			if (Count != ValueTextArray.Length)
			{
				ShowMessageCopyTextCount(ValueTextArray.Length,Count,SelectModuleElement.Name);
				return true;
			}
			Int32 Index = 0;
			if (MyColumnValue.RowSelectCount == 0)
			{
				// Einfügen an alle Zeilen
				foreach (TDLanguageRowItem SelectItem in MyColumnValue)
				{
					if (!SelectItem.IsReference)
					{
						ValueText = ValueTextArray[Index];
						if (ValueText.StartsWith(MyCopyTextBegin))
						{
							ValueText = ValueText.Remove(0,MyCopyTextBegin.Length);
						}
						if (ValueText.EndsWith(MyCopyTextEnd))
						{
							ValueText = ValueText.Remove(ValueText.Length - MyCopyTextEnd.Length,MyCopyTextEnd.Length);
						}
						// The attribute, the row text and the displayed cell are all updated, so
						// the model and the view stay in step without a rebuild.
						SelectItem.Attribute.Value = ValueText;
						SelectItem.Text = ValueText;
						MyColumnValue.UpdateSubItemText(SelectItem,ColumnValueIndexText,ValueText);
						Index += 1;
						if (ValueTextArray.Length == Index)
						{
							break;
						}
					}
				}
			}
			else
			{
				// Einfügen an selektierte Zeilen
				foreach (TDLanguageRowItem SelectItem in MyColumnValue.RowSelectList)
				{
					if (!SelectItem.IsReference)
					{
						ValueText = ValueTextArray[Index];
						if (ValueText.StartsWith(MyCopyTextBegin))
						{
							ValueText = ValueText.Remove(0,MyCopyTextBegin.Length);
						}
						if (ValueText.EndsWith(MyCopyTextEnd))
						{
							ValueText = ValueText.Remove(ValueText.Length - MyCopyTextEnd.Length,MyCopyTextEnd.Length);
						}
						SelectItem.Attribute.Value = ValueText;
						SelectItem.Text = ValueText;
						MyColumnValue.UpdateSubItemText(SelectItem,ColumnValueIndexText,ValueText);
						Index += 1;
						if (ValueTextArray.Length == Index)
						{
							break;
						}
					}
				}
			}
			MyColumnValue.ColumnAutoSize();
			MyColumnValue.UpdateAutoSize();
			MyColumnValue.UpdateList();
			MyColumnValue.DrawControl();
			UpdateTool();
			return true;
		}
		/// <summary>
		/// Löscht Referenztext.
		/// </summary>
		private void ToolValueDelete()
		{
			foreach (TDLanguageRowItem SelectItem in MyColumnValue.RowSelectList)
			{
				if (!SelectItem.IsReference)
				{
					// Setting an attribute value to null stores an empty string, so the entry
					// stays but counts as missing.
					SelectItem.Attribute.Value = null;
					MyColumnValue.UpdateSubItemText(SelectItem,ColumnValueIndexText,String.Empty);
				}
			}
			MyColumnValue.ColumnAutoSize(ColumnValueIndexText);
			MyColumnValue.UpdateList();
			MyColumnValue.DrawControl();
			ColumnLanguageUpdateCount();
			ColumnDllUpdateCount();
			ColumnModuleUpdateCount();
			UpdateTool();
		}
		/// <summary>
		/// Entfernt den Referenzelement.
		/// </summary>
		private void ToolValueRemove()
		{
			foreach (TDLanguageRowItem SelectItem in MyColumnValue.RowSelectList)
			{
				if (!SelectItem.IsReference)
				{
					SelectItem.Element.ParentNode.RemoveChild(SelectItem.Element);
					MyColumnValue.RemoveRowItem(SelectItem);
				}
			}
			// The selection list is cleared after the loop because its rows were removed while it
			// was being walked.
			MyColumnValue.ClearSelectList();
			MyColumnValue.ColumnAutoSize();
			MyColumnValue.UpdateAutoSize();
			MyColumnValue.UpdateList();
			MyColumnValue.DrawControl();
			ColumnLanguageUpdateCount();
			ColumnDllUpdateCount();
			ColumnModuleUpdateCount();
			UpdateTool();
		}
		/// <summary>
		/// Ändert die Einstellungen.
		/// </summary>
		private void ToolValueSetting()
		{
			if (!TDLanguageWriterSettingWindow.ShowDialog())
			{
				return;
			}
			TDSetting TempSetting = TDSetting.GetModuleAlways("TDLanguageWriterSetting");
			// Kopieren
			MyCopyTextBegin = TempSetting.GetString("TextBegin",String.Empty);
			MyCopyTextEnd = TempSetting.GetString("TextEnd",String.Empty);
			// Öffne die Startdatei
			if (TempSetting.GetBoolean("XmlFileOpen",false))
			{
				String Path = TempSetting.GetString("XmlFilePath",String.Empty);
				if (Path != String.Empty)
				{
					if (XmlLoad(Path))
					{
						// Setze die Werte
						XmlInstall();
					}
				}
			}
		}
		/// <summary>
		/// Öffnet Dokument.
		/// </summary>
		private void ToolOpen()
		{
			// With the reference group active, Open loads a reference file instead of replacing
			// the main document.
			if (MyGroupIndex == Group_Reference)
			{
				String[] Thumbnails = TDFileThumbnailWindow.ShowDialog(TDFileThumbnailAction.SelectOne,MyOpenReferenceFilePath);
				if (Thumbnails == null || Thumbnails.Length == 0)
				{
					return;
				}
				if (!XmlLoadReference(Thumbnails[0]))
				{
					return;
				}
				// The reference column is highlighted because the reference group stays active
				// after loading.
				MyColumnReference.CreateColumnColor(TDDrawColor.GreenLight,0);
				MyColumnReference.ColumnBorderColor = TDDrawColor.GreenLight[3];
				MyColumnReference.BorderColor = TDDrawColor.GreenLight[0];
				ColumnReferenceUpdate();
				UpdateTool();
				return;
			}
			String[] OpenThumbnails = TDFileThumbnailWindow.ShowDialog(TDFileThumbnailAction.SelectOne,MyOpenFilePath);
			if (OpenThumbnails == null || OpenThumbnails.Length == 0)
			{
				return;
			}
			if (!XmlLoad(OpenThumbnails[0]))
			{
				return;
			}
			XmlInstall();
		}
		/// <summary>
		/// Speichert Dokument.
		/// </summary>
		private void ToolSave()
		{
			if (!TDThumbnailSaveWindow.ShowDialog(MySaveArgs))
			{
				return;
			}
			// The dialog's path is used even if the write fails, because XmlSave reports errors
			// itself.
			XmlSave(MySaveArgs.FilePath);
			UpdateTool();
		}
		/// <summary>
		/// Speichert Dokument unter angegebenen Namen.
		/// </summary>
		private void ToolSaveTo()
		{
			// Quick save is possible only after a successful save, since loading a file clears
			// this path.
			if (MySaveFilePath == null)
			{
				return;
			}
			XmlSave(MySaveFilePath);
		}
		/// <summary>
		/// Ändert die Einstellungen.
		/// </summary>
		private void ToolSetting()
		{
			if (!TDLanguageWriterSettingWindow.ShowDialog())
			{
				return;
			}
			TDSetting TempSetting = TDSetting.GetModuleAlways("TDLanguageWriterSetting");
			// Kopieren
			MyCopyTextBegin = TempSetting.GetString("TextBegin",String.Empty);
			MyCopyTextEnd = TempSetting.GetString("TextEnd",String.Empty);
			// Öffne die Startdatei
			if (TempSetting.GetBoolean("XmlFileOpen",false))
			{
				String Path = TempSetting.GetString("XmlFilePath",String.Empty);
				if (Path != String.Empty)
				{
					if (XmlLoad(Path))
					{
						// Setze die Werte
						XmlInstall();
					}
				}
			}
		}
		/// <summary>
		/// Ändert die Gruppe.
		/// </summary>
		/// <param name="Index">Index der Anzeige.</param>
		private void ToolGroup(Int32 Index)
		{
			TDColumnControl ShowColumn;
			// The highlight of the previous group is removed before the new one is applied, so at
			// most one column is highlighted.
			switch (MyGroupIndex)
			{
				case Group_Language:
					//Alte Schaltfläche wählen
					MyToolGroupLanguage.Select = false;
					// Hebe Markierung auf
					MyColumnLanguage.ResetColumnColor();
					break;
				case Group_Reference:
					//Alte Schaltfläche wählen
					MyToolGroupReference.Select = false;
					// Hebe Markierung auf
					MyColumnReference.ResetColumnColor();
					break;
				case Group_Library:
					//Alte Schaltfläche wählen
					MyToolGroupLibrary.Select = false;
					// Hebe Markierung auf
					MyColumnDll.ResetColumnColor();
					break;
				case Group_Module:
					//Alte Schaltfläche wählen
					MyToolGroupModule.Select = false;
					// Hebe Markierung auf
					MyColumnModule.ResetColumnColor();
					break;
				case Group_Value:
					//Alte Schaltfläche wählen
					MyToolGroupValue.Select = false;
					// Hebe Markierung auf
					MyColumnValue.ResetColumnColor();
					break;
			}
			ShowColumn = null;
			switch (Index)
			{
				case Group_Language:
					//Neue Schaltfläche wählen
					MyToolGroupLanguage.Select = true;
					// Zeige dort die Markierung
					ShowColumn = MyColumnLanguage;
					break;
				case Group_Reference:
					//Neue Schaltfläche wählen
					MyToolGroupReference.Select = true;
					// Zeige dort die Markierung
					if (MyColumnReference.Enabled)
					{
						ShowColumn = MyColumnReference;
					}
					break;
				case Group_Library:
					//Neue Schaltfläche wählen
					MyToolGroupLibrary.Select = true;
					// Zeige dort die Markierung
					ShowColumn = MyColumnDll;
					break;
				case Group_Module:
					//Neue Schaltfläche wählen
					MyToolGroupModule.Select = true;
					// Zeige dort die Markierung
					ShowColumn = MyColumnModule;
					break;
				case Group_Value:
					//Neue Schaltfläche wählen
					MyToolGroupValue.Select = true;
					// Zeige dort die Markierung
					ShowColumn = MyColumnValue;
					break;
			}
			if (ShowColumn != null)
			{
				ShowColumn.CreateColumnColor(TDDrawColor.GreenLight,0);
				ShowColumn.ColumnBorderColor = TDDrawColor.GreenLight[3];
				ShowColumn.BorderColor = TDDrawColor.GreenLight[0];
			}
			MyGroupIndex = Index;
			UpdateTool();
		}
		/// <summary>
		/// Installiert ein Referenzelement.
		/// </summary>
		private void ToolInstall()
		{
			switch (MyGroupIndex)
			{
				case Group_Language:
					ToolLanguageInstall();
					break;
				case Group_Reference:
					break;
				case Group_Library:
					ToolDllInstall();
					break;
				case Group_Module:
					ToolModuleInstall();
					break;
				case Group_Value:
					ToolValueInstall();
					break;
			}
		}
		/// <summary>
		/// Kopiert ein Element.
		/// </summary>
		private void ToolCopy()
		{
			switch (MyGroupIndex)
			{
				case Group_Language:
					ToolLanguageCopy();
					break;
				case Group_Reference:
					ToolReferenceCopy();
					break;
				case Group_Library:
					ToolDllCopy();
					break;
				case Group_Module:
					ToolModuleCopy();
					break;
				case Group_Value:
					ToolValueCopy();
					break;
			}
		}
		/// <summary>
		/// Fügt etwas ein.
		/// </summary>
		private void ToolInsert()
		{
			switch (MyGroupIndex)
			{
				case Group_Language:
					ToolLanguageInsert();
					break;
				case Group_Reference:
					break;
				case Group_Library:
					ToolDllInsert();
					break;
				case Group_Module:
					ToolModuleInsert();
					break;
				case Group_Value:
					ToolValueInsert();
					break;
			}
		}
		/// <summary>
		/// Kopiert der Textteil.
		/// </summary>
		private void ToolCopyText()
		{
			switch (MyGroupIndex)
			{
				case Group_Language:
					ToolLanguageCopyText();
					break;
				case Group_Reference:
					break;
				case Group_Library:
					ToolDllCopyText();
					break;
				case Group_Module:
					ToolModuleCopyText();
					break;
				case Group_Value:
					ToolValueCopyText();
					break;
			}
		}
		/// <summary>
		/// Fügt der Textteil ein.
		/// </summary>
		private void ToolInsertText()
		{
			switch (MyGroupIndex)
			{
				case Group_Language:
					ToolLanguageInsertText();
					break;
				case Group_Reference:
					break;
				case Group_Library:
					ToolDllInsertText();
					break;
				case Group_Module:
					ToolModuleInsertText();
					break;
				case Group_Value:
					ToolValueInsertText();
					break;
			}
		}
		/// <summary>
		/// Lösche den Textteil.
		/// </summary>
		private void ToolDelete()
		{
			switch (MyGroupIndex)
			{
				case Group_Language:
					ToolLanguageDelete();
					break;
				case Group_Reference:
					break;
				case Group_Library:
					ToolDllDelete();
					break;
				case Group_Module:
					ToolModuleDelete();
					break;
				case Group_Value:
					ToolValueDelete();
					break;
			}
		}
		/// <summary>
		/// Entfernt den Bereich vollständig.
		/// </summary>
		private void ToolRemove()
		{
			switch (MyGroupIndex)
			{
				case Group_Language:
					ToolLanguageRemove();
					break;
				case Group_Reference:
					break;
				case Group_Library:
					ToolDllRemove();
					break;
				case Group_Module:
					ToolModuleRemove();
					break;
				case Group_Value:
					ToolValueRemove();
					break;
			}
		}
		/// <summary>
		/// Aktualisiert die Anzeige an den Referenzelementen.
		/// </summary>
		private void ToolReferenceHide()
		{
			ColumnReferenceUpdate();
			// When references are shown again the dependent columns are rebuilt; when they are
			// hidden only the reference column changes.
			if (!MyToolReferenceHide.Select)
			{
				return;
			}
			ColumnDllUpdate();
			ColumnModuleUpdate();
			ColumnValueUpdate();
			UpdateTool();
		}
		/// <summary>
		/// Aktualisiert alle Schaltflächen.
		/// </summary>
		private void UpdateTool()
		{
			TDColumnControl SelectColumn = null;
			// Aktiviere Gruppen
			MyToolGroupLanguage.Enabled = MyColumnLanguage.Enabled;
			// The reference group follows the language column's state, since reference rows only
			// exist alongside loaded languages.
			MyToolGroupReference.Enabled = MyColumnLanguage.Enabled;
			MyToolGroupLibrary.Enabled = MyColumnDll.Enabled;
			MyToolGroupModule.Enabled = MyColumnModule.Enabled;
			MyToolGroupValue.Enabled = MyColumnValue.Enabled;
			switch (MyGroupIndex)
			{
				case Group_Language:
					// When the active group is no longer usable, the selection falls back to a
					// parent group. ToolGroup then calls UpdateTool again.
					if (!MyToolGroupLanguage.Enabled)
					{
						ToolGroup(Group_Nothing);
						return;
					}
					SelectColumn = MyColumnLanguage;
					MyToolOpen.Enabled = true;
					MyToolOpen.TipText = MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueOpen];
					MyToolLanguageChoose.Enabled = MyXmlDocument != null;
					MyToolReferenceHide.Enabled = false;
					MyToolInstall.Enabled = HasSelectReference & HasSelectLanguage;
					// Pasting at language level also requires an open document, which the
					// language-choose button state reflects.
					MyToolInsert.Enabled = MyInsertLanguage & MyToolLanguageChoose.Enabled;
					break;
				case Group_Reference:
					if (!MyToolGroupLanguage.Enabled)
					{
						ToolGroup(Group_Language);
						return;
					}
					SelectColumn = MyColumnReference;
					MyToolOpen.Enabled = true;
					MyToolOpen.TipText = MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipReferenceOpen];
					MyToolLanguageChoose.Enabled = false;
					MyToolReferenceHide.Enabled = MyXmlReferenceDocument != null;
					MyToolInstall.Enabled = false;
					MyToolInsert.Enabled = false;
					break;
				case Group_Library:
					if (!MyToolGroupLibrary.Enabled)
					{
						ToolGroup(Group_Language);
						return;
					}
					SelectColumn = MyColumnDll;
					MyToolOpen.Enabled = false;
					MyToolLanguageChoose.Enabled = false;
					MyToolReferenceHide.Enabled = false;
					MyToolInstall.Enabled = HasDllReference & HasSelectDll;
					// Pasting into a reference-only library is blocked, because it has no concrete
					// element to receive the data.
					MyToolInsert.Enabled = MyInsertDll & HasSelectLanguage & !IsSelectDllReference;
					break;
				case Group_Module:
					if (!MyToolGroupModule.Enabled)
					{
						ToolGroup(Group_Library);
						return;
					}
					SelectColumn = MyColumnModule;
					MyToolOpen.Enabled = false;
					MyToolLanguageChoose.Enabled = false;
					MyToolReferenceHide.Enabled = false;
					MyToolInstall.Enabled = HasModuleReference & HasSelectModule;
					MyToolInsert.Enabled = MyInsertModule & HasSelectDll & !IsSelectModuleReference;
					break;
				case Group_Value:
					if (!MyToolGroupValue.Enabled)
					{
						ToolGroup(Group_Module);
						return;
					}
					SelectColumn = MyColumnValue;
					MyToolOpen.Enabled = false;
					MyToolLanguageChoose.Enabled = false;
					MyToolReferenceHide.Enabled = false;
					MyToolInstall.Enabled = HasModuleReference & HasSelectModule & !IsSelectModuleReference;
					MyToolInsert.Enabled = MyInsertValue & HasSelectModule & !IsSelectModuleReference;
					break;
				default:
					MyToolGroupLanguage.Select = false;
					MyToolGroupReference.Select = false;
					MyToolGroupLibrary.Select = false;
					MyToolGroupModule.Select = false;
					MyToolGroupValue.Select = false;
					MyToolOpen.Enabled = true;
					MyToolOpen.TipText = MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueOpen];
					MyToolLanguageChoose.Enabled = false;
					MyToolReferenceHide.Enabled = false;
					MyToolInstall.Enabled = false;
					MyToolInsert.Enabled = false;
					break;
			}
			MyToolSave.Enabled = MyXmlDocument != null;
			MyToolSaveTo.Enabled = MySaveFilePath != null;
			if (MyColumnValue == SelectColumn)
			{
				// Wertespalte
				Boolean Enabled = false;
				// Copy and remove are enabled only when at least one selected value row is
				// concrete.
				if (SelectColumn.RowSelectCount > 0)
				{
					// Es ist wenigstens ein Eintrag vorhanden bei dem der Wert gelöscht werden kann
					foreach (TDLanguageRowItem SelectItem in SelectColumn.RowSelectList)
					{
						if (!SelectItem.IsReference)
						{
							Enabled = true;
						}
					}
				}
				MyToolCopy.Enabled = Enabled;
				MyToolCopyText.Enabled = true;
				MyToolInsertText.Enabled = MyInsertText;
				MyToolDelete.Enabled = false;
				MyToolRemove.Enabled = Enabled;
			}
			else
			{
				// alle anderen Spalten
				Boolean TempEnabled = false;
				Boolean IsEditItem = false;
				Boolean IsChildElement = false;
				if (SelectColumn != null && SelectColumn.Enabled && SelectColumn.RowSelectItem != null)
				{
					// Nur bei konkreten Spalten
					if (MyColumnReference != SelectColumn)
					{
						// Bei der Referenzspalte geht es sowieso nicht
						if (!((TDLanguageRowItem)SelectColumn.RowSelectItem).IsReference)
						{
							IsEditItem = true;
						}
						if (((TDLanguageRowItem)SelectColumn.RowSelectItem).HasItems)
						{
							IsChildElement = true;
						}
					}
					// Es sind Elemente ausgewählt, sie können kopiert werden
					TempEnabled = true;
				}
				// Nur bei konkreten Spalten
				MyToolCopy.Enabled = TempEnabled;
				MyToolCopyText.Enabled = TempEnabled & IsChildElement;
				MyToolInsertText.Enabled = IsEditItem & MyInsertText;
				MyToolDelete.Enabled = IsEditItem & IsChildElement;
				MyToolRemove.Enabled = IsEditItem;
			}
			MyMainControl.DrawControl();
		}
		
		/// <summary>
		/// Bestimmt den Elementreferenzknoten.
		/// </summary>
		/// <param name="Name">Name des Elementknotens.</param>
		/// <returns>Der Elementreferenzknoten.</returns>
		private XmlElement GetReferenceDllElement(String Name)
		{
			// The reference library is looked up under the selected reference language, matched by
			// exact tag name, and must occur exactly once.
			XmlElement TempElement = SelectReferenceElement;
			if (TempElement == null)
			{
				return null;
			}
			XmlNodeList SelectElements = TempElement.GetElementsByTagName(Name);
			if (SelectElements != null && SelectElements.Count == 1)
			{
				return (XmlElement)SelectElements[0];
			}
			return null;
		}
		/// <summary>
		/// Bestimmt den Modulreferenzknoten.
		/// </summary>
		/// <param name="Name">Name des Modulknotens.</param>
		/// <returns>Der Modulreferenzknoten.</returns>
		private XmlElement GetReferenceModuleElement(String Name)
		{
			TDLanguageRowItem SelectItem = SelectDllItem;
			if (SelectItem == null)
			{
				return null;
			}
			// Both the library and the module must be unique by tag name in the reference.
			XmlElement ReferenceElement = GetReferenceDllElement(SelectItem.Name);
			if (ReferenceElement == null)
			{
				return null;
			}
			XmlNodeList SelectElements = ReferenceElement.GetElementsByTagName(Name);
			if (SelectElements != null && SelectElements.Count == 1)
			{
				return (XmlElement)SelectElements[0];
			}
			return null;
		}
		/// <summary>
		/// Bestimmt den Referenzelement.
		/// </summary>
		/// <param name="Name">Name des Elementknotens.</param>
		/// <returns>Der Elementknoten.</returns>
		private XmlElement GetReferenceValueElement(String Name)
		{
			TDLanguageRowItem SelectItem = SelectModuleItem;
			if (SelectItem == null)
			{
				return null;
			}
			XmlElement ReferenceElement = GetReferenceModuleElement(SelectItem.Name);
			if (ReferenceElement == null)
			{
				// The value lookup goes through the module and library lookups, so it is null
				// whenever any level has no unique match.
				return null;
			}
			XmlNodeList SelectElements = ReferenceElement.GetElementsByTagName(Name);
			if (SelectElements != null && SelectElements.Count == 1)
			{
				return (XmlElement)SelectElements[0];
			}
			return null;
		}
		
		/// <summary>
		/// Installiert eine Sprachenspalte.
		/// </summary>
		private void ColumnLanguageInstall()
		{
			// Rows are created in dictionary order and then sorted by the count column.
			MyColumnLanguage.Enabled = true;
			MyColumnLanguage.ClearRowList();
			foreach (KeyValuePair<String,XmlElement> Pair in MyXmlLanguageDictionary)
			{
				TDLanguageRowItem InstallItem = InstallLanguageRowItem(Pair.Key,Pair.Value);
				if (InstallItem != null)
					MyColumnLanguage.AddRowItem(InstallItem);
			}
			MyColumnLanguage.ColumnAutoSize();
			MyColumnLanguage.UpdateAutoSize();
			MyColumnLanguage.UpdateList();
			MyColumnLanguage.SortRowList(true,ColumnLanguageIndexCount);
			// Referenzen
			ColumnReferenceUpdate();
			// Aktualisiert Elemente
			UpdateTool();
			MyColumnLanguage.DrawControl();
		}
		/// <summary>
		/// Leert Sprachenspalte.
		/// </summary>
		private void ColumnLanguageClear(Boolean Paint)
		{
			MyColumnLanguage.ClearRowList();
			MyColumnLanguage.ColumnAutoSize();
			MyColumnLanguage.UpdateAutoSize();
			MyColumnLanguage.UpdateList();
			MyColumnLanguage.Enabled = false;
			if (Paint)
			{
				MyColumnLanguage.DrawControl();
			}
		}
		/// <summary>
		/// Aktualisiert die Anzahl der Sprachenspalte.
		/// </summary>
		private void ColumnLanguageUpdateCount()
		{
			if (!HasLanguageItems)
			{
				// Es gibt keine Elemente in den Spalten
				return;
			}
			// Jede Zeile anpassen
			foreach (TDLanguageRowItem SelectItem in MyColumnLanguage)
			{
				MyColumnLanguage.UpdateSubItemText(SelectItem,ColumnLanguageIndexCount,SelectItem.CountString);
			}
			// Anpassen der Breite
			MyColumnLanguage.ColumnAutoSize(ColumnLanguageIndexCount);
			MyColumnLanguage.UpdateList();
			MyColumnLanguage.DrawControl();
		}
		
		/// <summary>
		/// Installiert eine Sprachenspalte.
		/// </summary>
		private void ColumnReferenceInstall()
		{
			XmlElement SourceURL = SelectLanguageElement;
			MyColumnReference.Enabled = true;
			MyColumnReference.ClearRowList();
			// Erzeuge die URLs aus den Sprachen
			if (SourceURL != null)
			{
				foreach (KeyValuePair<String,XmlElement> Pair in MyXmlLanguageDictionary)
				{
					// The selected language itself is left out of its own reference list, and
					// languages without children are not offered.
					if (Pair.Value != SourceURL)
					{
						if (Pair.Value.ChildNodes.Count > 0)
						{
							TDLanguageRowItem InstallItem = InstallReferenceRowItem(false,Pair.Key,Pair.Value);
							if (InstallItem != null)
								MyColumnReference.AddRowItem(InstallItem);
						}
					}
				}
			}
			// Erzeuge die URLs aus der Referenzdatei
			if (ShowReferenceDocument)
			{
				foreach (KeyValuePair<String,XmlElement> Pair in MyXmlReferenceDictionary)
				{
					if (Pair.Value.ChildNodes.Count > 0)
					{
						TDLanguageRowItem InstallItem = InstallReferenceRowItem(true,Pair.Key,Pair.Value);
						if (InstallItem != null)
							MyColumnReference.AddRowItem(InstallItem);
					}
				}
			}
			MyColumnReference.ColumnAutoSize();
			MyColumnReference.UpdateAutoSize();
			MyColumnReference.UpdateList();
			MyColumnReference.SortRowList(false,ColumnReferenceIndexName);
			MyColumnReference.DrawControl();
			UpdateTool();
		}
		/// <summary>
		/// Leert Referenzspalte.
		/// </summary>
		private void ColumnReferenceClear(Boolean Paint)
		{
			MyColumnReference.ClearRowList();
			MyColumnReference.ColumnAutoSize();
			MyColumnReference.UpdateAutoSize();
			MyColumnReference.UpdateList();
			MyColumnReference.Enabled = false;
			if (Paint)
			{
				MyColumnReference.DrawControl();
			}
		}
		/// <summary>
		/// Aktualisiert der Referenzspalte.
		/// </summary>
		private void ColumnReferenceUpdate()
		{
			// The reference column is kept only while a language is selected or a reference file
			// is shown; otherwise its rows are dropped.
			if (!IsLanguageSelect && !ShowReferenceDocument)
			{
				// Referenzspalte wird nur bei einer Sprache benutzt
				if (HasReferenceItems)
				{
					// Sätze löschen
					ColumnReferenceClear(true);
				}
				return;
			}
			// On first use the column is built from scratch, and only later calls go through the
			// rebuild that preserves sort and selection.
			if (!HasReferenceItems)
			{
				// Der Inhalt wurde noch nicht erzeugt
				ColumnReferenceInstall();
				return;
			}
			TDLanguageRowItem SelectItem = null;
			XmlElement SelectElement = SelectReferenceElement;
			XmlElement SourceURL = SelectLanguageElement;
			// The current sort column and direction are captured before clearing and reapplied
			// after rebuilding, so an update does not reset the user's sort.
			Boolean UnsortState = MyColumnReference.ColumnUnsort;
			Int32 SortIndex = MyColumnReference.ColumnSortIndex;
			MyColumnReference.ClearRowList();
			if (SourceURL != null)
			{
				foreach (KeyValuePair<String,XmlElement> Pair in MyXmlLanguageDictionary)
				{
					if (Pair.Value != SourceURL)
					{
						if (Pair.Value.ChildNodes.Count > 0)
						{
							TDLanguageRowItem RowItem = InstallReferenceRowItem(false,Pair.Key,Pair.Value);
							// Rows are new objects after a rebuild. The previous selection is
							// found again by comparing the underlying XML element.
							if (RowItem.Element == SelectElement)
							{
								SelectItem = RowItem;
							}
							MyColumnReference.AddRowItem(RowItem);
						}
					}
				}
			}
			if (ShowReferenceDocument)
			{
				foreach (KeyValuePair<String,XmlElement> Pair in MyXmlReferenceDictionary)
				{
					if (Pair.Value.ChildNodes.Count > 0)
					{
						TDLanguageRowItem RowItem = InstallReferenceRowItem(true,Pair.Key,Pair.Value);
						if (RowItem.Element == SelectElement)
						{
							SelectItem = RowItem;
						}
						MyColumnReference.AddRowItem(RowItem);
					}
				}
			}
			MyColumnReference.ColumnAutoSize();
			MyColumnReference.UpdateAutoSize();
			MyColumnReference.UpdateList();
			MyColumnReference.SelectRow(false,SelectItem);
			MyColumnReference.SortRowList(UnsortState,SortIndex);
			MyColumnReference.DrawControl();
		}
		/// <summary>
		/// Aktualisiert der Anzahl der Referenzspalte.
		/// </summary>
		private void ColumnReferenceUpdateCount()
		{
			if (!HasReferenceItems)
			{
				// Es gibt keine Elemente in den Spalten
				return;
			}
			// Jede Zeile anpassen
			foreach (TDLanguageRowItem SelectItem in MyColumnReference)
			{
				MyColumnReference.UpdateSubItemText(SelectItem,ColumnReferenceIndexCount,SelectItem.CountString);
			}
			// Anpassen der Breite
			MyColumnReference.ColumnAutoSize(ColumnReferenceIndexCount);
			MyColumnReference.UpdateList();
			MyColumnReference.DrawControl();
		}
		
		/// <summary>
		/// Installiert eine Bibliothekenspalte.
		/// </summary>
		private void ColumnDllInstall()
		{
			// A language must be selected; the library column is rebuilt from its children.
			TDLanguageRowItem SelectItem = SelectLanguageItem;
			XmlElement LanguageElement = SelectItem.Element;
			ColumnModuleClear(true);
			ColumnValueClear(true);
			MyColumnDll.Enabled = true;
			MyColumnDll.ClearRowList();
			TDLanguageRowItem SelectReference = SelectReferenceItem;
			if (SelectReference == null)
			{
				foreach (XmlElement ReferenceElement in LanguageElement.ChildNodes)
				{
					MyColumnDll.AddRowItem(InstallDllRowItem(SelectItem.Letter,ReferenceElement));
				}
			}
			else
			{
				// Installiere Vergleich mit Element
				XmlElement SourceElement = SelectReference.Element;
				Int32 LanguageReference = 0;
				foreach (XmlElement ReferenceElement in LanguageElement.ChildNodes)
				{
					XmlNodeList SelectReferences = SourceElement.GetElementsByTagName(ReferenceElement.Name);
					if (SelectReferences != null && SelectReferences.Count == 1)
					{
						MyColumnDll.AddRowItem(InstallDllRowItem(SelectItem.Letter,ReferenceElement));
						MyColumnDll.AddRowItem(InstallDllReferenceRowItem(SelectReference.Letter,(XmlElement)SelectReferences[0]));
						LanguageReference += 1;
					}
					else
					{
						MyColumnDll.AddRowItem(InstallDllRowItem(SelectItem.Letter,ReferenceElement));
					}
				}
				// LanguageReference counts paired children. When it equals the reference child
				// count, no reference-only library can remain and the second pass is skipped.
				if (SourceElement.ChildNodes.Count > LanguageReference)
				{
					foreach (XmlElement ReferenceElement in SourceElement.ChildNodes)
					{
						XmlNodeList SelectReferences = LanguageElement.GetElementsByTagName(ReferenceElement.Name);
						// Only libraries missing from the selected language are added here, so
						// each reference library appears at most once.
						if (SelectReferences == null || SelectReferences.Count != 1)
						{
							MyColumnDll.AddRowItem(InstallDllReferenceRowItem(SelectReference.Letter,ReferenceElement));
						}
					}
				}
			}
			MyColumnDll.ColumnAutoSize();
			MyColumnDll.UpdateAutoSize();
			MyColumnDll.UpdateList();
			MyColumnDll.SortRowList(false,ColumnDllIndexName);
			MyColumnDll.DrawControl();
			UpdateTool();
		}
		/// <summary>
		/// Leert Bibliothekenspalte.
		/// </summary>
		private void ColumnDllClear(Boolean Paint)
		{
			MyColumnDll.ClearRowList();
			MyColumnDll.ColumnAutoSize();
			MyColumnDll.UpdateAutoSize();
			MyColumnDll.UpdateList();
			MyColumnDll.Enabled = false;
			if (Paint)
			{
				MyColumnDll.DrawControl();
			}
		}
		/// <summary>
		/// Aktualisiert die DLL - Spalte.
		/// </summary>
		private void ColumnDllUpdate()
		{
			if (!IsLanguageSelect)
			{
				// Bibliothekenspalte wird nur bei einer Sprache benutzt
				if (HasDllItems)
				{
					// Bibliothekenliste löschen
					ColumnDllClear(true);
				}
				return;
			}
			if (!HasDllItems)
			{
				// Der Inhalt wurde noch nicht erzeugt
				ColumnDllInstall();
				return;
			}
			TDLanguageRowItem SelectLanguage = SelectLanguageItem;
			TDLanguageRowItem SelectReference = SelectReferenceItem;
			TDLanguageRowItem SelectDll = SelectDllItem;
			TDLanguageRowItem SelectSet = null;
			XmlElement SelectElement = SelectLanguage.Element;
			Boolean UnsortState = MyColumnDll.ColumnUnsort;
			Int32 SortIndex = MyColumnDll.ColumnSortIndex;
			MyColumnDll.ClearRowList();
			if (SelectReference == null)
			{
				foreach (XmlElement ReferenceElement in SelectElement.ChildNodes)
				{
					// Konkrete Elemente
					TDLanguageRowItem RowItem = InstallDllRowItem(SelectLanguage.Letter,ReferenceElement);
					if (RowItem.EqualsItem(SelectDll))
					{
						SelectSet = RowItem;
					}
					MyColumnDll.AddRowItem(RowItem);
				}
			}
			else
			{
				// Mit referenzen
				XmlElement SourceElement = SelectReference.Element;
				Int32 LanguageReference = 0;
				foreach (XmlElement ReferenceElement in SelectElement.ChildNodes)
				{
					XmlNodeList SelectReferences = SourceElement.GetElementsByTagName(ReferenceElement.Name);
					// Konkrete Elemente
					TDLanguageRowItem RowItem = InstallDllRowItem(SelectLanguage.Letter,ReferenceElement);
					if (RowItem.EqualsItem(SelectDll))
					{
						SelectSet = RowItem;
					}
					MyColumnDll.AddRowItem(RowItem);
					// Mappt Referenzelemente
					if (SelectReferences != null && SelectReferences.Count == 1)
					{
						RowItem = InstallDllReferenceRowItem(SelectReference.Letter,(XmlElement)SelectReferences[0]);
						if (RowItem.EqualsItem(SelectDll))
						{
							SelectSet = RowItem;
						}
						MyColumnDll.AddRowItem(RowItem);
						LanguageReference += 1;
					}
				}
				if (SourceElement.ChildNodes.Count > LanguageReference)
				{
					foreach (XmlElement ReferenceElement in SourceElement.ChildNodes)
					{
						XmlNodeList SelectReferences = SelectElement.GetElementsByTagName(ReferenceElement.Name);
						if (SelectReferences == null || SelectReferences.Count != 1)
						{
							TDLanguageRowItem RowItem = InstallDllReferenceRowItem(SelectReference.Letter,ReferenceElement);
							if (RowItem.EqualsItem(SelectDll))
							{
								SelectSet = RowItem;
							}
							MyColumnDll.AddRowItem(RowItem);
						}
					}
				}
			}
			MyColumnDll.ColumnAutoSize();
			MyColumnDll.UpdateAutoSize();
			MyColumnDll.UpdateList();
			// Selection is restored before the saved sort is reapplied, so the same logical row
			// stays selected after reordering.
			MyColumnDll.SelectRow(false,SelectSet);
			MyColumnDll.ReverseRowList(UnsortState,SortIndex);
			MyColumnDll.DrawControl();
			UpdateTool();
		}
		/// <summary>
		/// Aktualisiert die DLL - Spalte.
		/// </summary>
		private void ColumnDllUpdateCount()
		{
			if (!HasDllItems)
			{
				// Es gibt keine Elemente in den Spalten
				return;
			}
			// Jede Zeile anpassen
			foreach (TDLanguageRowItem SelectItem in MyColumnDll)
			{
				MyColumnDll.UpdateSubItemText(SelectItem,ColumnDllIndexCount,SelectItem.CountString);
			}
			// Anpassen der Breite
			MyColumnDll.ColumnAutoSize(ColumnDllIndexCount);
			MyColumnDll.UpdateList();
			MyColumnDll.DrawControl();
		}
		
		/// <summary>
		/// Installiert die Modulspalte eines Dlls.
		/// </summary>
		private void ColumnModuleInstall()
		{
			// A concrete library must be selected; modules are compared against the reference
			// library of the same name.
			TDLanguageRowItem SelectItem = SelectDllItem;
			XmlElement LanguageElement = SelectItem.Element;
			ColumnValueClear(true);
			MyColumnModule.Enabled = true;
			MyColumnModule.ClearRowList();
			TDLanguageRowItem SelectReference = SelectReferenceItem;
			XmlElement ReferenceDllElement = GetReferenceDllElement(SelectItem.Name);
			// Without a selected reference language, or when the reference has no library of this
			// name, only the concrete modules are listed.
			if (SelectReference == null || ReferenceDllElement == null)
			{
				foreach (XmlElement ReferenceElement in LanguageElement.ChildNodes)
				{
					MyColumnModule.AddRowItem(InstallModuleRowItem(SelectItem.Letter,ReferenceElement));
				}
			}
			else
			{
				// Installiere Vergleich mit Element
				Int32 LanguageReference = 0;
				foreach (XmlElement ReferenceElement in LanguageElement.ChildNodes)
				{
					XmlNodeList SelectReferences = ReferenceDllElement.GetElementsByTagName(ReferenceElement.Name);
					MyColumnModule.AddRowItem(InstallModuleRowItem(SelectItem.Letter,ReferenceElement));
					if (SelectReferences != null && SelectReferences.Count == 1)
					{
						MyColumnModule.AddRowItem(InstallModuleReferenceRowItem(SelectReference.Letter,(XmlElement)SelectReferences[0]));
						LanguageReference += 1;
					}
				}
				if (ReferenceDllElement.ChildNodes.Count > LanguageReference)
				{
					foreach (XmlElement ReferenceElement in ReferenceDllElement.ChildNodes)
					{
						XmlNodeList SelectReferences = LanguageElement.GetElementsByTagName(ReferenceElement.Name);
						if (SelectReferences == null || SelectReferences.Count != 1)
						{
							MyColumnModule.AddRowItem(InstallModuleReferenceRowItem(SelectReference.Letter,ReferenceElement));
						}
					}
				}
			}
			MyColumnModule.ColumnAutoSize();
			MyColumnModule.UpdateAutoSize();
			MyColumnModule.UpdateList();
			MyColumnModule.SortRowList(false,ColumnModuleIndexName);
			MyColumnModule.DrawControl();
			UpdateTool();
		}
		/// <summary>
		/// Leert Modulspalte.
		/// </summary>
		private void ColumnModuleClear(Boolean Paint)
		{
			MyColumnModule.ClearRowList();
			MyColumnModule.ColumnAutoSize();
			MyColumnModule.UpdateAutoSize();
			MyColumnModule.UpdateList();
			MyColumnModule.Enabled = false;
			if (Paint)
			{
				MyColumnModule.DrawControl();
			}
		}
		/// <summary>
		/// Aktualisiert die Modul - Spalte.
		/// </summary>
		private void ColumnModuleUpdate()
		{
			// Modules are listed only for a concrete library. A reference-only library has no
			// element of its own in the edited document.
			if (!IsDllSelect || IsSelectDllReference)
			{
				// Modulspalte wird nur bei einer ausgewählten Bibliothek benutzt
				if (HasModuleItems)
				{
					// Bibliothekenliste löschen
					ColumnModuleClear(true);
				}
				return;
			}
			if (!HasModuleItems)
			{
				// Der Inhalt wurde noch nicht erzeugt
				ColumnModuleInstall();
				return;
			}
			TDLanguageRowItem SelectReference = SelectReferenceItem;
			TDLanguageRowItem SelectModule = SelectModuleItem;
			TDLanguageRowItem SelectSet = null;
			TDLanguageRowItem SelectDll = SelectDllItem;
			XmlElement SelectElement = SelectDllElement;
			XmlElement ReferenceDllElement = GetReferenceDllElement(SelectDll.Name);
			Boolean UnsortState = MyColumnModule.ColumnUnsort;
			Int32 SortIndex = MyColumnModule.ColumnSortIndex;
			MyColumnModule.ClearRowList();
			if (SelectReference == null || ReferenceDllElement == null)
			{
				// Ohne Referenzmodule
				foreach (XmlElement ReferenceElement in SelectElement.ChildNodes)
				{
					// Konkrete Elemente
					TDLanguageRowItem RowItem = InstallModuleRowItem(SelectDll.Letter,ReferenceElement);
					if (RowItem.EqualsItem(SelectModule))
					{
						SelectSet = RowItem;
					}
					MyColumnModule.AddRowItem(RowItem);
				}
			}
			else
			{
				// Mit Referenzmodulen
				Int32 LanguageReference = 0;
				foreach (XmlElement ReferenceElement in SelectElement.ChildNodes)
				{
					XmlNodeList SelectReferences = ReferenceDllElement.GetElementsByTagName(ReferenceElement.Name);
					// Konkrete Elemente
					TDLanguageRowItem RowItem = InstallModuleRowItem(SelectDll.Letter,ReferenceElement);
					if (RowItem.EqualsItem(SelectModule))
					{
						SelectSet = RowItem;
					}
					MyColumnModule.AddRowItem(RowItem);
					// Mappt Referenzelemente
					if (SelectReferences != null && SelectReferences.Count == 1)
					{
						RowItem = InstallModuleReferenceRowItem(SelectReference.Letter,(XmlElement)SelectReferences[0]);
						if (RowItem.EqualsItem(SelectModule))
						{
							SelectSet = RowItem;
						}
						MyColumnModule.AddRowItem(RowItem);
						LanguageReference += 1;
					}
				}
				if (ReferenceDllElement.ChildNodes.Count > LanguageReference)
				{
					foreach (XmlElement ReferenceElement in ReferenceDllElement.ChildNodes)
					{
						XmlNodeList SelectReferences = SelectElement.GetElementsByTagName(ReferenceElement.Name);
						if (SelectReferences == null || SelectReferences.Count != 1)
						{
							TDLanguageRowItem RowItem = InstallModuleReferenceRowItem(SelectReference.Letter,ReferenceElement);
							if (RowItem.EqualsItem(SelectModule))
							{
								SelectSet = RowItem;
							}
							MyColumnModule.AddRowItem(RowItem);
						}
					}
				}
			}
			MyColumnModule.ColumnAutoSize();
			MyColumnModule.UpdateAutoSize();
			MyColumnModule.UpdateList();
			MyColumnModule.SelectRow(false,SelectSet);
			MyColumnModule.ReverseRowList(UnsortState,SortIndex);
			MyColumnModule.DrawControl();
			UpdateTool();
		}
		/// <summary>
		/// Aktualisiert die Modul - Spalte.
		/// </summary>
		private void ColumnModuleUpdateCount()
		{
			if (!HasModuleItems)
			{
				// Es gibt keine Elemente in den Spalten
				return;
			}
			// Jede Zeile anpassen
			foreach (TDLanguageRowItem SelectItem in MyColumnModule)
			{
				MyColumnModule.UpdateSubItemText(SelectItem,ColumnModuleIndexCount,SelectItem.CountString);
			}
			// Anpassen der Breite
			MyColumnModule.ColumnAutoSize(ColumnModuleIndexCount);
			MyColumnModule.UpdateList();
			MyColumnModule.DrawControl();
		}
		
		/// <summary>
		/// Installiert die Werteelement eines Dlls.
		/// </summary>
		private void ColumnValueInstall()
		{
			// A concrete module must be selected; entries are numbered from 1 in document order.
			MyColumnValue.Enabled = true;
			MyColumnValue.ClearRowList();
			TDLanguageRowItem SelectItem = SelectModuleItem;
			XmlElement LanguageElement = SelectItem.Element;
			TDLanguageRowItem SelectReference = SelectReferenceItem;
			XmlElement ReferenceModuleElement = GetReferenceModuleElement(LanguageElement.Name);
			Int32 Number = 1;
			if (SelectReference == null || ReferenceModuleElement == null)
			{
				foreach (XmlElement ReferenceElement in LanguageElement.ChildNodes)
				{
					MyColumnValue.AddRowItem(InstallValueRowItem(Number++,SelectItem.Letter,ReferenceElement));
				}
			}
			else
			{
				// Installiere Vergleich mit Element
				Int32 LanguageReference = 0;
				foreach (XmlElement ReferenceElement in LanguageElement.ChildNodes)
				{
					// A reference row is paired only when exactly one element with the same tag
					// name exists in the reference module. Zero or several matches leave the entry
					// unpaired.
					XmlNodeList SelectReferences = ReferenceModuleElement.GetElementsByTagName(ReferenceElement.Name);
					if (SelectReferences != null && SelectReferences.Count == 1)
					{
						// The entry and its reference counterpart share one Number, so sorting by
						// number keeps each pair together, with the concrete row first because the
						// comparers put references last on ties.
						MyColumnValue.AddRowItem(InstallValueRowItem(Number,SelectItem.Letter,ReferenceElement));
						MyColumnValue.AddRowItem(InstallValueReferenceRowItem(Number,SelectReference.Letter,(XmlElement)SelectReferences[0]));
						LanguageReference += 1;
					}
					else
					{
						MyColumnValue.AddRowItem(InstallValueRowItem(Number,SelectItem.Letter,ReferenceElement));
					}
					Number += 1;
				}
				// Skipped when every reference child was already paired. Otherwise reference-only
				// entries are appended, numbered after the concrete ones.
				if (ReferenceModuleElement.ChildNodes.Count > LanguageReference)
				{
					foreach (XmlElement ReferenceElement in ReferenceModuleElement.ChildNodes)
					{
						XmlNodeList SelectReferences = LanguageElement.GetElementsByTagName(ReferenceElement.Name);
						if (SelectReferences == null || SelectReferences.Count != 1)
						{
							MyColumnValue.AddRowItem(InstallValueReferenceRowItem(Number,SelectReference.Letter,ReferenceElement));
						}
						// Number also advances for paired reference children, so reference-only
						// rows keep numbers that follow their position in the reference module.
						Number += 1;
					}
				}
			}
			MyColumnValue.ColumnAutoSize();
			MyColumnValue.UpdateAutoSize();
			MyColumnValue.UpdateList();
			MyColumnValue.SortRowList(false,ColumnValueIndexNumber);
			MyColumnValue.DrawControl();
			UpdateTool();
		}
		/// <summary>
		/// Leert Wertespalte.
		/// </summary>
		private void ColumnValueClear(Boolean Paint)
		{
			MyColumnValue.ClearRowList();
			MyColumnValue.ColumnAutoSize();
			MyColumnValue.UpdateAutoSize();
			MyColumnValue.UpdateList();
			MyColumnValue.Enabled = false;
			UpdateTool();
		}
		/// <summary>
		/// Aktualisiert der Wert - Liste.
		/// </summary>
		private void ColumnValueUpdate()
		{
			// Values are listed only for a concrete module, for the same reason.
			if (!IsModuleSelect || IsSelectModuleReference)
			{
				// Wertspalte wird nur bei einer Selektion benutzt
				if (HasValueItems)
				{
					// Modulliste löschen
					ColumnValueClear(true);
				}
				return;
			}
			if (!HasValueItems)
			{
				// Der Inhalt wurde noch nicht erzeugt
				ColumnValueInstall();
				return;
			}
			TDLanguageRowItem SelectReference = SelectReferenceItem;
			TDLanguageRowItem TopItem = null;
			TDLanguageRowItem SelectSet = null;
			TDLanguageRowItem SelectModule = SelectModuleItem;
			XmlElement SelectElement = SelectModuleElement;
			XmlElement ReferenceModuleElement = GetReferenceModuleElement(SelectElement.Name);
			Int32 Number = 1;
			// Referenzzeilen vorhanden?
			Boolean UnsortState = MyColumnValue.ColumnUnsort;
			Int32 SortIndex = MyColumnValue.ColumnSortIndex;
			// oberste referenzfreie Zeile suchen
			Int32 RowIndex;
			if (SelectReference == null)
			{
				// keine Referenzen sichtbar
				RowIndex = MyColumnValue.RowBeginIndex;
				// With no reference language selected, the first visible row that is not a
				// reference row is taken as the scroll anchor. Rows are rebuilt as new objects, so
				// the anchor is matched again through EqualsItem after rebuilding.
				TopItem = (TDLanguageRowItem)MyColumnValue.GetRowItem(RowIndex++);
				while (TopItem != null && TopItem.IsReference)
				{
					TopItem = (TDLanguageRowItem)MyColumnValue.GetRowItem(RowIndex++);
				}
			}
			else
			{
				// Referenzen vorhanden
				TopItem = (TDLanguageRowItem)MyColumnValue.GetRowItem(MyColumnValue.RowBeginIndex);
			}
			// The list is rebuilt from the XML because edits may have added or removed entries.
			// Selection and scroll position are then restored from the saved anchor and sort
			// state.
			MyColumnValue.ClearRowList();
			if (SelectReference == null || ReferenceModuleElement == null)
			{
				// Ohne Referenzmodule
				foreach (XmlElement ReferenceElement in SelectElement.ChildNodes)
				{
					TDLanguageRowItem RowItem = InstallValueRowItem(Number++,SelectModule.Letter,ReferenceElement);
					if (RowItem.EqualsItem(TopItem))
					{
						SelectSet = RowItem;
					}
					MyColumnValue.AddRowItem(RowItem);
				}
			}
			else
			{
				// Mit Referenzmodulen
				Int32 LanguageReference = 0;
				foreach (XmlElement ReferenceElement in SelectElement.ChildNodes)
				{
					XmlNodeList SelectReferences = ReferenceModuleElement.GetElementsByTagName(ReferenceElement.Name);
					TDLanguageRowItem RowItem = InstallValueRowItem(Number,SelectModule.Letter,ReferenceElement);
					if (RowItem.EqualsItem(TopItem))
					{
						SelectSet = RowItem;
					}
					MyColumnValue.AddRowItem(RowItem);
					// Mappt Referenzelemente
					if (SelectReferences != null && SelectReferences.Count == 1)
					{
						RowItem = InstallValueReferenceRowItem(Number,SelectReference.Letter,(XmlElement)SelectReferences[0]);
						if (RowItem.EqualsItem(TopItem))
						{
							SelectSet = RowItem;
						}
						MyColumnValue.AddRowItem(RowItem);
						LanguageReference += 1;
					}
					Number += 1;
				}
				if (ReferenceModuleElement.ChildNodes.Count > LanguageReference)
				{
					foreach (XmlElement ReferenceElement in ReferenceModuleElement.ChildNodes)
					{
						XmlNodeList SelectReferences = SelectElement.GetElementsByTagName(ReferenceElement.Name);
						if (SelectReferences == null || SelectReferences.Count != 1)
						{
							TDLanguageRowItem RowItem = InstallValueReferenceRowItem(Number,SelectReference.Letter,ReferenceElement);
							if (RowItem.EqualsItem(TopItem))
							{
								SelectSet = RowItem;
							}
							MyColumnValue.AddRowItem(RowItem);
						}
						Number += 1;
					}
				}
			}
			MyColumnValue.ColumnAutoSize();
			MyColumnValue.UpdateAutoSize();
			MyColumnValue.UpdateList();
			MyColumnValue.ReverseRowList(UnsortState,SortIndex);
			MyColumnValue.VisibleRow(SelectSet,TDVerticalAlignment.Top);
			MyColumnValue.DrawControl();
			UpdateTool();
		}
		
		/// <summary>
		/// Öffnet und prüft XML - Dokument.
		/// </summary>
		/// <param name="Path">Der Dateipfad.</param>
		/// <returns>Gibt an ob das Dokument eine korrekte Struktur hat.</returns>
		private Boolean XmlLoad(String Path)
		{
			if (!IOFile.Exists(Path))
			{
				TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadNoExits],Path);
				return false;
			}
			XmlDocument TempDocument = new XmlDocument();
			// Resolution is switched off so that loading a file never fetches external DTDs or
			// entities.
			TempDocument.XmlResolver = null;
			Dictionary<String,XmlElement> TempDictionary = new Dictionary<String,XmlElement>();
			try
			{
				// Öffne das Dokument
				TempDocument.Load(Path);
				// Lese die Knoten
				XmlElement SidElement = TempDocument.DocumentElement;
				// The root element must be named MultiLanguage; any other root is rejected before
				// language nodes are read.
				if (SidElement == null || SidElement.Name != "MultiLanguage")
				{
					TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadNoLanguage],Path);
					return false;
				}
				// Sprachknoten
				foreach (XmlNode LanguageElement in SidElement)
				{
					// Only children that carry an ISO attribute count as languages. Others, such
					// as comments or unrelated elements, are skipped.
					XmlNode ValueElement = LanguageElement.Attributes?.GetNamedItem("ISO");
					if (ValueElement != null)
					{
						try
						{
							String LanguageText = ValueElement.Value;
							// GetCultureInfo throws for an unknown culture name, and that
							// exception drops the node. A duplicate ISO value also throws in
							// Dictionary.Add and is dropped, so the first node for each code wins.
							System.Globalization.CultureInfo.GetCultureInfo(LanguageText);
							TempDictionary.Add(LanguageText,(XmlElement)LanguageElement);
						}
						catch (Exception)
						{
							// Falsche Sprachknoten ignorieren
						}
					}
				}
			}
			catch (Exception Error)
			{
				TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadError],Error.Message);
				return false;
			}
			// Es wurde kein Sprachknoten angelegt
			if (TempDictionary.Count == 0)
			{
				TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadNoLanguage],Path);
				return false;
			}
			// Setze die Eigenschaften
			MyXmlDocument = TempDocument;
			MyXmlLanguageDictionary = TempDictionary;
			MySaveArgs.FilePath = Path;
			// Setze die Statuspfade
			MyOpenFilePath = Path;
			// The save-to path is cleared so the quick save button stays off until the new
			// document has been saved once.
			MySaveFilePath = null;
			MyLabelValueInfo.Text = Path;
			MyLabelValueInfo.DrawControl();
			return true;
		}
		/// <summary>
		/// Öffnet und prüft XML - Referenzdokument.
		/// </summary>
		/// <param name="Path">Der Dateipfad.</param>
		/// <returns>Gibt an ob das Dokument eine korrekte Struktur hat.</returns>
		private Boolean XmlLoadReference(String Path)
		{
			if (!IOFile.Exists(Path))
			{
				TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadNoExits],Path);
				return false;
			}
			XmlDocument TempDocument = new XmlDocument();
			// Same loading rules as XmlLoad. Only the reference fields are replaced, so the main
			// document stays open.
			TempDocument.XmlResolver = null;
			Dictionary<String,XmlElement> TempDictionary = new Dictionary<String,XmlElement>();
			try
			{
				// Öffne das Dokument
				TempDocument.Load(Path);
				// Lese die Knoten
				XmlElement SidElement = TempDocument.DocumentElement;
				if (SidElement == null || SidElement.Name != "MultiLanguage")
				{
					TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadNoLanguage],Path);
					return false;
				}
				// Sprachknoten
				foreach (XmlNode LanguageElement in SidElement)
				{
					XmlNode ValueElement = LanguageElement.Attributes?.GetNamedItem("ISO");
					if (ValueElement != null)
					{
						try
						{
							String LanguageText = ValueElement.Value;
							System.Globalization.CultureInfo.GetCultureInfo(LanguageText);
							TempDictionary.Add(LanguageText,(XmlElement)LanguageElement);
						}
						catch (Exception)
						{
							// Falsche Sprachknoten ignorieren
						}
					}
				}
			}
			catch (Exception Error)
			{
				TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadError],Error.Message);
				return false;
			}
			// Es wurde kein Sprachknoten angelegt
			if (TempDictionary.Count == 0)
			{
				TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadNoLanguage],Path);
				return false;
			}
			// Setze die Eigenschaften
			MyXmlReferenceDocument = TempDocument;
			MyXmlReferenceDictionary = TempDictionary;
			MyOpenReferenceFilePath = Path;
			// The bare file name is kept for the fourth reference column, which shows where each
			// file-based reference row came from.
			MyOpenReferenceFileName = IOFile.GetFileName(Path);
			return true;
		}
		/// <summary>
		/// Speichert XML - Dokument.
		/// </summary>
		/// <param name="FilePath">Der Dateipfad.</param>
		/// <returns>Gibt an ob funktioniert hat.</returns>
		private Boolean XmlSave(String FilePath)
		{
			try
			{
				// Erstelle die Datei
				using (XmlWriter TempWriter = XmlWriter.Create(FilePath))
				{
					// Speichere die Werte in Sid-Document
					MyXmlDocument.WriteTo(TempWriter);
					// Schließen
					TempWriter.Close();
				}
			}
			catch (Exception Error)
			{
				TDMessageLineWindow.ShowError(MyLanguage[TDLanguageWriterLanguage.LanguageWriterWindowMessageSaveError],Error.Message);
				return false;
			}
			// Setze den Speicherpfad
			MySaveFilePath = FilePath;
			MyLabelValueInfo.Text = FilePath;
			MyLabelValueInfo.DrawControl();
			return true;
		}
		/// <summary>
		/// Speichert XML - Dokument in den Speicher.
		/// </summary>
		/// <returns>Gibt die Grösse zurück.</returns>
		private Int64 XmlSaveMemory()
		{
			try
			{
				MemoryStream TempStream = new MemoryStream();
				XmlWriter TempWriter = XmlWriter.Create(TempStream);
				MyXmlDocument.WriteTo(TempWriter);
				TempWriter.Close();
				// The length of the serialized document is reported to the save dialog as the
				// expected file size. Any failure reports 0.
				return TempStream.Length;
			}
			catch (Exception)
			{
			}
			return 0;
		}
		/// <summary>
		/// Gibt den Elementpfad.
		/// </summary>
		/// <param name="Element">Element von der Wurzel.</param>
		/// <returns>Die Bezeichner.</returns>
		private String[] XmlPath(XmlElement Element)
		{
			// The first pass counts ancestors, including the XmlDocument node, to size the array.
			// The second pass fills it from the end, so index 0 holds the outermost element name.
			// Example: for MultiLanguage/Language/Lib the count is 3 and the result is
			// {MultiLanguage, Language, Lib}.
			XmlNode TempElement = Element;
			Int32 Count = 0;
			while (TempElement.ParentNode != null)
			{
				TempElement = TempElement.ParentNode;
				Count += 1;
			}
			String[] ReturnValue = new String[Count];
			TempElement = Element;
			Count -= 1;
			while (TempElement.ParentNode != null)
			{
				ReturnValue[Count--] = TempElement.Name;
				TempElement = TempElement.ParentNode;
			}
			return ReturnValue;
		}
		/// <summary>
		/// Gibt die Anzahl der Sprach - URLs an.
		/// </summary>
		/// <param name="Element">Zu zählende URL.</param>
		/// <returns>
		/// <para>Sprachanzahl:         Index 0</para>
		/// <para>Hauptlanguage:        Index 1</para>
		/// <para>Alle Wörter           Index 2</para>
		/// <para>Fehlende Sätze        Index 3</para></returns>
		private Int32[] XmlElementLanguageCountArray(XmlElement Element)
		{
			// The counts walk three fixed levels under the element. An entry counts as missing
			// when its String attribute is empty or absent, because GetAttribute returns an empty
			// string for both.
			Int32[] ReturnValue = new Int32[4];
			foreach (XmlElement DllElement in Element.ChildNodes)
			{
				ReturnValue[0] += 1;
				// Auswahl
				foreach (XmlElement ModuleElement in DllElement.ChildNodes)
				{
					ReturnValue[1] += 1;
					// Hauptelement
					foreach (XmlElement ValueElement in ModuleElement.ChildNodes)
					{
						ReturnValue[2] += 1;
						// An absent attribute and an empty one are treated alike here, so newly
						// created entries count as missing until they receive text.
						if (ValueElement.GetAttribute("String") == String.Empty)
						{
							ReturnValue[3] += 1;
						}
					}
				}
			}
			return ReturnValue;
		}
		/// <summary>
		/// Gibt die Anzahl der Module an.
		/// </summary>
		/// <param name="Element">Zu zählende URL.</param>
		/// <returns>
		/// <para>Bibliotheksanzahl:    Index 0</para>
		/// <para>Alle Wörter           Index 1</para>
		/// <para>Fehlende Sätze        Index 2</para></returns>
		private Int32[] XmlElementDllCountArray(XmlElement Element)
		{
			// Same rules one level shorter, for an element whose children are modules holding
			// entries.
			Int32[] ReturnValue = new Int32[3];
			foreach (XmlElement ModuleElement in Element.ChildNodes)
			{
				ReturnValue[0] += 1;
				// Hauptelement
				foreach (XmlElement ValueElement in ModuleElement.ChildNodes)
				{
					ReturnValue[1] += 1;
					if (ValueElement.GetAttribute("String") == String.Empty)
					{
						ReturnValue[2] += 1;
					}
				}
			}
			return ReturnValue;
		}
		/// <summary>
		/// Gibt die Anzahl der Module an.
		/// </summary>
		/// <param name="Element">Zu zählende URL.</param>
		/// <returns>
		/// <para>Modulanzahl:          Index 0</para>
		/// <para>Fehlende Sätze        Index 1</para></returns>
		private Int32[] XmlElementModuleCountArray(XmlElement Element)
		{
			// This counts only direct children, each treated as an entry with a String attribute.
			Int32[] ReturnValue = new Int32[2];
			foreach (XmlElement ValueElement in Element.ChildNodes)
			{
				ReturnValue[0] += 1;
				if (ValueElement.GetAttribute("String") == String.Empty)
				{
					ReturnValue[1] += 1;
				}
			}
			return ReturnValue;
		}
		/// <summary>
		/// Installiert neue Einträge.
		/// </summary>
		private void XmlInstall()
		{
			// The dependent columns are emptied without painting, and each panel is then painted
			// once.
			ColumnDllClear(false);
			ColumnModuleClear(false);
			MyPanelDllModule.DrawControl();
			ColumnValueClear(false);
			MyPanelValue.DrawControl();
			ColumnLanguageInstall();
			ColumnReferenceUpdate();
			ToolGroup(Group_Language);
		}
		/// <summary>
		/// Löscht alle Inhalt.
		/// </summary>
		private void XmlEmpty()
		{
			MySaveFilePath = null;
			MyXmlDocument = null;
			MyXmlReferenceDocument = null;
			ColumnLanguageClear(false);
			ColumnReferenceClear(false);
			ColumnDllClear(false);
			ColumnModuleClear(false);
			ColumnValueClear(false);
			MyLabelValueInfo.Text = "";
			ToolGroup(Group_Nothing);
			// A collection is forced so the discarded XML documents are released at once.
			GC.Collect();
		}
		
		/// <summary>
		/// Tätigt Selection bei der Sprache.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Down">Status der Maustaste.</param>
		/// <param name="Button">Durch Maus gedrückte Taste.</param>
		/// <param name="RowIndex">Zeilennummer.</param>
		/// <param name="RowItem">Zeileninformationen.</param>
		/// <param name="SubIndex">Spaltennummer.</param>
		/// <param name="SubItem">Spalteninformationen.</param>
		private void ColumnLanguage_ToggleSelectEvent(TDColumnControl Control,Boolean Down,MouseButtons Button,Int32 RowIndex,TDRowItem RowItem,Int32 SubIndex,TDRowSubItem SubItem)
		{
			if (Down)
			{
				return;
			}
			// Referenzen anzeigen
			ColumnReferenceUpdate();
			// A deselect clears everything below the language column.
			if (RowItem != null && RowItem.Selected)
			{
				// Elemente aktualisieren
				ColumnDllUpdate();
				ColumnModuleUpdate();
				ColumnValueUpdate();
			}
			else
			{
				// Dlls ausblenden
				ColumnDllClear(true);
				ColumnModuleClear(true);
				ColumnValueClear(true);
			}
			if (MyGroupIndex == Group_Language)
			{
				UpdateTool();
				return;
			}
			ToolGroup(Group_Language);
		}
		/// <summary>
		/// Sortieren bei der Sprachliste.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="RowList">Die Zeileninformationen.</param>
		/// <param name="ColumnIndex">Index der Spalte.</param>
		/// <param name="UserSort">Bestimmt ob über Compare sortiert werden soll.</param>
		private void ColumnLanguage_SortEvent(TDColumnControl Control,ref Boolean UserSort,Int32 ColumnIndex,List<TDRowItem> RowList)
		{
			switch (ColumnIndex)
			{
				case ColumnLanguageIndexName:
					RowList.Sort(CompareLanguageName);
					UserSort = true;
					break;
				case ColumnLanguageIndexLetter:
					RowList.Sort(CompareLanguageLetter);
					UserSort = true;
					break;
				case ColumnLanguageIndexCount:
					RowList.Sort(CompareLanguageCount);
					UserSort = true;
					break;
			}
			if (MyColumnLanguage.RowSelectItem == null)
			{
				return;
			}
			MyColumnLanguage.VisibleRow(MyColumnLanguage.RowSelectItem,TDVerticalAlignment.Middle);
		}
		/// <summary>
		/// Markierung bei der Sprache aktualisieren.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Down">Merker ob die Steuerungstaste unten ist.</param>
		/// <param name="Button">Durch Maus gedrückte Taste.</param>
		/// <param name="Count">Anzahl der ausgewählten Elemente.</param>
		private void ColumnLanguage_MultiSelectEvent(TDColumnControl Control,Boolean Down,MouseButtons Button,Int32 Count)
		{
			// A multi-select at language level empties the dependent columns, because they show
			// only one language.
			if (!Down)
			{
				return;
			}
			// Bibliotheken ausblenden
			ColumnDllClear(true);
			ColumnModuleClear(true);
			ColumnValueClear(true);
			UpdateTool();
		}
		/// <summary>
		/// Rückwärts sortieren bei der Sprache.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="RowList">Die Zeileninformationen.</param>
		/// <param name="ColumnIndex">Index der Spalte.</param>
		private void ColumnLanguage_ReverseEvent(TDColumnControl Control,Int32 ColumnIndex,List<TDRowItem> RowList)
		{
			switch (ColumnIndex)
			{
				case ColumnLanguageIndexName:
					RowList.Sort(CompareLanguageName);
					break;
				case ColumnLanguageIndexLetter:
					RowList.Sort(CompareLanguageLetter);
					break;
				case ColumnLanguageIndexCount:
					RowList.Sort(CompareLanguageCount);
					break;
			}
			// The list is always sorted ascending first and reversed when the descending state is
			// set.
			if (MyColumnLanguage.ColumnUnsort)
			{
				RowList.Reverse();
			}
			if (MyColumnLanguage.RowSelectItem == null)
			{
				return;
			}
			MyColumnLanguage.VisibleRow(MyColumnLanguage.RowSelectItem,TDVerticalAlignment.Middle);
		}
		/// <summary>
		/// Schaltet die Bestätigung einer Sprache.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Down">Status der Maustaste.</param>
		/// <param name="Button">Durch Maus gedrückte Taste.</param>
		/// <param name="RowIndex">Zeilennummer.</param>
		/// <param name="RowItem">Zeileninformationen.</param>
		/// <param name="SubIndex">Spaltennummer.</param>
		/// <param name="SubItem">Spalteninformationen.</param>
		private void ColumnLanguage_ClickEvent(TDColumnControl Control, Boolean Down, MouseButtons Button, Int32 RowIndex, TDRowItem RowItem, Int32 SubIndex, TDRowSubItem SubItem)
		{
			if (Down)
			{
				return;
			}
			if (SubIndex != ColumnLanguageIndexAuto)
			{
				return;
			}
			TDLanguageRowItem SelectItem = (TDLanguageRowItem)RowItem;
			// IsAutomatic writes the Auto attribute of the language element; the image follows it.
			SelectItem.IsAutomatic = !SelectItem.IsAutomatic;
			SubItem.ImageIndex = SelectItem.IsAutomatic ? 1 : 0;
		}
		/// <summary>
		/// Tätigt Selection an der Referenz.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Down">Status der Maustaste.</param>
		/// <param name="Button">Durch Maus gedrückte Taste.</param>
		/// <param name="RowIndex">Zeilennummer.</param>
		/// <param name="RowItem">Zeileninformationen.</param>
		/// <param name="SubIndex">Spaltennummer.</param>
		/// <param name="SubItem">Spalteninformationen.</param>
		private void ColumnReferLanguage_ToggleSelectEvent(TDColumnControl Control,Boolean Down,MouseButtons Button,Int32 RowIndex,TDRowItem RowItem,Int32 SubIndex,TDRowSubItem SubItem)
		{
			if (Down)
			{
				return;
			}
			// Aktualisiere Anzeige
			ColumnDllUpdate();
			ColumnModuleUpdate();
			ColumnValueUpdate();
			if (MyGroupIndex == Group_Reference)
			{
				UpdateTool();
				return;
			}
			ToolGroup(Group_Reference);
		}
		/// <summary>
		/// Sortieren bei der Referenz.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="RowList">Die Zeileninformationen.</param>
		/// <param name="ColumnIndex">Index der Spalte.</param>
		/// <param name="UserSort">Bestimmt ob über Compare sortiert werden soll.</param>
		private void ColumnReferLanguage_SortEvent(TDColumnControl Control,ref Boolean UserSort,Int32 ColumnIndex,List<TDRowItem> RowList)
		{
			switch (ColumnIndex)
			{
				case ColumnReferenceIndexName:
					RowList.Sort(CompareLanguageName);
					UserSort = true;
					break;
				case ColumnReferenceIndexLetter:
					RowList.Sort(CompareLanguageLetter);
					UserSort = true;
					break;
				case ColumnReferenceIndexCount:
					RowList.Sort(CompareLanguageCount);
					UserSort = true;
					break;
			}
			if (MyColumnReference.RowSelectItem == null)
			{
				return;
			}
			MyColumnReference.VisibleRow(MyColumnReference.RowSelectItem,TDVerticalAlignment.Middle);
		}
		/// <summary>
		/// Markierung bei der Referenz aktualisieren.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Down">Merker ob die Steuerungstaste unten ist.</param>
		/// <param name="Button">Durch Maus gedrückte Taste.</param>
		/// <param name="Count">Anzahl der ausgewählten Elemente.</param>
		private void ColumnReferLanguage_MultiSelectEvent(TDColumnControl Control,Boolean Down,MouseButtons Button,Int32 Count)
		{
			if (!Down)
			{
				return;
			}
			// Aktualisiere Anzeige
			ColumnDllUpdate();
			ColumnModuleUpdate();
			ColumnValueUpdate();
			UpdateTool();
		}
		/// <summary>
		/// Rückwärts sortieren bei der Referenz.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="RowList">Die Zeileninformationen.</param>
		/// <param name="ColumnIndex">Index der Spalte.</param>
		private void ColumnReferLanguage_ReverseEvent(TDColumnControl Control,Int32 ColumnIndex,List<TDRowItem> RowList)
		{
			if (MyColumnReference.RowSelectItem == null)
			{
				return;
			}
			MyColumnReference.VisibleRow(MyColumnReference.RowSelectItem,TDVerticalAlignment.Middle);
		}
		/// <summary>
		/// Tätigt Selection bei der Bibliothek.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Down">Status der Maustaste.</param>
		/// <param name="Button">Durch Maus gedrückte Taste.</param>
		/// <param name="RowIndex">Zeilennummer.</param>
		/// <param name="RowItem">Zeileninformationen.</param>
		/// <param name="SubIndex">Spaltennummer.</param>
		/// <param name="SubItem">Spalteninformationen.</param>
		private void ColumnDll_ToggleSelectEvent(TDColumnControl Control,Boolean Down,MouseButtons Button,Int32 RowIndex,TDRowItem RowItem,Int32 SubIndex,TDRowSubItem SubItem)
		{
			if (Down)
			{
				return;
			}
			if (RowItem != null && RowItem.Selected)
			{
				TDLanguageRowItem SelectItem = (TDLanguageRowItem)RowItem;
				if (!SelectItem.IsReference)
				{
					ColumnModuleInstall();
					// Aktivieren der Gruppe
					if (MyGroupIndex == Group_Library)
					{
						UpdateTool();
					}
					else
					{
						ToolGroup(Group_Library);
					}
					return;
				}
			}
			// Modulliste löschen
			ColumnModuleClear(true);
			ColumnValueClear(true);
			if (MyGroupIndex == Group_Library)
			{
				UpdateTool();
				return;
			}
			ToolGroup(Group_Library);
		}
		/// <summary>
		/// Sortieren bei der Bibliothek.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="RowList">Die Zeileninformationen.</param>
		/// <param name="ColumnIndex">Index der Spalte.</param>
		/// <param name="UserSort">Bestimmt ob über Compare sortiert werden soll.</param>
		private void ColumnDll_SortEvent(TDColumnControl Control,ref Boolean UserSort,Int32 ColumnIndex,List<TDRowItem> RowList)
		{
			switch (ColumnIndex)
			{
				case ColumnDllIndexName:
					RowList.Sort(CompareDllName);
					UserSort = true;
					break;
				case ColumnDllIndexLetter:
					RowList.Sort(CompareDllLetter);
					UserSort = true;
					break;
			}
			if (MyColumnDll.RowSelectItem == null)
			{
				return;
			}
			MyColumnDll.VisibleRow(MyColumnDll.RowSelectItem,TDVerticalAlignment.Middle);
		}
		/// <summary>
		/// Markierung bei der Bibliothek aktualisieren.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Down">Merker ob die Steuerungstaste unten ist.</param>
		/// <param name="Button">Durch Maus gedrückte Taste.</param>
		/// <param name="Count">Anzahl der ausgewählten Elemente.</param>
		private void ColumnDll_MultiSelectEvent(TDColumnControl Control,Boolean Down,MouseButtons Button,Int32 Count)
		{
			if (!Down)
			{
				return;
			}
			// Ausblenden der anderen Bereich
			ColumnModuleClear(true);
			ColumnValueClear(true);
			UpdateTool();
		}
		/// <summary>
		/// Rückwärts sortieren bei der Bibliothek.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="RowList">Die Zeileninformationen.</param>
		/// <param name="ColumnIndex">Index der Spalte.</param>
		private void ColumnDll_ReverseEvent(TDColumnControl Control,Int32 ColumnIndex,List<TDRowItem> RowList)
		{
			switch (ColumnIndex)
			{
				case ColumnDllIndexName:
					if (MyColumnDll.ColumnUnsort)
					{
						// Descending by name uses a dedicated comparer, so that reference rows
						// still follow their concrete partners.
						RowList.Sort(CompareDllNameUnsort);
					}
					else
					{
						RowList.Sort(CompareDllName);
					}
					break;
				case ColumnDllIndexLetter:
					RowList.Sort(CompareDllLetter);
					if (MyColumnDll.ColumnUnsort)
					{
						RowList.Reverse();
					}
					break;
			}
			if (MyColumnDll.RowSelectItem == null)
			{
				return;
			}
			MyColumnDll.VisibleRow(MyColumnDll.RowSelectItem,TDVerticalAlignment.Middle);
		}
		/// <summary>
		/// Tätigt Selection bei der Bibliothek.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Down">Status der Maustaste.</param>
		/// <param name="Button">Durch Maus gedrückte Taste.</param>
		/// <param name="RowIndex">Zeilennummer.</param>
		/// <param name="RowItem">Zeileninformationen.</param>
		/// <param name="SubIndex">Spaltennummer.</param>
		/// <param name="SubItem">Spalteninformationen.</param>
		private void ColumnModule_ToggleSelectEvent(TDColumnControl Control,Boolean Down,MouseButtons Button,Int32 RowIndex,TDRowItem RowItem,Int32 SubIndex,TDRowSubItem SubItem)
		{
			if (Down)
			{
				return;
			}
			if (RowItem != null && RowItem.Selected)
			{
				TDLanguageRowItem SelectItem = (TDLanguageRowItem)RowItem;
				if (!SelectItem.IsReference)
				{
					// Wertliste erzeugen
					ColumnValueInstall();
					// Aktivieren der Gruppe
					if (MyGroupIndex == Group_Module)
					{
						UpdateTool();
					}
					else
					{
						ToolGroup(Group_Module);
					}
					return;
				}
			}
			// Modulliste löschen
			ColumnValueClear(true);
			if (MyGroupIndex == Group_Module)
			{
				UpdateTool();
				return;
			}
			ToolGroup(Group_Module);
		}
		/// <summary>
		/// Sortieren bei der Bibliothek.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="RowList">Die Zeileninformationen.</param>
		/// <param name="ColumnIndex">Index der Spalte.</param>
		/// <param name="UserSort">Bestimmt ob über Compare sortiert werden soll.</param>
		private void ColumnModule_SortEvent(TDColumnControl Control,ref Boolean UserSort,Int32 ColumnIndex,List<TDRowItem> RowList)
		{
			switch (ColumnIndex)
			{
				case ColumnModuleIndexName:
					RowList.Sort(CompareModuleName);
					UserSort = true;
					break;
				case ColumnModuleIndexLetter:
					RowList.Sort(CompareModuleLetter);
					UserSort = true;
					break;
			}
			if (MyColumnModule.RowSelectItem == null)
			{
				return;
			}
			MyColumnModule.VisibleRow(MyColumnModule.RowSelectItem,TDVerticalAlignment.Middle);
		}
		/// <summary>
		/// Aktualisiert Markierung bei der Wertespalte.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Down">Merker ob die Steuerungstaste unten ist.</param>
		/// <param name="Button">Durch Maus gedrückte Taste.</param>
		/// <param name="Count">Anzahl der ausgewählten Elemente.</param>
		private void ColumnModule_MultiSelectEvent(TDColumnControl Control,Boolean Down,MouseButtons Button,Int32 Count)
		{
			if (!Down)
			{
				return;
			}
			// Aktualisiere Anzeige
			ColumnValueClear(true);
			UpdateTool();
		}
		/// <summary>
		/// Rückwärts sortieren bei der Bibliothek.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="RowList">Die Zeileninformationen.</param>
		/// <param name="ColumnIndex">Index der Spalte.</param>
		private void ColumnModule_ReverseEvent(TDColumnControl Control,Int32 ColumnIndex,List<TDRowItem> RowList)
		{
			switch (ColumnIndex)
			{
				case ColumnModuleIndexName:
					if (MyColumnModule.ColumnUnsort)
					{
						RowList.Sort(CompareModuleNameUnsort);
					}
					else
					{
						RowList.Sort(CompareModuleName);
					}
					break;
				case ColumnModuleIndexLetter:
					RowList.Sort(CompareModuleLetter);
					if (MyColumnModule.ColumnUnsort)
					{
						RowList.Reverse();
					}
					break;
			}
			if (MyColumnModule.RowSelectItem == null)
			{
				return;
			}
			MyColumnModule.VisibleRow(MyColumnModule.RowSelectItem,TDVerticalAlignment.Middle);
		}

		/// <summary>
		/// Tätigt Selection bei der Wert.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Down">Status der Maustaste.</param>
		/// <param name="Button">Durch Maus gedrückte Taste.</param>
		/// <param name="RowIndex">Zeilennummer.</param>
		/// <param name="RowItem">Zeileninformationen.</param>
		/// <param name="SubIndex">Spaltennummer.</param>
		/// <param name="SubItem">Spalteninformationen.</param>
		private void ColumnValue_ToggleSelectEvent(TDColumnControl Control,Boolean Down,MouseButtons Button,Int32 RowIndex,TDRowItem RowItem,Int32 SubIndex,TDRowSubItem SubItem)
		{
			if (Down)
			{
				return;
			}
			if (MyGroupIndex == Group_Value)
			{
				UpdateTool();
				return;
			}
			ToolGroup(Group_Value);
		}
		/// <summary>
		/// Sortieren bei der Bibliothek.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="RowList">Die Zeileninformationen.</param>
		/// <param name="ColumnIndex">Index der Spalte.</param>
		/// <param name="UserSort">Bestimmt ob über Compare sortiert werden soll.</param>
		private void ColumnValue_SortEvent(TDColumnControl Control,ref Boolean UserSort,Int32 ColumnIndex,List<TDRowItem> RowList)
		{
			switch (ColumnIndex)
			{
				case ColumnValueIndexNumber:
					RowList.Sort(CompareValueNumber);
					UserSort = true;
					break;
				case ColumnValueIndexName:
					RowList.Sort(CompareValueName);
					UserSort = true;
					break;
				case ColumnValueIndexLetter:
					RowList.Sort(CompareValueLetter);
					UserSort = true;
					break;
			}
			if (MyColumnValue.RowSelectItem == null)
			{
				return;
			}
			MyColumnValue.VisibleRow(MyColumnValue.RowSelectItem,TDVerticalAlignment.Middle);
		}
		/// <summary>
		/// Aktualisiert Markierung bei der Wertespalte.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Down">Merker ob die Steuerungstaste unten ist.</param>
		/// <param name="Button">Durch Maus gedrückte Taste.</param>
		/// <param name="Count">Anzahl der ausgewählten Elemente.</param>
		private void ColumnValue_MultiSelectEvent(TDColumnControl Control,Boolean Down,MouseButtons Button,Int32 Count)
		{
			if (Down)
			{
				return;
			}
			if (MyGroupIndex == Group_Value)
			{
				UpdateTool();
				return;
			}
			ToolGroup(Group_Value);
		}
		/// <summary>
		/// Rückwärts sortieren bei der Wertespalte.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="RowList">Die Zeileninformationen.</param>
		/// <param name="ColumnIndex">Index der Spalte.</param>
		private void ColumnValue_ReverseEvent(TDColumnControl Control,Int32 ColumnIndex,List<TDRowItem> RowList)
		{
			if (MyColumnValue.ColumnUnsort)
			{
				switch (ColumnIndex)
				{
					case ColumnValueIndexNumber:
						RowList.Sort(CompareValueNumberUnsort);
						break;
					case ColumnValueIndexName:
						RowList.Sort(CompareValueNameUnsort);
						break;
					case ColumnValueIndexLetter:
						RowList.Sort(CompareValueLetterUnsort);
						break;
				}
			}
			else
			{
				switch (ColumnIndex)
				{
					case ColumnValueIndexNumber:
						RowList.Sort(CompareValueNumber);
						break;
					case ColumnValueIndexName:
						RowList.Sort(CompareValueName);
						break;
					case ColumnValueIndexLetter:
						RowList.Sort(CompareValueLetter);
						break;
				}
			}
			if (MyColumnValue.RowSelectItem == null)
			{
				return;
			}
			MyColumnValue.VisibleRow(MyColumnValue.RowSelectItem,TDVerticalAlignment.Middle);
		}
		
		/// <summary>
		/// ruft beim Ändern eines Eintrages auf.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Args">Eingabeargumente.</param>
		/// <param name="RowIndex">Zeilennummer.</param>
		/// <param name="RowItem">Zeileninformationen.</param>
		/// <param name="SubIndex">Spaltennummer.</param>
		/// <param name="SubItem">Spalteninformationen.</param>
		private void ColumnValue_EditBeginEvent(TDColumnControl Control,TDValueArgs Args,Int32 RowIndex,TDRowItem RowItem,Int32 SubIndex,TDRowSubItem SubItem)
		{
			switch (SubIndex)
			{
				case ColumnValueIndexText:
					Args.SetText(true,SubItem.Text,Int16.MaxValue);
					break;
			}
		}
		/// <summary>
		/// ruft beim Ändern eines Eintrages auf.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Value">Der einzufügende Wert.</param>
		/// <param name="Error">Bestimmt ob der Wert nicht eingefügt werden soll.</param>
		/// <param name="RowIndex">Zeilennummer.</param>
		/// <param name="RowItem">Zeileninformationen.</param>
		/// <param name="SubIndex">Spaltennummer.</param>
		/// <param name="SubItem">Spalteninformationen.</param>
		private void ColumnValue_EditEvent(TDColumnControl Control,Object Value,ref Boolean Error,Int32 RowIndex,TDRowItem RowItem,Int32 SubIndex,TDRowSubItem SubItem)
		{
		}
		/// <summary>
		/// ruft beim Ändern eines Eintrages auf.
		/// </summary>
		/// <param name="Control">Zu zeichnender Bereich.</param>
		/// <param name="Value">Der einzufügende Wert.</param>
		/// <param name="RowIndex">Zeilennummer.</param>
		/// <param name="RowItem">Zeileninformationen.</param>
		/// <param name="SubIndex">Spaltennummer.</param>
		/// <param name="SubItem">Spalteninformationen.</param>
		private void ColumnValue_EditEndEvent(TDColumnControl Control,Object Value,Int32 RowIndex,TDRowItem RowItem,Int32 SubIndex,TDRowSubItem SubItem)
		{
			TDLanguageRowItem SelectItem = (TDLanguageRowItem)RowItem;
			switch (SubIndex)
			{
				case ColumnValueIndexText:
					// Nachindrucke oder wirkliche Änderung?
					String Text = (String)Value;
					// The other columns' counts change only when an entry moves between empty and
					// filled, so they are refreshed just in that case.
					if (SelectItem.Attribute.Value == String.Empty || Text == String.Empty)
					{
						// Ändere auch den Zähler in den anderen Spalten
						SelectItem.Attribute.Value = Text;
						ColumnLanguageUpdateCount();
						ColumnDllUpdateCount();
						ColumnModuleUpdateCount();
					}
					else
					{
						SelectItem.Attribute.Value = Text;
					}
					SelectItem.Text = Text;
					// Zeige an
					MyColumnValue.UpdateSubItemText(SelectItem,ColumnValueIndexText,Text);
					// Passe Breite an
					MyColumnValue.ColumnAutoSize(ColumnValueIndexText);
					// Neu erzeugen
					MyColumnValue.UpdateAutoSize(ColumnValueIndexText);
					MyColumnValue.UpdateList();
					break;
			}
		}
		
		/// <summary>
		/// Updatet alles.
		/// </summary>
		private void MainControl_OpenEvent()
		{
			TDMainInfoWindow.ShowDialog(MyMainControl.InfoArgs);
			if (TDGlobalSetting.UseRestart)
			{
				MyWindow.Device.CloseWindow();
			}
		}
		/// <summary>
		/// Ändert den Zwischenablagestyp.
		/// </summary>
		private void MainControl_ClipboardEvent()
		{
			MyInsertLanguage = false;
			MyInsertDll = false;
			MyInsertModule = false;
			MyInsertValue = false;
			MyInsertText = false;
			// The insert flags follow the clipboard formats present, and the buttons are updated
			// whenever the clipboard changes.
			if (Clipboard.ContainsData("TDLanguageWriterMain"))
			{
				MyInsertLanguage = true;
			}
			if (Clipboard.ContainsData("TDLanguageWriterDll"))
			{
				MyInsertDll = true;
			}
			if (Clipboard.ContainsData("TDLanguageWriterModule"))
			{
				MyInsertModule = true;
			}
			if (Clipboard.ContainsData("TDLanguageWriterValue"))
			{
				MyInsertValue = true;
			}
			if (Clipboard.ContainsData("Text"))
			{
				MyInsertText = true;
			}
			UpdateTool();
		}
		/// <summary>
		/// Schließt das Fenster.
		/// </summary>
		private void MainControl_CloseEvent()
		{
			// Pfadspeicher
			MySetting.SetString("OpenFilePath",MyOpenFilePath);
			MySetting.SetString("OpenReferenceFilePath",MyOpenReferenceFilePath);
			// Fenstergröße
			MySetting.SetInt32("WindowWidth",MyWindow.Device.Width);
			MySetting.SetInt32("WindowHeight",MyWindow.Device.Height);
			// Spliter
			MySetting.SetDouble("MainSpliterFactor",MySpliteMain.SpliterFactor);
			MySetting.SetDouble("MainSpliterFactorLast",MySpliteMain.SpliterFactorLast);
			MySetting.SetDouble("SubSpliterFactor",MySpliteSub.SpliterFactor);
			MySetting.SetDouble("SubSpliterFactorLast",MySpliteSub.SpliterFactorLast);
		}
		/// <summary>
		/// Wählt die aktuellen Buttons.
		/// </summary>
		/// <param name="Down">Status der Taste.</param>
		/// <param name="FieldType">Gedrückter Schaltflächentyp.</param>
		private void MainControl_ClickEvent(Boolean Down,TDWindowFieldType FieldType)
		{
			if (Down)
			{
				return;
			}
			if (FieldType != TDWindowFieldType.HelpButton)
			{
				return;
			}
			TDHelpReaderWindow.ShowDialog("LanguageWriter","LanguageWriter.tdhr");
		}
		/// <summary>
		/// Ändert den Zustand der Schaltflächen.
		/// </summary>
		/// <param name="Down">Status der Taste.</param>
		/// <param name="Item">Schalter.</param>
		/// <param name="ID">Yndex des Schalters.</param>
		private void MainControl_ToolClickEvent(Boolean Down,TDMainToolItem Item,Int32 ID)
		{
			if (Down)
			{
				return;
			}
			switch (ID)
			{
				case Symbol_Open:
					ToolOpen();
					break;
				case Symbol_Save:
					ToolSave();
					break;
				case Symbol_SaveTo:
					ToolSaveTo();
					break;
				case Symbol_Setting:
					ToolSetting();
					break;
				case Symbol_GroupLanguage:
					ToolGroup(Group_Language);
					break;
				case Symbol_GroupReference:
					ToolGroup(Group_Reference);
					break;
				case Symbol_GroupLibrary:
					ToolGroup(Group_Library);
					break;
				case Symbol_GroupModule:
					ToolGroup(Group_Module);
					break;
				case Symbol_GroupValue:
					ToolGroup(Group_Value);
					break;
				case Symbol_Install:
					ToolInstall();
					break;
				case Symbol_Copy:
					ToolCopy();
					break;
				case Symbol_Insert:
					ToolInsert();
					break;
				case Symbol_CopyText:
					ToolCopyText();
					break;
				case Symbol_InsertText:
					ToolInsertText();
					break;
				case Symbol_LanguageChoose:
					ToolLanguageInstallLanguage();
					break;
				case Symbol_ReferenceHide:
					ToolReferenceHide();
					break;
				case Symbol_Delete:
					ToolDelete();
					break;
				case Symbol_Remove:
					ToolRemove();
					break;
			}
		}
		/// <summary>
		/// <para>Überarbeitet XML.</para>
		/// </summary>
		/// <param name="Args">Steuerelement mit Grafik.</param>
		private void SaveArgs_UpdateEvent(TDThumbnailSaveUpdate Args)
		{
			Args.FileSize = XmlSaveMemory();
			Args.UseFileSize = true;
		}
		
		/// <summary>
		/// <para>Installiert die Fensterinhalte.</para>
		/// <para>XML - Dokument öffnen, wenn der Pfad stimmt.</para>
		/// </summary>
		/// <param name="Command">Die Konsolenargumente.</param>
		public Boolean Install(TDCommandLine Command)
		{
			// A file given on the command line must load; if it fails, the window is not shown.
			if (Command.FilePath != null)
			{
				// Lade die Datei
				if (!XmlLoad(Command.FilePath))
				{
					return false;
				}
				// Setze die Werte
				XmlInstall();
				// Konsolenanzeige
				if (TDGlobalSetting.ShowWindow)
				{
					// When the window is shown through the global setting, it opens modally and
					// shows the info dialog.
					MyMainControl.OpenEvent += new TDMainFrameControl.OpenHandle(MainControl_OpenEvent);
					MyWindow.Device.UseModal = true;
				}
				return true;
			}
			XmlEmpty();
			// Konsolenanzeige
			if (TDGlobalSetting.ShowWindow)
			{
				MyMainControl.OpenEvent += new TDMainFrameControl.OpenHandle(MainControl_OpenEvent);
				MyWindow.Device.UseModal = true;
			}
			return true;
		}
		
		/// <summary>
		/// Startet das Fenster.
		/// </summary>
		public static void Run()
		{
			TDGlobalSetting.LoadValues();
			TDCommandLine TempCommand = new TDCommandLine();
			// Wird nur ein Sprachenelement gewünscht?
			if (TempCommand.GetValueString("MultiLanguage",null) == "Save")
			{
				TDMultiLanguage.SaveBeginXml("de,en","en");
				TDMultiLanguage.SaveModule(typeof(TDDrawControlLanguage));
				TDMultiLanguage.SaveModule(typeof(TDLanguageWriterLanguage));
				TDMultiLanguage.SaveModule(typeof(TDFileThumbnailLanguage));
				TDMultiLanguage.SaveEndXml();
				return;
			}
			else
			{
				// Sprachenteil bestimmen
				if (TDMultiLanguage.LoadBeginXml())
				{
					// Bibliotheksdatei
					String ISO = TempCommand.GetValueString("MultiLanguage",TDGlobalSetting.DisplayISOLanguage);
					TDMultiLanguage.LoadModule(typeof(TDDrawControlLanguage),ISO);
					TDMultiLanguage.LoadModule(typeof(TDLanguageWriterLanguage),ISO);
					TDMultiLanguage.LoadModule(typeof(TDFileThumbnailLanguage),ISO);
					TDMultiLanguage.LoadEndXml();
				}
				else
				{
					// Konstante
					String ISO = TempCommand.GetValueString("MultiLanguage",TDGlobalSetting.DisplayISOLanguage);
					TDDrawControlLanguage.TwoLetterISOLanguageName = ISO;
					TDLanguageWriterLanguage.TwoLetterISOLanguageName = ISO;
					TDFileThumbnailLanguage.TwoLetterISOLanguageName = ISO;
				}
			}
			// Prüfe ob eine Hilfedatei angefordert wurde
			if (TempCommand.ContainsValue("Help"))
			{
				TDHelpMessageWindow HelpWindow = new TDHelpMessageWindow();
				HelpWindow.UseFilePath = true;
				HelpWindow.FileExtension = ".xml";
				HelpWindow.FileName = "MultiLanguage.xml";
				HelpWindow.Install();
				HelpWindow.Show();
				return;
			}
			TDLanguageWriterWindow TempWindow = new TDLanguageWriterWindow();
			if (!TempWindow.Install(TempCommand))
			{
				return;
			}
			Application.Run(TempWindow.MyWindow);
			// Global settings are saved only after the main window has closed.
			TDGlobalSetting.SaveValues();
		}
		
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Namen.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareLanguageName(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			// Equal names keep a concrete row before its reference row, so pairs stay together
			// after sorting.
			if (xItem.Name == yItem.Name)
			{
				if (xItem.IsReference == yItem.IsReference)
				{
					return 0;
				}
				if (xItem.IsReference)
				{
					return 1;
				}
				return -1;
			}
			return xItem.Name.CompareTo(yItem.Name);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Buchstabenkürzel.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareLanguageLetter(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Letter == yItem.Letter)
			{
				if (xItem.IsReference == yItem.IsReference)
				{
					return 0;
				}
				if (xItem.IsReference)
				{
					return 1;
				}
				return -1;
			}
			return xItem.Letter.CompareTo(yItem.Letter);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über die Anzahl.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareLanguageCount(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			// Rows are ordered by count, then by name, then concrete before reference.
			if (xItem.Count == yItem.Count)
			{
				if (xItem.Name == yItem.Name)
				{
					if (xItem.IsReference == yItem.IsReference)
					{
						return 0;
					}
					if (xItem.IsReference)
					{
						return 1;
					}
					return -1;
				}
				return xItem.Name.CompareTo(yItem.Name);
			}
			return xItem.Count.CompareTo(yItem.Count);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Namen.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareDllName(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Name == yItem.Name)
			{
				if (xItem.IsReference == yItem.IsReference)
				{
					return 0;
				}
				if (xItem.IsReference)
				{
					return 1;
				}
				return -1;
			}
			return xItem.Name.CompareTo(yItem.Name);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Namen ohne Sortierung.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareDllNameUnsort(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Name == yItem.Name)
			{
				if (xItem.IsReference == yItem.IsReference)
				{
					return 0;
				}
				if (xItem.IsReference)
				{
					return 1;
				}
				return -1;
			}
			// Only the name order is reversed; concrete rows still come before reference rows with
			// the same name.
			return yItem.Name.CompareTo(xItem.Name);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Buchstabenkürzel.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareDllLetter(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Letter == yItem.Letter)
			{
				// Rows with the same code are ordered by name.
				return xItem.Name.CompareTo(yItem.Name);
			}
			return xItem.Letter.CompareTo(yItem.Letter);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Namen.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareModuleName(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Name == yItem.Name)
			{
				if (xItem.IsReference == yItem.IsReference)
				{
					return 0;
				}
				if (xItem.IsReference)
				{
					return 1;
				}
				return -1;
			}
			return xItem.Name.CompareTo(yItem.Name);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Namen ohne Sortierung.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareModuleNameUnsort(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Name == yItem.Name)
			{
				if (xItem.IsReference == yItem.IsReference)
				{
					return 0;
				}
				if (xItem.IsReference)
				{
					return 1;
				}
				return -1;
			}
			return yItem.Name.CompareTo(xItem.Name);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Buchstabenkürzel.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareModuleLetter(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Letter == yItem.Letter)
			{
				return xItem.Name.CompareTo(yItem.Name);
			}
			return xItem.Letter.CompareTo(yItem.Letter);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Namen.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareValueNumber(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Number == yItem.Number)
			{
				if (xItem.IsReference == yItem.IsReference)
				{
					return 0;
				}
				if (xItem.IsReference)
				{
					return 1;
				}
				return -1;
			}
			return xItem.Number.CompareTo(yItem.Number);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Namen.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareValueNumberUnsort(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Number == yItem.Number)
			{
				if (xItem.IsReference == yItem.IsReference)
				{
					return 0;
				}
				if (xItem.IsReference)
				{
					return 1;
				}
				return -1;
			}
			return yItem.Number.CompareTo(xItem.Number);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Namen.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareValueName(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Name == yItem.Name)
			{
				if (xItem.IsReference == yItem.IsReference)
				{
					return 0;
				}
				if (xItem.IsReference)
				{
					return 1;
				}
				return -1;
			}
			return xItem.Name.CompareTo(yItem.Name);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Namen ohne Sortierung.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareValueNameUnsort(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Name == yItem.Name)
			{
				if (xItem.IsReference == yItem.IsReference)
				{
					return 0;
				}
				if (xItem.IsReference)
				{
					return 1;
				}
				return -1;
			}
			return yItem.Name.CompareTo(xItem.Name);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Buchstabenkürzel.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareValueLetter(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Letter == yItem.Letter)
			{
				// Rows with the same code are ordered by number ascending, even in the descending
				// letter sort.
				return xItem.Number.CompareTo(yItem.Number);
			}
			return xItem.Letter.CompareTo(yItem.Letter);
		}
		/// <summary>
		/// Vergleicht 2 LanguageItemRow über den Buchstabenkürzel.
		/// </summary>
		/// <param name="x">1. LanguageItemRow.</param>
		/// <param name="y">2. LanguageItemRow.</param>
		/// <returns>Gibt den Ergebniswert zurück.</returns>
		private static Int32 CompareValueLetterUnsort(TDRowItem x,TDRowItem y)
		{
			if (x == y)
			{
				return 0;
			}
			TDLanguageRowItem xItem = (TDLanguageRowItem)x;
			TDLanguageRowItem yItem = (TDLanguageRowItem)y;
			if (xItem.Letter == yItem.Letter)
			{
				return xItem.Number.CompareTo(yItem.Number);
			}
			return yItem.Letter.CompareTo(xItem.Letter);
		}
		
		/// <summary>
		/// Entfernt alles ohne Unterelemente.
		/// </summary>
		private static Boolean RemoveReferenceEmpty(TDRowItem Item)
		{
			// True for rows without children, for use as a removal predicate.
			return !((TDLanguageRowItem)Item).HasItems;
		}
		/// <summary>
		/// Entfernt alle Dll-Regerenzzeilen.
		/// </summary>
		private static Boolean RemoveDllRefer(TDRowItem Item)
		{
			// True for reference rows, for use as a removal predicate.
			return ((TDLanguageRowItem)Item).IsReference;
		}
	}
}
