/*
 * Row type for the geometry editor, copying a location definition's name, image and upper and
 * lower DTM filenames into settable properties while keeping the source definition in
 * WrapperLocation.
 */
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using MineSched.Logic;
using MineSched.Model;
using MineSched.Util;
using MineSched.UI.DX;
using MineSched.WinForms;
using MineSched.UI.Core.Properties;
using DevExpress.XtraEditors;

// Common infollowing class to add, upper dtm and lower dtm 

namespace MineSched.UI.Production.Results.Detail
{
	public class LocationGeometryItem
	{
		/// <summary>
		/// Values are copied once here, so setting these properties later leaves l unchanged, and a
		/// null l throws NullReferenceException.
		/// </summary>
		public LocationGeometryItem(LocationDefinition l)
		{
			WrapperLocation = l;			
			Name = l.Name;
			Image = l.Image;
            UpperDTM = l.UpperDTMFilename;
            LowerDTM = l.LowerDTMFilename;			
		}

		public LocationDefinition WrapperLocation { get; set; }
		public string Name { get; set; }
		public Image Image { get; set; }
        public string UpperDTM { get; set; }
        public string LowerDTM { get; set; }
	}
}
