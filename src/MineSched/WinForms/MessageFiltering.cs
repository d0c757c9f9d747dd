/*
 * Collects any number of message filters behind one composite filter that is registered with the
 * application's message loop. Each message goes to the filters in the order they were added, and
 * the first one that returns true stops the rest. A delegate adapter lets a plain callback act as
 * a filter. The enums hold window-message and virtual-key codes for such filters to compare
 * against.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MineSched.Util.Localization;

namespace MineSched.WinForms
{
	public static class MessageFiltering
	{
		public delegate bool MessageFilterDelegate(ref Message msg);

		/// <summary>
		/// Each call adds the composite to the application's filter chain again;
		/// AddEarlyMessageFilter calls this only while no composite exists yet.
		/// </summary>
		public static void RegisterEarlyMessageFilter()
		{
			if (multipleFilter == null)
				multipleFilter = new MultipleMessageFilter();
			Application.AddMessageFilter(multipleFilter);
		}

		public static void AddEarlyMessageFilter(IMessageFilter filter)
		{
			if (multipleFilter == null)
				RegisterEarlyMessageFilter();
			multipleFilter.Add(filter);
		}

		/// <summary>
		/// Does nothing before any filter has been added, and it leaves the composite itself
		/// registered.
		/// </summary>
		public static void RemoveEarlyMessageFilter(IMessageFilter filter)
		{
			if (multipleFilter != null)
				multipleFilter.Remove(filter);
		}

		/// <summary>
		/// The callback gets the message by reference, so changes it makes are seen by the filters
		/// after it.
		/// </summary>
		public static IMessageFilter CreateMessageFilter(MessageFilterDelegate callback)
		{
			return new DelegateMessageFilter(callback);
		}

		private class DelegateMessageFilter : IMessageFilter
		{
			public DelegateMessageFilter(MessageFilterDelegate callback)
			{
				this.callback = callback;
			}

			private MessageFilterDelegate callback;

			public bool PreFilterMessage(ref Message m)
			{
				return callback(ref m);
			}
		}

		private class MultipleMessageFilter : IMessageFilter
		{
			public void Add(IMessageFilter filter)
			{
				filters.Add(filter);
			}

			public void Remove(IMessageFilter filter)
			{
				// List.Remove drops only the first occurrence, so a filter added twice stays in
				// once.
				filters.Remove(filter);
			}

			public bool PreFilterMessage(ref Message m)
			{
				// A snapshot lets a filter add or remove filters during the loop without breaking
				// the enumeration; such changes apply from the next message.
				var filterArray = filters.ToArray();
				foreach (IMessageFilter filter in filterArray)
					if (filter.PreFilterMessage(ref m))
						return true;

				return false;
			}

			private List<IMessageFilter> filters = new List<IMessageFilter>();
		}

		private static MultipleMessageFilter multipleFilter;

		[NonLocalised]
		public enum WindowsMessages
		{
			/// <summary>
			/// Codes to compare against Message.Msg.
			/// </summary>
			WM_KEYDOWN = 0x100,
			WM_KEYUP = 0x101,
			WM_SYSKEYDOWN = 0x104,
			WM_SYSKEYUP = 0x105
		}

		[NonLocalised]
		public enum VirtualKeys
		{
			/// <summary>
			/// Virtual-key codes, which key messages carry in WParam.
			/// </summary>
			VK_LBUTTON = 0x01,
			VK_RBUTTON = 0x02,
			VK_CANCEL = 0x03,
			VK_MBUTTON = 0x04,
			VK_XBUTTON1 = 0x05,
			VK_XBUTTON2 = 0x06,
			VK_BACK = 0x08,
			VK_TAB = 0x09,
			VK_RETURN = 0x0D,
			VK_SHIFT = 0x10,
			VK_CONTROL = 0x11,
			VK_MENU = 0x12,
			VK_ESCAPE = 0x1B,
			VK_SPACE = 0x20,
			VK_LEFT = 0x25,
			VK_UP = 0x26,
			VK_RIGHT = 0x27,
			VK_DOWN = 0x28,
			VK_DELETE = 0x2E,
			VK_F1 = 0x70,
			VK_F2 = 0x71,
			VK_F3 = 0x72,
			VK_F4 = 0x73,
			VK_F5 = 0x74,
			VK_F6 = 0x75,
			VK_F7 = 0x76,
			VK_F8 = 0x77,
			VK_F9 = 0x78,
			VK_F10 = 0x79,
			VK_F11 = 0x7A,
			VK_F12 = 0x7B,
			VK_F13 = 0x7C,
			VK_F14 = 0x7D,
			VK_LMENU = 0xA4,
			VK_RMENU = 0xA5,
		}
	}
}
