/*
 * Adds a design-time extender property, EnableClipboard, that gives DevExpress color editors
 * Ctrl+C and Ctrl+V handling of their color value. Each target's settings are held in the base
 * class's Store. The base calls the overridden Apply and UnApply, which resolve the target to its
 * RepositoryItemColorEdit and attach or detach one shared KeyDown handler. Copy puts the edit
 * value on the clipboard under the format name System.Drawing.Color, and paste reads it back only
 * when that format is present.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MineSched.UI.DX
{
	/// <summary>
	/// Settings held for each extended target; clipboard support is on unless it is set otherwise.
	/// </summary>
	public class ColorEditModifiers
	{
		public ColorEditModifiers() 
		{ 
			EnableClipboard = true;
		}
		public bool EnableClipboard;
	}

	[ProvideProperty("EnableClipboard", typeof(object))]
	public class ColorEditModifier : ComponentModifierBase<object, ColorEditModifiers>
	{
		private IContainer components;

		public ColorEditModifier()
		{
			InitializeComponent();
		}

		public ColorEditModifier(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		[Category("MineSched")]
		[Description("Set to true to enable copy/paste operations in the color editor.")]
		public bool GetEnableClipboard(object target) { return Store.Get(target).EnableClipboard; }

		public void SetEnableClipboard(object target, bool value) { Store.Ensure(target).EnableClipboard = value; }

		void Apply(RepositoryItemColorEdit target, ColorEditModifiers value)
		{
			if (target != null)
			{
				if (value.EnableClipboard)
				{
					target.KeyDown += target_KeyDown;
				}
			}
		}

		void UnApply(RepositoryItemColorEdit target, ColorEditModifiers value)
		{
			if (target != null)
			{
				// UnApply detaches only when the settings it is passed still have EnableClipboard
				// set, so it must get the same settings that Apply used, or the handler stays
				// attached.
				if (value.EnableClipboard)
				{
					target.KeyDown -= target_KeyDown;
				}
			}
		}

		void target_KeyDown(object sender, KeyEventArgs e)
		{
			// The handler sits on the repository item, so sender is the editor that raised the key
			// event; any sender that is not a ColorEdit is ignored.
			ColorEdit colorEdit = sender as ColorEdit;
			if (colorEdit != null)
			{
				if (e.Control && e.KeyCode == Keys.C)
				{
					Clipboard.SetData("System.Drawing.Color", colorEdit.EditValue);
				}
				else if (e.Control && e.KeyCode == Keys.V)
				{
					// Checking for the format first keeps the cast below from running on clipboard
					// data of another kind.
					if (Clipboard.GetDataObject().GetDataPresent("System.Drawing.Color"))
					{
						Color color = (Color)Clipboard.GetData("System.Drawing.Color");
						colorEdit.EditValue = color;
					}
				}
			}
		}

		private RepositoryItemColorEdit GetColorEdit(object target)
		{
			if (target is RepositoryItemColorEdit)
			{
				return (RepositoryItemColorEdit)target;
			}
			else if (target is ColorEdit)
			{
				return ((ColorEdit)target).Properties;
			}

			return null;
		}

		/// <summary>
		/// Only repository items get the property in the designer, while GetColorEdit also accepts
		/// a ColorEdit and uses its Properties.
		/// </summary>
		public override bool CanExtend(object extendee)
		{
			return extendee is RepositoryItemColorEdit;
		}

		protected override void Apply(object target, ColorEditModifiers value)
		{	
			RepositoryItemColorEdit colorEdit = GetColorEdit(target);
			if (colorEdit != null)
			{
				Apply(colorEdit, value);
			}
		}

		protected override void UnApply(object target, ColorEditModifiers value)
		{
			RepositoryItemColorEdit colorEdit = GetColorEdit(target);
			if (colorEdit != null)
			{
				UnApply(colorEdit, value);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		
	}
}
