/*
 * Wraps a memo editor in a fixed-width font so a dialog's XML definition can be read, replaced or
 * locked through properties, and raises DialogXMLChanged when the editor's value changes. A
 * context menu offers three entries, each of which replaces the selected text with
 * LanguageTools.Translate output for one language.
 */
#region Using directives

using MineSched.UI.DX;
using MineSched.Util;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace MineSched.UI.RunTimeCustomisation
{
	/// <summary>
	/// A simple user control for editing the XML definition of a dialog.
	/// </summary>

	public class DialogEditor : UserControl
	{
		public DialogEditor()
		{
			// This call is required by the designer.
			InitializeComponent();
		}


		/// <summary>
		/// Raised with empty arguments from the editor's change handler, which is set to buffered
		/// firing.
		/// </summary>
		public event EventHandler DialogXMLChanged;

		public string DialogXML
		{
			get
			{
				return memoEdit1.Text;
			}
			set
			{
				memoEdit1.Text = value;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return memoEdit1.Properties.ReadOnly;
			}
			set
			{
				memoEdit1.Properties.ReadOnly = value;
			}
		}

		// Somebody changes the text.
		private void memoEdit1_EditValueChanged( object sender, EventArgs e )
		{
			// The null check skips raising the event when nothing has subscribed.
			if( DialogXMLChanged != null )
				DialogXMLChanged( this, EventArgs.Empty );
		}

		private void translateToChineseToolStripMenuItem_Click( object sender, EventArgs e )
		{
			// An empty selection is skipped, so nothing is sent for translation.
			if( memoEdit1.SelectedText != string.Empty )
			{
				memoEdit1.SelectedText = LanguageTools.Translate( memoEdit1.SelectedText, LanguageTools.Chinese );
			}
		}

		private void translateToEnglishToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if( memoEdit1.SelectedText != string.Empty )
			{
				memoEdit1.SelectedText = LanguageTools.Translate( memoEdit1.SelectedText, LanguageTools.English );
			}
		}

		private void translateToRussianToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if( memoEdit1.SelectedText != string.Empty )
			{
				memoEdit1.SelectedText = LanguageTools.Translate( memoEdit1.SelectedText, LanguageTools.Russian );
			}
		}

		#region Component Designer generated code

		private IContainer components;
		private DevExpress.XtraEditors.MemoEdit memoEdit1;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem translateToChineseToolStripMenuItem;
		private ToolStripMenuItem translateToEnglishToolStripMenuItem;
		private ToolStripMenuItem translateToRussianToolStripMenuItem;

		/// <summary>
		/// The designer container owns the context menu, so disposing it also releases the menu.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creation steps sit between BeginInit/EndInit and SuspendLayout/ResumeLayout, so settings
		/// and layout are applied together at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager( typeof( DialogEditor ) );
			this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
			this.contextMenuStrip1 = new ContextMenuStrip( this.components );
			this.translateToChineseToolStripMenuItem = new ToolStripMenuItem();
			this.translateToEnglishToolStripMenuItem = new ToolStripMenuItem();
			this.translateToRussianToolStripMenuItem = new ToolStripMenuItem();
			( (ISupportInitialize)( this.memoEdit1.Properties ) ).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// memoEdit1
			// 
			resources.ApplyResources( this.memoEdit1, "memoEdit1" );
			this.memoEdit1.Name = "memoEdit1";
			this.memoEdit1.Properties.Appearance.Font = new Font( "Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.memoEdit1.Properties.Appearance.Options.UseFont = true;
			this.memoEdit1.Properties.ContextMenuStrip = this.contextMenuStrip1;
			this.memoEdit1.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.memoEdit1.EditValueChanged += new EventHandler( this.memoEdit1_EditValueChanged );
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange( new ToolStripItem[] {
				this.translateToChineseToolStripMenuItem,
				this.translateToEnglishToolStripMenuItem,
				this.translateToRussianToolStripMenuItem} );
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources( this.contextMenuStrip1, "contextMenuStrip1" );
			// 
			// translateToChineseToolStripMenuItem
			// 
			this.translateToChineseToolStripMenuItem.Name = "translateToChineseToolStripMenuItem";
			resources.ApplyResources( this.translateToChineseToolStripMenuItem, "translateToChineseToolStripMenuItem" );
			this.translateToChineseToolStripMenuItem.Click += new EventHandler( this.translateToChineseToolStripMenuItem_Click );
			// 
			// translateToEnglishToolStripMenuItem
			// 
			this.translateToEnglishToolStripMenuItem.Name = "translateToEnglishToolStripMenuItem";
			resources.ApplyResources( this.translateToEnglishToolStripMenuItem, "translateToEnglishToolStripMenuItem" );
			this.translateToEnglishToolStripMenuItem.Click += new EventHandler( this.translateToEnglishToolStripMenuItem_Click );
			// 
			// translateToRussianToolStripMenuItem
			// 
			this.translateToRussianToolStripMenuItem.Name = "translateToRussianToolStripMenuItem";
			resources.ApplyResources( this.translateToRussianToolStripMenuItem, "translateToRussianToolStripMenuItem" );
			this.translateToRussianToolStripMenuItem.Click += new EventHandler( this.translateToRussianToolStripMenuItem_Click );
			// 
			// DialogEditor
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.memoEdit1 );
			this.Name = "DialogEditor";
			( (ISupportInitialize)( this.memoEdit1.Properties ) ).EndInit();
			this.contextMenuStrip1.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		#endregion
	}
}
