/*
 * Gives the shared location editor panel access to its data: counts, the data source, the default
 * image colour, the selected location definitions and their binding source. It also exposes the
 * DevExpress menu items for editing colour, loading a custom image and resetting to the default
 * image, and the name text box.
 */
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using MineSched.Model;


namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	/// <summary>
	/// Provides all the interface elements necessary for the common location editor panel.
	/// </summary>
	public interface ILocationEditor
	{
        int Count { get; }
        int CustomImages { get; }
        object DataSource { get; set; }
		Color DefaultImageColour { get; }
        /// <summary>
        /// A DevExpress BarEditItem hosts an in-place editor, unlike the two button items that
        /// follow.
        /// </summary>
        BarEditItem ColourEditMenuOption { get; }
        BarButtonItem LoadCustomImageMenuOption { get; }
        BarButtonItem ResetToDefaultImageMenuOption { get; }
		DevExpress.XtraEditors.TextEdit TextEditNameControl { get; }
		BaseLocationDefinition[] SelectedObjects { get; }
		BindingSource SelectionBindingSource { get; }
	}
}
