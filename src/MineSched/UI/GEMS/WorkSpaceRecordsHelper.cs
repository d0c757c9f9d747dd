using System.Windows.Forms;
using MineSched.Util.Shared.Geometry;

namespace MineSched.UI.GEMS
{
	/// <summary>
	///   Contains helper methods for reading GEMS workspace records.
	/// </summary>
	public static class WorkSpaceRecordsHelper
	{
		public static readonly char[] WorkspaceRecordDelimeter = new char[]{';', ','};

		/// <summary>
		///   Opens the workspace records.
		/// </summary>
		/// <returns>The keys of the selected header table rows, or null if the user canceled.</returns>
		public static int[] OpenWorkspaceRecordsWithSelectedRows(GemsGeometrySource gemsGeometrySource, string objectId, bool multiSelect)
		{
			var headerTable = gemsGeometrySource.GetHeaderTable();
			var recordBrowser = new WorkspaceRecordBrowser(headerTable, multiSelect, gemsGeometrySource.WorkspaceType);
			if (!string.IsNullOrEmpty(objectId))
			{
				// Saved keys may be separated by ';' or ','; for example "3;7,12" gives keys 3, 7
				// and 12.
				string[] idSplit = objectId.Split(WorkspaceRecordDelimeter);
				int[] intKeys = new int[idSplit.Length];
				for (int i = 0; i < idSplit.Length; i++)
				{
					// A part that does not parse stays 0 in the array, so "3;x" passes keys 3 and
					// 0 to the record browser.
					if (int.TryParse(idSplit[i], out var intKey))
					{
						intKeys[i] = intKey;
					}
				}

				recordBrowser.SetSelectedRows(intKeys);
			}

			recordBrowser.Text = string.Format("{0} - {1}", recordBrowser.Text, gemsGeometrySource.Workspace);

			return recordBrowser.ShowDialog() == DialogResult.OK ? recordBrowser.SelectedHeaderTablePkeys : null;
		}
	}
}
