#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;

using MineSched.Exceptions;
using MineSched.Logic;
using MineSched.Logic.Scheduling;
using MineSched.UI.Core;
using MineSched.UI.Properties;
using MineSched.UI.Visualisation;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Validation;
using MineSched.Graphics;
using MineSched.Graphics3D;
using MineSched.Maths;
using MineSched.WinForms;

#endregion // Using Directives

namespace MineSched.UI.Development {
	public class EntityPicker : IDisposable {
		#region Properties

		public DevelopmentCanvas Canvas { get; private set; }

		/// <summary>
		/// State flag which is 'true' while the picker is waiting for the user 
		/// to select an option from the popup menu or to cancel the operation. 
		/// Waiting is initiated by StartPicking and ended by pressing of the ESC
		/// key or by selecting an option from the menu.
		/// </summary>
		public bool IsPicking { get; private set; }

		public IGraphicsEntity FocusedEntity { get; private set; }

		#endregion // Properties

		#region Types

		/// <summary>
		/// Modes of the picker. Determines if the user will get the ordinary 
		/// context picker for what he points at, or will be presented with 
		/// a choice dialog when there are several entities under the mouse cursor.
		/// </summary>
		[NonLocalised]
		public enum PickMode {
			/// <summary>
			/// Only the entity closest to the user is returned if there are 
			/// several entities under the cursor.
			/// </summary>
			Closest,
			/// <summary>
			/// If several items are under the cursor, the user is presented 
			/// with a context list of applicable items so that she can choose 
			/// one of the items, or can abort the operation.
			/// </summary>
			Interactive,
		}

		#endregion // Types

		#region Fields

		#region UI

		DevExpress.XtraBars.PopupMenu popupMenuSelectionChooser;

		private DevExpress.XtraBars.BarManager barManager;

		private Font defaultItemFont;

		private IGraphicsEntity selectedEntity;

		private IGraphicsEntity topEntity;

		private Action<IGraphicsEntity> pickCallback;

		private Type[] typesByPriority;

		private TypePriorityComparer<IGraphicsEntity> entityTypePriorityComparer;

		private DelegateEqualityComparer<IGraphicsEntity, string> entityNameComparer;

		private EscKeyHandler escHandler = new EscKeyHandler();

		private ImageList images;

		private object originalManagerImages;

		private bool escapeHit;

		#endregion // UI

		#endregion // Fields

		#region Constructors

		public EntityPicker(DevelopmentCanvas canvas, BarManager barManager) {
			this.Canvas = canvas;
			this.barManager = barManager;
			// A bold copy of the bar item font marks the top entity. Dispose releases it.
			defaultItemFont = new Font(this.barManager.Controller.AppearancesBar.ItemsFont, FontStyle.Bold);
			originalManagerImages = this.barManager.Images;

			typesByPriority = new[] { typeof(LocationDefinition), typeof(Heading) };
			// Priority is taken from the entity's Data type. A null entity or null Data gives a
			// null type.
			entityTypePriorityComparer = new TypePriorityComparer<IGraphicsEntity>(typesByPriority, e => e == null || e.Data == null ? null : e.Data.GetType());
			// Named data compares by its Name. Any other entity compares by its own type name.
			entityNameComparer = new DelegateEqualityComparer<IGraphicsEntity, string>(
				e => e.Data is INamedObject ? (e.Data as INamedObject).Name : e.GetType().Name,
				new NaturalComparer());

			images = new ImageList() { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
			images.Images.Add("heading", Resources._44names16);
			popupMenuSelectionChooser = new DevExpress.XtraBars.PopupMenu(this.barManager);
		}

		#endregion // Constructors

		#region Events

		/// <summary>
		/// Raised while the popup menu is active when the current option changes.
		/// Lets the owner update the 3D view, e.g. by highlighting entities 
		/// associated with the current option. 
		/// The event is not raised when 'IsPicking' is 'false'.
		/// </summary>
		public event EventHandler FocusedEntityChanged;

		/// <summary>
		/// Raised when the candidate items under the mouse have been collected,
		/// before one is picked or the popup menu is shown.
		/// </summary>
		public event EventHandler<PopulatingNamedListArgs<IGraphicsEntity>> PopulatingMenuItems;

		#endregion // Events

		#region Methods

		public bool StartPicking(Point mousePos, Action<IGraphicsEntity> callback, PickMode mode = PickMode.Interactive) {
			// A pick still in progress is finished with null, so the earlier caller gets an answer
			// before its callback is replaced.
			if (IsPicking) {
				OnPickEntity(null);
				DisconnectPopupMenu();
			}

			bool canPick = Canvas != null;
			if (canPick) {
				List<IGraphicsEntity> items = new List<IGraphicsEntity>();
				IsPicking = true;
				pickCallback = callback;

				topEntity = Canvas.View.GetEntityUnderMouse(mousePos);

				switch (mode) {
					case PickMode.Interactive:
						// Candidates with equal names are merged, keeping the first one found.
						items.AddRange(Canvas.View.GetEntitiesUnderMouseFast(mousePos, 8).Distinct(entityNameComparer));
						break;
					default:
						items.Add(topEntity);
						break;
				}



				var args = OnPopulatingMenuItems(items);
				items = args.AllItems;
				if (!args.Cancel) {
					if (items.Count == 0) {
						OnPickEntity(null);
					} else if (items.Count == 1) {
						// A single candidate is picked without a menu. If it is disabled, the pick
						// yields null.
						OnPickEntity(args.IsEnabled(items[0]) ? items[0] : null);
					} else {
						selectedEntity = null;
						FocusedEntity = null;
						// If the top entity is missing, was removed by a PopulatingMenuItems
						// handler, or is disabled, the first enabled item becomes the top one. If
						// none is enabled, the old top entity is kept.
						if (topEntity == null || !args.ContainsItem(topEntity) || !args.IsEnabled(topEntity)) {
							IGraphicsEntity firstEnabled = items.FirstOrDefault(args.IsEnabled);
							topEntity = firstEnabled ?? topEntity;
						}
						InitPopupMenu(args);
						popupMenuSelectionChooser.ShowPopup(Canvas.PointToScreen(mousePos));
					}
				} else {
					// A handler that cancels makes StartPicking return false, and its callback is
					// dropped without being called.
					canPick = false;
				}
			}
			if (!canPick) {
				pickCallback = null;
			}
			return canPick;
		}

		#region IDisposable implementation

		/// <summary>
		/// Canvas is set to null at the end, so a second call does nothing.
		/// </summary>
		public void Dispose() {
			if (this.Canvas != null) {
				OnPickEntity(null);
				DisconnectPopupMenu();
				if (defaultItemFont != null) {
					defaultItemFont.Dispose();
					defaultItemFont = null;
				}
				this.Canvas = null;
			}
		}

		#endregion // IDisposable implementation


		private void InitPopupMenu(PopulatingNamedListArgs<IGraphicsEntity> args) {
			// Saves the manager's image list so DisconnectPopupMenu can put it back.
			originalManagerImages = popupMenuSelectionChooser.Manager.Images;

			var items = args.AllItems;
			// Items are sorted by the priority of their Data type first, and by name where the
			// types tie.
			items.Sort((x, y) => {
				int r = entityTypePriorityComparer.Compare(x, y);
				if (r == 0) r = entityNameComparer.Compare(x, y);
				return r;
			});

			IEnumerable<LocationDefinition> locations = items.Where(e => e.Data is LocationDefinition).Select(e => e.Data as LocationDefinition);
			EnsureMenuItemImages(locations);

			popupMenuSelectionChooser.Manager.Images = images;

			popupMenuSelectionChooser.CloseUp += PopupMenuSelectionChooser_CloseUp;
			popupMenuSelectionChooser.Manager.ItemClick += Manager_ItemClick;
			popupMenuSelectionChooser.Manager.HighlightedLinkChanged += Manager_HighlightedLinkChanged;

			foreach (var e in items) {
				var isTop = args.GetItemName(e) == args.GetItemName(topEntity);

				BarButtonItem item = new BarButtonItem(barManager, args.GetItemName(e)) {
					Tag = e,
					ImageIndex = FindImageIdx(e.Data),
					Enabled = args.IsEnabled(e),
					ButtonStyle = BarButtonStyle.Check,
					Down = isTop,
				};
				popupMenuSelectionChooser.AddItem(item);
				if (isTop) {
					item.Appearance.Font = defaultItemFont;
					item.Appearance.ForeColor = Color.Blue;
				}
			}

			// CloseUp reads escapeHit to tell an Escape from a plain close of the menu.
			MessageFiltering.AddEarlyMessageFilter(escHandler);
			escHandler.EscapeKeyHit += EscHandler_EscapeKeyHit;
		}

		private void EscHandler_EscapeKeyHit(object sender, EventArgs e) {
			escapeHit = true;
		}

		private void EnsureMenuItemImages(IEnumerable<LocationDefinition> locations) {
			var scenarioDefault = Canvas.CurrentScenario.DefaultSettings.UndergroundMiningLocation;
			foreach (var l in locations) {
				// The old image is removed first so IndexOfKey finds the newly made one. The
				// scenario default or the location colour may have changed since the last pick.
				if (images.Images.ContainsKey(l.Name)) {
					images.Images.RemoveByKey(l.Name);
				}
				var image = ScenarioImageMaker.MakeMiningLocationImage(scenarioDefault, l.ImageColor, l);
				images.Images.Add(l.Name, image);
			}
		}

		private void DisconnectPopupMenu() {
			escHandler.EscapeKeyHit -= EscHandler_EscapeKeyHit;
			MessageFiltering.RemoveEarlyMessageFilter(escHandler);
			if (Canvas != null) {
				barManager.CloseMenus();
			}
			pickCallback = null;
			popupMenuSelectionChooser.CloseUp -= PopupMenuSelectionChooser_CloseUp;
			popupMenuSelectionChooser.Manager.ItemClick -= Manager_ItemClick;
			popupMenuSelectionChooser.Manager.HighlightedLinkChanged -= Manager_HighlightedLinkChanged;
			popupMenuSelectionChooser.Manager.Images = originalManagerImages;
			var oldItems = popupMenuSelectionChooser.ItemLinks.Cast<BarItemLink>().Select(l => l.Item).ToList();
			popupMenuSelectionChooser.ClearLinks();
			foreach (var oldItem in oldItems) {
				barManager.Items.Remove(oldItem);
				oldItem.Dispose();
			}
		}

		private int FindImageIdx(object entData) {
			if (entData is LocationDefinition) {
				string key = (entData as LocationDefinition).Name;
				// A location with no name gets -1, which means no image. IndexOfKey also returns
				// -1 for an unknown key.
				return String.IsNullOrEmpty(key) ? -1 : images.Images.IndexOfKey(key);
			} else if (entData is Heading) {
				return images.Images.IndexOfKey("heading");
			}
			return -1;
		}

		void PopupMenuSelectionChooser_CloseUp(object sender, System.EventArgs e) {
			// Escape cancels the pick. Any other close without a click picks the top entity, and a
			// clicked item always wins over both.
			IGraphicsEntity highlighted = escapeHit ? null : topEntity;
			escapeHit = false;
			topEntity = null;
			// The callback has to run before DisconnectPopupMenu, because that method clears
			// pickCallback.
			OnPickEntity(selectedEntity ?? highlighted);
			DisconnectPopupMenu();
		}

		private void Manager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			selectedEntity = e.Item != null ? e.Item.Tag as IGraphicsEntity : null;
		}

		private void Manager_HighlightedLinkChanged(object sender, DevExpress.XtraBars.HighlightedLinkChangedEventArgs e) {
			// When no menu link is highlighted, focus falls back to the top entity.
			FocusedEntity = e.Link != null ? e.Link.Item.Tag as IGraphicsEntity : topEntity;
			OnFocusedEntityChanged();
		}

		private void OnPickEntity(IGraphicsEntity entity) {
			// The IsPicking guard makes the callback run at most once per pick, so Dispose and a
			// restart may call this when nothing is being picked.
			if (IsPicking) {
				IsPicking = false;
				FocusedEntity = null;
				if (pickCallback != null)
					pickCallback(entity);
			}
		}

		private void OnFocusedEntityChanged() {
			if (IsPicking && FocusedEntityChanged != null) {
				FocusedEntityChanged(this, EventArgs.Empty);
			}
		}

		private PopulatingNamedListArgs<IGraphicsEntity> OnPopulatingMenuItems(IEnumerable<IGraphicsEntity> candidates) {
			// Menu text is the Name of named data. It is an empty string for null entities or
			// unnamed data.
			var args = new PopulatingNamedListArgs<IGraphicsEntity>(candidates, i => (i != null && i.Data is INamedObject) ? (i.Data as INamedObject).Name : String.Empty, false);
			if (PopulatingMenuItems != null) {
				PopulatingMenuItems(this, args);
			}
			return args;
		}
		#endregion // Methods
	}
}
