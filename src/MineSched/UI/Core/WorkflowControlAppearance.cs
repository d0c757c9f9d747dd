namespace MineSched.UI.Core
{
	using System;
	using System.Drawing;

	public class WorkflowControlAppearance : ICloneable
	{
		#region Theme appearances

		/// <summary>
		/// Shared theme instance; clone it before changing any colour, or every user of the theme
		/// sees the change.
		/// </summary>
		public static readonly WorkflowControlAppearance Foggy = new WorkflowControlAppearance
			{
				HoveredItemBackgroundColor = Color.WhiteSmoke,
				SelectedTabSideHighlightColor = Color.White,
				SelectedTabBackgroundColor = Color.FromArgb(230, 230, 235),
				SelectedItemBackground = Color.FromArgb(253, 253, 255),
				SelectedSubgroupHighlightColor = Color.White,
				AdjoiningControlColor = Color.FromArgb(229, 230, 236),
				BackgroundColor = Color.FromArgb(229, 230, 236),
				TabBackgroundColor = Color.Silver,
				SelectedTabBackgroundTintColor = Color.LightSteelBlue,
				CaptionColor = Color.Black
			};

		/// <summary>
		/// Shared theme instance, like Foggy; its hovered, selected-item and selected-tab highlight
		/// colours are all the same orange.
		/// </summary>
		public static readonly WorkflowControlAppearance Office2007Blue = new WorkflowControlAppearance
			{
				HoveredItemBackgroundColor = Color.FromArgb(255, 188, 102),
				SelectedTabSideHighlightColor = Color.FromArgb(255, 188, 102),
				SelectedTabBackgroundColor = Color.FromArgb(247, 251, 255),
				SelectedItemBackground = Color.FromArgb(255, 188, 102),
				SelectedSubgroupHighlightColor = Color.FromArgb(130, 188, 220),

				AdjoiningControlColor = Color.FromArgb(227, 239, 255),
				BackgroundColor = Color.FromArgb(191, 219, 255),
				TabBackgroundColor = Color.FromArgb(227, 239, 255),
				SelectedTabBackgroundTintColor = Color.White,
				CaptionColor = Color.Black
			};
		#endregion

		/// <summary>
		/// Gets or sets adjoining panel's color
		/// </summary>
		public Color AdjoiningControlColor { get; set; }

		/// <summary>
		/// Gets or sets background color.
		/// </summary>
		public Color BackgroundColor { get; set; }

		/// <summary>
		/// Gets or sets captions color.
		/// </summary>
		public Color CaptionColor { get; set; }

		/// <summary>
		/// Gets or sets background color of the tab that contains cursor
		/// </summary>
		public Color HoveredItemBackgroundColor { get; set; }

		/// <summary>
		/// Gets or sets background color of the selected item.
		/// </summary>
		public Color SelectedItemBackground { get; set; }

		/// <summary>
		/// Gets or sets background color of the selected tab.
		/// </summary>
		public Color SelectedTabBackgroundColor { get; set; }

		/// <summary>
		/// Gets or sets the color of the selected tab background tint.
		/// </summary>
		public Color SelectedTabBackgroundTintColor { get; set; }

		/// <summary>
		/// Gets or sets the color of the selected tab bottom side highlight.
		/// </summary>
		public Color SelectedTabSideHighlightColor { get; set; }

		/// <summary>
		/// Gets or sets the color of the selected subgroup's side highlight.
		/// </summary>
		public Color SelectedSubgroupHighlightColor { get; set; }

		/// <summary>
		/// Gets or sets tab's background color
		/// </summary>
		public Color TabBackgroundColor { get; set; }

		#region Implementation of ICloneable

		/// <summary>
		/// A shallow copy is enough because every field is a Color value type, so the copy shares
		/// no mutable state with the source.
		/// </summary>
		public WorkflowControlAppearance Clone()
		{
			return (WorkflowControlAppearance)MemberwiseClone();
		}

		/// <summary>
		/// The explicit interface version hands back the typed clone so both entry points give the
		/// same result.
		/// </summary>
		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion
	}
}
