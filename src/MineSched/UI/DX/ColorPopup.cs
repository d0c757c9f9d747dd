/*
 * Hosts a DevExpress color-cell grid inside a bar popup container and passes the chosen color back
 * through a callback supplied by the caller. The cell colors come from a private static field of
 * ColorCellsControlViewInfo, which is overwritten by reflection. It is cleared at construction and
 * refilled from the caller's color function each time the popup opens. Picking a cell hides the
 * popup, applies the color, remembers it and paints it into a strip of the bar item's glyph;
 * clicking the bar item itself applies the last picked color again.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Reflection;

namespace MineSched.UI.DX
{
	/// <summary>
	/// Class for handling a colour pop up.
	/// </summary>
	public class ColorPopup
	{
		Color fResultColor;		
		Action<Color> _ApplyColor;
		Func<Color[]> _GetColorsFunc;
		BarItem itemFontColor;
		PopupControlContainer container;


		public ColorPopup(PopupControlContainer container, BarItem item, Action<Color> ApplyColorFunc, Func<Color[]> GetColorsFunc)
		{
			// Because the field is static, the overwrite affects every ColorCellsControl in the
			// process; here it holds 56 empty colors until the first popup opens.
			SevereDevExpressColorHack(new Color[56]);

			item.ItemClick += (item_ItemClick);
			container.Popup += (container_Popup);
			_ApplyColor = ApplyColorFunc;
			_GetColorsFunc = GetColorsFunc;

			this.container = container;
			// The bar item must be stored before CreateColorsControl runs, because that method
			// reads its Manager to set the look and feel.
			itemFontColor = item;
			fResultColor = Color.Empty;

			Control colorsControl = CreateColorsControl();
			this.container.Controls.Add(colorsControl);
			this.container.Size = CalcFormSize();
		}

		private static void SevereDevExpressColorHack(Color[] colors)
		{
			FieldInfo colorsField = typeof(ColorCellsControlViewInfo).GetField("cellColors", BindingFlags.NonPublic | BindingFlags.Static);
			// If no field of that name is found, the call does nothing and the control keeps its
			// own colors.
			if (colorsField != null)
			{
				colorsField.SetValue(null, colors);
			}
		}

		void container_Popup(object sender, EventArgs e)
		{
			SevereDevExpressColorHack(_GetColorsFunc());
		}

		void item_ItemClick(object sender, ItemClickEventArgs e)
		{
			// fResultColor is Color.Empty until a cell has been picked, so a click before that
			// passes Color.Empty.
			_ApplyColor(fResultColor);
		}

		ColorListBox CreateColorListBox()
		{
			return new ColorListBox();
		}
		
		private Control CreateColorsControl()
		{
			BaseControl standardControl = null;
			standardControl = ColorControl = new ColorCellsControl((PopupBaseForm)null);
			
			RepositoryItemColorEdit edit = new RepositoryItemColorEdit();
			edit.ShowColorDialog = false;

			(standardControl as ColorCellsControl).Properties = edit;
			(standardControl as ColorCellsControl).EnterColor += (OnEnterColor);

			standardControl.Size = ColorCellsControlViewInfo.BestSize;
			standardControl.Dock = DockStyle.Fill;
			standardControl.BorderStyle = BorderStyles.NoBorder;

			standardControl.LookAndFeel.ParentLookAndFeel = itemFontColor.Manager.GetController().LookAndFeel;

			return (standardControl);
		}

		void OnEnterColor(object sender, EnterColorEventArgs e)
		{
			fResultColor = e.Color;
			OnEnterColor(e.Color);
		}

		private void OnEnterColor(Color clr)
		{
			container.HidePopup();
			_ApplyColor(clr);

			int imageIndex = itemFontColor.ImageIndex;
			Bitmap source = (Bitmap)itemFontColor.Glyph;
			System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(source);
			// A 16-by-4 band from y 12 to y 16 of the glyph is filled with the color; the bitmap
			// is drawn on in place and then assigned back so the item shows the change.
			Rectangle rectangle = new Rectangle(0, 12, 16, 4);
			graphics.FillRectangle(new SolidBrush(clr), rectangle);
			graphics.Dispose();
			itemFontColor.Glyph = source;
		}
		
		private ColorCellsControl CellsControl { get { return ColorControl; } }
		
		private string CustomColorsName { get { return "CustomColors"; } }
		
		public Color ResultColor { get { return fResultColor; } }

		public Size CalcFormSize()
		{
			return ColorCellsControlViewInfo.BestSize;
		}
		
		public ColorCellsControl ColorControl;
	}
}
