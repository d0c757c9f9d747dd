/*
 * Exports the user's translation differences as a zip archive, either to a path the user picks or
 * to a temporary file attached to a new mail message. It also hands a RuntimeResourceManager the
 * application's assemblies and a translation master. Both export paths go through
 * CreateZipOfTranslations. It writes one UTF-8 XML entry per culture, and on failure it shows a
 * dialog and returns false rather than throwing. GetActiveObjectInfo serves grid column-header
 * tooltips by walking up the control's parent chain until a supertip resource is found. A
 * customisation component met on the way can swap in its own manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Office.Interop.Outlook;
using MineSched.UI.DX;
using MineSched.UI.DX.RunTimeCustomisation;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;
using MineSched.WinForms.RunTimeCustomisation;
using Application = Microsoft.Office.Interop.Outlook.Application;
using Exception = System.Exception;

namespace MineSched.UI.RunTimeCustomisation
{
	public static class RuntimeResourceHelper
	{
		public static void SaveTranslations()
		{
			string zipFilePath = "";
			// SaveFile fills zipFilePath by reference, and the zip is written only when it returns
			// true, so a cancelled dialog writes nothing.
			if (FileDialogHelper.SaveFile(
				ref zipFilePath,
				Localizer.Format(() => Resources.Translations_Save_Translations_Form_Title),
				new[] { FileTypes.ZipFiles }))
				CreateZipOfTranslations(zipFilePath);
		}

		public static void EmailTranslations()
		{
			// The temporary zip exists only for this using block. If building the zip fails, its
			// own error dialog has already been shown, so nothing more is done here.
			using (TempFile zipFilePath = FileTools.GetTempFile("zip"))
			{
				if (CreateZipOfTranslations(zipFilePath.Filename))
				{
					// Any exception from the mail interop is turned into an error dialog instead
					// of reaching the caller.
					try
					{
						SendEmail(zipFilePath.Filename);
					}
					catch (Exception)
					{
						VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.Translations_EmailTranslations_Error));
					}
				}
			}
		}

		private static bool CreateZipOfTranslations(String zipFilePath)
		{
			try
			{
				// Each culture-to-XDocument pair in this map becomes one entry in the archive.
				var translations = RuntimeResourceManager.Default.GetUserTranslationDifferences();

				using (var zipFile = ZipFile.Create(zipFilePath))
				{
					// Entries added after BeginUpdate are staged and only written to the file at
					// CommitUpdate.
					zipFile.BeginUpdate();

					foreach (KeyValuePair<System.Globalization.CultureInfo, XDocument> translation in translations)
					{
						// The entry name is the manager's file name for that culture, so each
						// culture lands in its own entry as long as those names differ.
						var resourceFilename = RuntimeResourceManager.Default.GetFilenameForCulture(translation.Key);
						var resourceEntry = new ZipEntry(resourceFilename);
						// StringSource supplies the XML text as UTF-8 bytes when the archive is
						// written.
						zipFile.Add(new StringSource(translation.Value.ToString()), resourceFilename);
					}

					zipFile.CommitUpdate();
				}
				return true;
			}
			catch (Exception)
			{
				// Any failure, whether reading the differences or writing the archive, shows an
				// export error naming the path and returns false so callers skip their later
				// steps.
				VistaDialog.ShowFromXML(new VistaDialogResource(() => DialogResources.Translations_ExportTranslations_Error), zipFilePath);
				return false;
			}
		}

		public static void CollectDefaultAssemblyResources(RuntimeResourceManager manager)
		{
			// Assemblies whose names match "MineSched" are scanned, and the manager gets factories
			// that wrap plain text, null text and dialog XML in their resource types. Dialog XML
			// is parsed once, when the resource is created.
			manager.CollectDefaultAssemblyResources(
				ClassHelper.FindAssembliesWithName(AppDomain.CurrentDomain, "MineSched"),
				text => new LabelResource { Text = text },
				nulltext => new NullTextResource { Text = nulltext },
                xml => new VistaDialogRuntimeResource { DialogXML = VistaDialog.ParseXML(xml)});
		}
		public static void CollectDefaultDratatoResources(RuntimeResourceManager manager, string translationMasterUni)
		{
			// Each entry taken from the translation master is wrapped as a
			// MineSchedMessageResource.
			manager.CollectDefaultDratatoResources(
				translationMasterUni,
				text => new MineSchedMessageResource { Text = text }
				);
		}

		public static void GetActiveObjectInfo(ToolTipControllerGetActiveObjectInfoEventArgs e, RuntimeResourceManager manager)
		{
			var gridControl = e.SelectedControl as GridControl;
			if (gridControl != null)
			{
				// Clearing Info first means a grid hover that is not over a column with a supertip
				// shows no tooltip. Non-grid controls are left untouched.
				e.Info = null;
				var gridView = gridControl.GetViewAt(e.ControlMousePosition) as GridView;
				if (gridView != null)
				{
					GridHitInfo hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
					// Only column header hits get a tooltip; cells, rows and empty areas leave
					// Info null.
					if (hitInfo.HitTest == GridHitTest.Column)
					{
						SuperToolTipResource tt = GetSuperTipResource(manager, gridControl, hitInfo.Column);
						if (tt != null)
						{
							var toolTip = SuperTipHelper.CreateSuperTip(tt.SetupArgs);
							e.Info = SuperTipHelper.CreateSuperTipInfo(toolTip, hitInfo.Column);
						}
					}
				}
			}
		}

		private static SuperToolTipResource GetSuperTipResource(RuntimeResourceManager manager, GridControl g, GridColumn column)
		{
			Control cc = g;
			SuperToolTipResource tt = null;

			// Walks from the grid up through its parents, stopping at the first level that yields
			// a supertip or when the chain runs out.
			while (cc != null && tt == null)
			{
				var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

				var component = RuntimeResourceComponent.FindCustomisationComponent(cc);
				// At each level the key is the customisation component's parent control name, or
				// else the control's full type name. A component's manager replaces the current
				// one for this level and every level above it.
				string componentControlName = component != null ? component.ParentControlName : cc.GetType().FullName;
				manager = component != null ? component.ResourceManager : manager;

				// The key is the grid name plus the column name, e.g. grid "gridMain" with column
				// "colTonnes" gives "gridMain.colTonnes", looked up as "supertip" for the current
				// UI culture. A resource of another type casts to null and the walk continues.
				tt = manager.GetResource(componentControlName, String.Format("{0}.{1}",g.Name, column.Name), "supertip", culture) as SuperToolTipResource;

				cc = cc.Parent;
			}
			return tt;
		}

		/// <summary>
		/// Adapts a string to SharpZipLib's IStaticDataSource so zip entries can be added from
		/// memory.
		/// </summary>
		class StringSource : IStaticDataSource
		{
			private readonly string value;

			public StringSource(string str)
			{
				value = str;
			}
			#region Implementation of IDataSource

			Stream IStaticDataSource.GetSource()
			{
				// A fresh stream is built on each call, so the entry's content can be read more
				// than once.
				return new MemoryStream(Encoding.UTF8.GetBytes(value));
			}

			#endregion
		}
        
        #region Outlook email handling

        /// <summary>
        /// This function uses the Microsoft Outlook .NET interop
        /// to create an email with the given file attached
        /// and display it to the user.
        /// </summary>
        private static void SendEmail(string attachedFilename)
        {
            Application myOutlookApp = new ApplicationClass();

            NameSpace nameSpace = myOutlookApp.GetNamespace("mapi");
            // The two true arguments ask the mail client to show its logon dialog and open a new
            // session.
            nameSpace.Logon(Type.Missing, Type.Missing, true, true);

            //Create an email
            MailItem oNewMail =
                (MailItem) myOutlookApp.CreateItem(OlItemType.olMailItem);
            // Subject and body are fixed literals and do not pass through Localizer.
            oNewMail.Subject = "Language translations";
            oNewMail.Body = "Attached are the language translations";
            oNewMail.Attachments.Add(
                attachedFilename,
                OlAttachmentType.olByValue,
                1, attachedFilename);

            //Display the email
            oNewMail.Display(false);

            // Display(false) returns without waiting, so logoff runs while the message may still
            // be open to the user.
            nameSpace.Logoff();

            //Tidy up
            oNewMail = null;
            nameSpace = null;
            myOutlookApp = null;
        }
        #endregion
    
		}
}
