#region using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Linq;


#endregion

namespace MineSched.UI.RunTimeCustomisation
{


    /// <summary>
    /// A simple user control that displays the provided XML string 
    /// as a dialog on the user control surface
    /// </summary>

    public class DialogPreview : UserControl
	{
		public DialogPreview()
		{
			// This call is required by the designer.
			InitializeComponent();
		}
		
		public XDocument DialogXML
		{
			set
			{
			    // If loading fails, the exception is swallowed and Enabled is left as it was.
			    try
			    {
					// The first value builds the dialog and later values reload that same
					// instance. The seven placeholder strings are passed as its arguments.
					if( dialog == null )
						dialog = MineSched.UI.DX.VistaDialog.LoadFromXML( value, new string[] { "argument 1", "argument 2", "argument 3", "argument 4", "argument 5", "argument 6", "argument 7" } );
					else
						dialog.ReloadFromXML( value.Root, new string[] { "argument 1", "argument 2", "argument 3", "argument 4", "argument 5", "argument 6", "argument 7" } );


					// A top-level form cannot be added to Controls, so this must come before
					// Controls.Add.
					dialog.TopLevel = false;
					dialog.Location = new Point( 16, 16 );		// Leave room for resizing onload
					
					Controls.Add(dialog);
					
					dialog.LocationChanged += new EventHandler(Dialog_LocationChanged);
					
					dialog.Show();
					
					Enabled = true;
				}
				catch( Exception )
				{
				}
			}
		}
		
		/// <summary>
		/// Any move snaps the dialog back to the 16,16 margin.
		/// </summary>
		private void Dialog_LocationChanged(object sender, EventArgs e)
		{
			dialog.Location = new Point( 16, 16 );		// Leave room for resizing onload
		}

		private MineSched.UI.DX.VistaDialog dialog;

		#region Component Designer generated code

		private IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager( typeof( DialogPreview ) );
			this.SuspendLayout();
			// 
			// DialogPreview
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "DialogPreview";
			this.ResumeLayout( false );
		}

		#endregion
	}
}
