/*
 * Keeps a sequence of polygon or object numbers as editable text, separated by ';'.
 * RebuildSequence fills the text from the current schedule's sequenced objects. Edits to the text
 * raise PolygonRangeChanged unless RaisePolygonRangeChangedEvents is false, so a caller can
 * refresh the text without hearing its own change back. On validation the text is normalised by
 * FormatRangeText. The box is read-only while the canvas is missing or its current tool is a
 * PolygonSequenceTool.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;
using MineSched.UI.Development;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule.Tools;
using MineSched.Util.Localization;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace MineSched.UI.SetupSchedule.Detail
{
	public class PolygonRangePanel : DevelopmentPanel
	{
		private EventHandler m_eventPolygonRangeChanged;

		private IContainer components;

		private TextEdit textEditPolygonRange;

		private LabelControl labelControlSequence;

		private TableLayoutPanel tableLayoutPanel1;

		public event EventHandler PolygonRangeChanged
		{
			add
			{
				EventHandler eventHandler = this.m_eventPolygonRangeChanged;
				
				EventHandler previousHandler;
				// Lock-free subscribe: if another thread swapped the delegate between the read and
				// the CompareExchange, the returned value differs from previousHandler and the
				// combine is retried on the newer list.
				do
				{
					previousHandler = eventHandler;
					EventHandler newHandler = (EventHandler)Delegate.Combine(previousHandler, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.m_eventPolygonRangeChanged, newHandler, previousHandler);
				}
				while (eventHandler != previousHandler);
			}
			remove
			{
				EventHandler eventHandler = this.m_eventPolygonRangeChanged;
				
				EventHandler previousHandler;
				do
				{
					previousHandler = eventHandler;
					EventHandler newHandler = (EventHandler)Delegate.Remove(previousHandler, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.m_eventPolygonRangeChanged, newHandler, previousHandler);
				}
				while (eventHandler != previousHandler);
			}
		}

		public string PolygonRange
		{
			get
			{
				return this.textEditPolygonRange.Text;
			}
			set
			{
				// Null becomes an empty string and surrounding whitespace is dropped, but the
				// getter returns the control's Text as it is.
				this.textEditPolygonRange.EditValue = ((value != null) ? value : string.Empty).Trim();
			}
		}

		/// <summary>
		/// Starts true in the constructor. OnPolygonRangeChanged checks it, so callers set it false
		/// around programmatic updates to keep the change from being reported.
		/// </summary>
		public bool RaisePolygonRangeChangedEvents
		{
			get;
			set;
		}

		public PolygonRangePanel()
		{
			this.InitializeComponent();
			this.RaisePolygonRangeChangedEvents = true;
		}

		public void RebuildSequence()
		{
			// Without a connected scenario there is no schedule to read, so the text is left
			// unchanged.
			if (base.CurrentScenario != null)
			{
				this.PolygonRange = this.GetSequenceRange();
			}
		}

		protected override void OnConnectScenario()
		{
			this.RebuildSequence();
			// An empty list, or a first entry that is not a SequencedSolid, gives the polygon
			// caption; only the first entry is checked.
			if (base.CurrentSchedule.SequencedObjects.Count > 0 && base.CurrentSchedule.SequencedObjects[0] is SequencedSolid)
			{
				this.labelControlSequence.Text = Localizer.Format(() => Resources.PolygonRangePanel_Caption_Object, new object[0]);
			}
			else
			{
				this.labelControlSequence.Text = Localizer.Format(() => Resources.PolygonRangePanel_Caption_Polygon, new object[0]);
			}
			// The caption is set in code at connect time, so interactive translation of this label
			// is turned off.
			base.runTimeCustomisationComponent1.DisableRuntimeTranslation(this.labelControlSequence, "This label has different text depending on what is being sequenced and can't be interactively translated.\r\n\r\nPlease search the translation editor for:\r\n\r\nPolygonRangePanel_Caption_Object\r\nPolygonRangePanel_Caption_Polygon");
		}

		protected override void OnConnectCanvas()
		{
			base.Canvas.CurrentToolChanged += new EventHandler(this.Canvas_CurrentToolChanged);
		}

		protected override void OnDisconnectCanvas()
		{
			base.Canvas.CurrentToolChanged -= new EventHandler(this.Canvas_CurrentToolChanged);
		}

		private string GetSequenceRange()
		{
			IList<SequencedObject> sequenced = GraphicalSequencingHelper.GetSequenced(base.CurrentSchedule.SequencedObjects, true);
			// Objects with string numbers 4, 7 and 2 in the order GetSequenced returns give
			// "4;7;2".
			return string.Join(";", sequenced.Select((SequencedObject p) => p.StringNumber.ToString()).ToArray<string>());
		}

		private void OnPolygonRangeChanged()
		{
			if (this.RaisePolygonRangeChangedEvents && this.m_eventPolygonRangeChanged != null)
			{
				this.m_eventPolygonRangeChanged(this, EventArgs.Empty);
			}
		}

		private void Canvas_CurrentToolChanged(object sender, EventArgs e)
		{
			// While sequencing is done with the graphical tool, the text cannot be typed into.
			this.textEditPolygonRange.Properties.ReadOnly = (base.Canvas == null || base.Canvas.CurrentTool is PolygonSequenceTool);
		}

		private void TextEditPolygonRange_EditValueChanged(object sender, EventArgs e)
		{
			this.OnPolygonRangeChanged();
		}

		private void textEditPolygonRange_Validating(object sender, CancelEventArgs e)
		{
			this.FormatRangeText();
		}

		/// <summary>
		/// Removes spaces and duplicate semi-colons
		/// </summary>
		private void FormatRangeText()
		{
			string text = this.textEditPolygonRange.Text.Trim();
			char[] stripped_chars = new char[]
			{
				' ', 
				'\t'
			};
			char[] single_chars = new char[]
			{
				';', 
				','
			};
			// The control is rewritten only when the trimmed text has a space, tab, ';' or ','.
			// Example: " 3, 4;;5 " trims to "3, 4;;5", loses the space to give "3,4;;5", then ";;"
			// collapses, leaving "3,4;5".
			if (text.ToCharArray().Any((char c) => stripped_chars.Contains(c) || single_chars.Contains(c)))
			{
				text = new string((from c in text.ToCharArray()
				where !stripped_chars.Contains(c)
				select c).ToArray<char>());
				int i = 0;
				while (i < single_chars.Length)
				{
					char separator = single_chars[i];
					string doubledSeparator = new string(separator, 2);
					// One Replace pass on ";;;" leaves ";;", so the loop repeats until no doubled
					// separator remains. A mixed pair such as ";," is kept.
					while (text.Contains(doubledSeparator))
					{
						text = text.Replace(doubledSeparator, new string(separator, 1));
					}
					i++;
				}
				this.textEditPolygonRange.Text = text;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The RegEx mask lets only digits, whitespace, ';' and ',' be typed into the range box.
		/// </summary>
		private void InitializeComponent()
		{
			this.textEditPolygonRange = new TextEdit();
			this.labelControlSequence = new LabelControl();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			((ISupportInitialize)this.runTimeCustomisationComponent1).BeginInit();
			((ISupportInitialize)this.textEditPolygonRange.Properties).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			base.SuspendLayout();
			this.textEditPolygonRange.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textEditPolygonRange.Location = new System.Drawing.Point(99, 2);
			this.textEditPolygonRange.Margin = new Padding(2);
			this.textEditPolygonRange.Name = "textEditPolygonRange";
			this.textEditPolygonRange.Properties.Mask.EditMask = "(\\d|\\s|[;,])*";
			this.textEditPolygonRange.Properties.Mask.MaskType = MaskType.RegEx;
			this.textEditPolygonRange.Properties.ValidateOnEnterKey = true;
			this.textEditPolygonRange.Size = new System.Drawing.Size(546, 20);
			this.textEditPolygonRange.TabIndex = 1;
			this.textEditPolygonRange.EditValueChanged += new EventHandler(this.TextEditPolygonRange_EditValueChanged);
			this.textEditPolygonRange.Validating += new CancelEventHandler(this.textEditPolygonRange_Validating);
			this.labelControlSequence.Location = new System.Drawing.Point(3, 3);
			this.labelControlSequence.Name = "labelControlSequence";
			this.labelControlSequence.Padding = new Padding(2);
			this.labelControlSequence.Size = new System.Drawing.Size(91, 17);
			this.labelControlSequence.TabIndex = 0;
			this.labelControlSequence.Text = "Polygon sequence";
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.Controls.Add(this.textEditPolygonRange, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControlSequence, 0, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(647, 24);
			this.tableLayoutPanel1.TabIndex = 5;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.tableLayoutPanel1);
			base.Name = "PolygonRangePanel";
			base.Size = new System.Drawing.Size(647, 24);
			((ISupportInitialize)this.runTimeCustomisationComponent1).EndInit();
			((ISupportInitialize)this.textEditPolygonRange.Properties).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
