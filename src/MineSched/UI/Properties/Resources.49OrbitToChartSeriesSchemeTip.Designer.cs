namespace MineSched.UI.Properties {
    internal partial class Resources {
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _49orbit64 {
            get {
                object obj = ResourceManager.GetObject("_49orbit64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

		/// <summary>
		///   Returns a bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap _50reverseheading16 {
			get {
				object obj = ResourceManager.GetObject("_50reverseheading16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _50reverseheading24 {
            get {
                object obj = ResourceManager.GetObject("_50reverseheading24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _50reverseheading32 {
            get {
                object obj = ResourceManager.GetObject("_50reverseheading32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _50reverseheading48 {
            get {
                object obj = ResourceManager.GetObject("_50reverseheading48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _50reverseheading64 {
            get {
                object obj = ResourceManager.GetObject("_50reverseheading64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _51connectheadings16 {
            get {
                object obj = ResourceManager.GetObject("_51connectheadings16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _51connectheadings24 {
            get {
                object obj = ResourceManager.GetObject("_51connectheadings24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _51connectheadings32 {
            get {
                object obj = ResourceManager.GetObject("_51connectheadings32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _51connectheadings48 {
            get {
                object obj = ResourceManager.GetObject("_51connectheadings48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _51connectheadings64 {
            get {
                object obj = ResourceManager.GetObject("_51connectheadings64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _52addparameters16 {
            get {
                object obj = ResourceManager.GetObject("_52addparameters16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _52addparameters24 {
            get {
                object obj = ResourceManager.GetObject("_52addparameters24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _52addparameters32 {
            get {
                object obj = ResourceManager.GetObject("_52addparameters32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _52addparameters48 {
            get {
                object obj = ResourceManager.GetObject("_52addparameters48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _52addparameters64 {
            get {
                object obj = ResourceManager.GetObject("_52addparameters64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _53addsequence16 {
            get {
                object obj = ResourceManager.GetObject("_53addsequence16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _53addsequence24 {
            get {
                object obj = ResourceManager.GetObject("_53addsequence24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _53addsequence32 {
            get {
                object obj = ResourceManager.GetObject("_53addsequence32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _53addsequence48 {
            get {
                object obj = ResourceManager.GetObject("_53addsequence48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _53addsequence64 {
            get {
                object obj = ResourceManager.GetObject("_53addsequence64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _54left16 {
            get {
                object obj = ResourceManager.GetObject("_54left16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _55right16 {
            get {
                object obj = ResourceManager.GetObject("_55right16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _56Pause16 {
            get {
                object obj = ResourceManager.GetObject("_56Pause16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _56Pause24 {
            get {
                object obj = ResourceManager.GetObject("_56Pause24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _56Pause32 {
            get {
                object obj = ResourceManager.GetObject("_56Pause32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _56Pause48 {
            get {
                object obj = ResourceManager.GetObject("_56Pause48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _56Pause64 {
            get {
                object obj = ResourceManager.GetObject("_56Pause64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _57_task_locations16 {
            get {
                object obj = ResourceManager.GetObject("_57-task_locations16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _57_task_locations24 {
            get {
                object obj = ResourceManager.GetObject("_57-task_locations24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _57_task_locations32 {
            get {
                object obj = ResourceManager.GetObject("_57-task_locations32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _57_task_locations48 {
            get {
                object obj = ResourceManager.GetObject("_57-task_locations48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _57_task_locations64 {
            get {
                object obj = ResourceManager.GetObject("_57-task_locations64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _57_task_mixed_locations16 {
            get {
                object obj = ResourceManager.GetObject("_57-task_mixed_locations16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _57_task_mixed_locations24 {
            get {
                object obj = ResourceManager.GetObject("_57-task_mixed_locations24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _57_task_mixed_locations32 {
            get {
                object obj = ResourceManager.GetObject("_57-task_mixed_locations32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _57_task_mixed_locations48 {
            get {
                object obj = ResourceManager.GetObject("_57-task_mixed_locations48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _57_task_mixed_locations64 {
            get {
                object obj = ResourceManager.GetObject("_57-task_mixed_locations64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _58_canvas_material_movement16 {
            get {
                object obj = ResourceManager.GetObject("_58-canvas_material_movement16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _58_canvas_material_movement24 {
            get {
                object obj = ResourceManager.GetObject("_58-canvas_material_movement24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _58_canvas_material_movement32 {
            get {
                object obj = ResourceManager.GetObject("_58-canvas_material_movement32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _58_canvas_material_movement48 {
            get {
                object obj = ResourceManager.GetObject("_58-canvas_material_movement48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _58_canvas_material_movement64 {
            get {
                object obj = ResourceManager.GetObject("_58-canvas_material_movement64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _59_create_schedule16 {
            get {
                object obj = ResourceManager.GetObject("_59-create_schedule16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _59_create_schedule24 {
            get {
                object obj = ResourceManager.GetObject("_59-create_schedule24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _59_create_schedule32 {
            get {
                object obj = ResourceManager.GetObject("_59-create_schedule32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _59_create_schedule48 {
            get {
                object obj = ResourceManager.GetObject("_59-create_schedule48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _59_create_schedule64 {
            get {
                object obj = ResourceManager.GetObject("_59-create_schedule64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _60blasting16 {
            get {
                object obj = ResourceManager.GetObject("60blasting16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _60blasting24 {
            get {
                object obj = ResourceManager.GetObject("60blasting24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _60blasting32 {
            get {
                object obj = ResourceManager.GetObject("60blasting32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _60blasting48 {
            get {
                object obj = ResourceManager.GetObject("60blasting48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _60blasting64 {
            get {
                object obj = ResourceManager.GetObject("60blasting64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _60blasting64_colour_mask {
            get {
                object obj = ResourceManager.GetObject("60blasting64_colour_mask", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _61barricading16 {
            get {
                object obj = ResourceManager.GetObject("61barricading16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _61barricading24 {
            get {
                object obj = ResourceManager.GetObject("61barricading24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _61barricading32 {
            get {
                object obj = ResourceManager.GetObject("61barricading32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _61barricading48 {
            get {
                object obj = ResourceManager.GetObject("61barricading48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _61barricading64 {
            get {
                object obj = ResourceManager.GetObject("61barricading64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _61barricading64_colour_mask {
            get {
                object obj = ResourceManager.GetObject("61barricading64_colour_mask", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _62backfill16 {
            get {
                object obj = ResourceManager.GetObject("62backfill16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _62backfill24 {
            get {
                object obj = ResourceManager.GetObject("62backfill24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _62backfill32 {
            get {
                object obj = ResourceManager.GetObject("62backfill32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _62backfill48 {
            get {
                object obj = ResourceManager.GetObject("62backfill48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _62backfill64 {
            get {
                object obj = ResourceManager.GetObject("62backfill64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _62backfill64_colour_mask {
            get {
                object obj = ResourceManager.GetObject("62backfill64_colour_mask", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _63custom16 {
            get {
                object obj = ResourceManager.GetObject("63custom16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _63custom24 {
            get {
                object obj = ResourceManager.GetObject("63custom24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _63custom32 {
            get {
                object obj = ResourceManager.GetObject("63custom32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _63custom48 {
            get {
                object obj = ResourceManager.GetObject("63custom48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _63custom64 {
            get {
                object obj = ResourceManager.GetObject("63custom64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _63custom64_colour_mask {
            get {
                object obj = ResourceManager.GetObject("63custom64_colour_mask", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _64sequence16 {
            get {
                object obj = ResourceManager.GetObject("64sequence16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _64sequence24 {
            get {
                object obj = ResourceManager.GetObject("64sequence24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _64sequence32 {
            get {
                object obj = ResourceManager.GetObject("64sequence32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _64sequence48 {
            get {
                object obj = ResourceManager.GetObject("64sequence48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _64sequence64 {
            get {
                object obj = ResourceManager.GetObject("64sequence64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _65genericresource16 {
            get {
                object obj = ResourceManager.GetObject("65genericresource16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _65genericresource24 {
            get {
                object obj = ResourceManager.GetObject("65genericresource24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _65genericresource32 {
            get {
                object obj = ResourceManager.GetObject("65genericresource32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _65genericresource48 {
            get {
                object obj = ResourceManager.GetObject("65genericresource48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _65genericresource64 {
            get {
                object obj = ResourceManager.GetObject("65genericresource64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _65genericresource64_colour_mask {
            get {
                object obj = ResourceManager.GetObject("65genericresource64_colour_mask", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _70segment_reverse16 {
            get {
                object obj = ResourceManager.GetObject("70segment_reverse16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _70segment_reverse24 {
            get {
                object obj = ResourceManager.GetObject("70segment_reverse24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _70segment_reverse32 {
            get {
                object obj = ResourceManager.GetObject("70segment_reverse32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _70segment_reverse48 {
            get {
                object obj = ResourceManager.GetObject("70segment_reverse48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Accept.
        /// </summary>
        internal static string AcceptButtonText {
            get {
                return ResourceManager.GetString("AcceptButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acknowledgements for MineSched.
        /// </summary>
        internal static string AcknowledgementsForMineSched {
            get {
                return ResourceManager.GetString("AcknowledgementsForMineSched", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Active16 {
            get {
                object obj = ResourceManager.GetObject("Active16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} ({1}).
        /// </summary>
        internal static string ActivityName_Format {
            get {
                return ResourceManager.GetString("ActivityName_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} ({1}, {2}).
        /// </summary>
        internal static string ActivityNameWithLocation_Format {
            get {
                return ResourceManager.GetString("ActivityNameWithLocation_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activity Rates Summary.
        /// </summary>
        internal static string ActivityRatesSummary_Caption {
            get {
                return ResourceManager.GetString("ActivityRatesSummary_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap add {
            get {
                object obj = ResourceManager.GetObject("add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap add_disabled {
            get {
                object obj = ResourceManager.GetObject("add_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap addlocationprecedencetool_overlay {
            get {
                object obj = ResourceManager.GetObject("addlocationprecedencetool_overlay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the beta licence agreement text.
        /// </summary>
        internal static string AlphaBetaLicenseAgreement {
            get {
                return ResourceManager.GetString("AlphaBetaLicenseAgreement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ancilliary Activities.
        /// </summary>
        internal static string AncilliaryActivities {
            get {
                return ResourceManager.GetString("AncilliaryActivities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap animation_canvas_16 {
            get {
                object obj = ResourceManager.GetObject("animation_canvas_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap animation_canvas_24 {
            get {
                object obj = ResourceManager.GetObject("animation_canvas_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap animation_canvas_save_24 {
            get {
                object obj = ResourceManager.GetObject("animation_canvas_save_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No results are available for the selected schedule. Cannot animate.
        /// </summary>
        internal static string AnimationCanvasNoResults {
            get {
                return ResourceManager.GetString("AnimationCanvasNoResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply &quot;{0}&quot; to all selected {1}?.
        /// </summary>
        internal static string ApplyMaterialAssignment_Format {
            get {
                return ResourceManager.GetString("ApplyMaterialAssignment_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_down {
            get {
                object obj = ResourceManager.GetObject("arrow_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_in {
            get {
                object obj = ResourceManager.GetObject("arrow_in", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_left {
            get {
                object obj = ResourceManager.GetObject("arrow_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_refresh {
            get {
                object obj = ResourceManager.GetObject("arrow_refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_refresh_inactive {
            get {
                object obj = ResourceManager.GetObject("arrow_refresh_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_right {
            get {
                object obj = ResourceManager.GetObject("arrow_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_rotate_anticlockwise {
            get {
                object obj = ResourceManager.GetObject("arrow_rotate_anticlockwise", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_rotate_clockwise {
            get {
                object obj = ResourceManager.GetObject("arrow_rotate_clockwise", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_up {
            get {
                object obj = ResourceManager.GetObject("arrow_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap asterisk_yellow {
            get {
                object obj = ResourceManager.GetObject("asterisk_yellow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select to automatically correct common issues with the model.
        /// </summary>
        internal static string AutoCorrectionsFormButton_SuperTip_Body {
            get {
                return ResourceManager.GetString("AutoCorrectionsFormButton_SuperTip_Body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto correct.
        /// </summary>
        internal static string AutoCorrectionsFormButton_SuperTip_Title {
            get {
                return ResourceManager.GetString("AutoCorrectionsFormButton_SuperTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto-detected region....
        /// </summary>
        internal static string AutoDetectedRegion_Title {
            get {
                return ResourceManager.GetString("AutoDetectedRegion_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secondary Y axis.
        /// </summary>
        internal static string AxisConfigForm_TitleSecondaryY {
            get {
                return ResourceManager.GetString("AxisConfigForm_TitleSecondaryY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X axis.
        /// </summary>
        internal static string AxisConfigForm_TitleX {
            get {
                return ResourceManager.GetString("AxisConfigForm_TitleX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y axis.
        /// </summary>
        internal static string AxisConfigForm_TitleY {
            get {
                return ResourceManager.GetString("AxisConfigForm_TitleY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority level setup.
        /// </summary>
        internal static string BasePrioritiesEditList_BasePrioritiesEditList_Priority_Levels_Setup {
            get {
                return ResourceManager.GetString("BasePrioritiesEditList_BasePrioritiesEditList_Priority_Levels_Setup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 
        ///        &apos;Priority level setup&apos; is disabled because the option 
        ///        &apos;Use fixed priority ranking&apos; in the &apos;Available Scenario Options&apos;
        ///        form is unticked..
        /// </summary>
        internal static string BasePrioritiesEditList_BasePrioritiesEditList_Priority_Levels_Setup_Disabled {
            get {
                return ResourceManager.GetString("BasePrioritiesEditList_BasePrioritiesEditList_Priority_Levels_Setup_Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority changes.
        /// </summary>
        internal static string BasePrioritiesEditList_ControlTitle_Priority_changes {
            get {
                return ResourceManager.GetString("BasePrioritiesEditList_ControlTitle_Priority_changes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple Velocity values.
        /// </summary>
        internal static string BenchCollectionSelectForm_MultipleVelocities {
            get {
                return ResourceManager.GetString("BenchCollectionSelectForm_MultipleVelocities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap calendar {
            get {
                object obj = ResourceManager.GetObject("calendar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap canvas_feedback_background {
            get {
                object obj = ResourceManager.GetObject("canvas_feedback_background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All headings.
        /// </summary>
        internal static string Canvas_Visibility_Showing_All_Headings {
            get {
                return ResourceManager.GetString("Canvas_Visibility_Showing_All_Headings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All activities.
        /// </summary>
        internal static string Canvas_Visibility_Showing_All_Items {
            get {
                return ResourceManager.GetString("Canvas_Visibility_Showing_All_Items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All locations.
        /// </summary>
        internal static string Canvas_Visibility_Showing_All_Locations {
            get {
                return ResourceManager.GetString("Canvas_Visibility_Showing_All_Locations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} of {1} headings.
        /// </summary>
        internal static string Canvas_Visibility_Showing_X_Headings {
            get {
                return ResourceManager.GetString("Canvas_Visibility_Showing_X_Headings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} of {1} activities.
        /// </summary>
        internal static string Canvas_Visibility_Showing_X_Items {
            get {
                return ResourceManager.GetString("Canvas_Visibility_Showing_X_Items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} of {1} locations.
        /// </summary>
        internal static string Canvas_Visibility_Showing_X_Locations {
            get {
                return ResourceManager.GetString("Canvas_Visibility_Showing_X_Locations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate Screenshot.
        /// </summary>
        internal static string Canvas2D_Menu_CopyImage {
            get {
                return ResourceManager.GetString("Canvas2D_Menu_CopyImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organise.
        /// </summary>
        internal static string Canvas2D_Menu_Organise {
            get {
                return ResourceManager.GetString("Canvas2D_Menu_Organise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show all default activities.
        /// </summary>
        internal static string Canvas2D_Menu_ShowallDefaultCollections {
            get {
                return ResourceManager.GetString("Canvas2D_Menu_ShowallDefaultCollections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show all material movement links.
        /// </summary>
        internal static string Canvas2D_Menu_ShowallMaterialMovement {
            get {
                return ResourceManager.GetString("Canvas2D_Menu_ShowallMaterialMovement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} links for selected.
        /// </summary>
        internal static string Canvas2D_Menu_ShowallMaterialMovementForSelected {
            get {
                return ResourceManager.GetString("Canvas2D_Menu_ShowallMaterialMovementForSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom all.
        /// </summary>
        internal static string Canvas2D_Menu_Zoomall {
            get {
                return ResourceManager.GetString("Canvas2D_Menu_Zoomall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Canvas Filtering.
        /// </summary>
        internal static string CanvasFiltering_Caption {
            get {
                return ResourceManager.GetString("CanvasFiltering_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select to show or hide specific data in the canvas view.
        /// </summary>
        internal static string CanvasFiltering_Tooltip {
            get {
                return ResourceManager.GetString("CanvasFiltering_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete selected.
        /// </summary>
        internal static string CanvasPopup_DeleteSelected {
            get {
                return ResourceManager.GetString("CanvasPopup_DeleteSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate selected.
        /// </summary>
        internal static string CanvasPopup_DuplicateSelected {
            get {
                return ResourceManager.GetString("CanvasPopup_DuplicateSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Canvas.
        /// </summary>
        internal static string CanvasToolbarText {
            get {
                return ResourceManager.GetString("CanvasToolbarText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cell range.
        /// </summary>
        internal static string CellRange {
            get {
                return ResourceManager.GetString("CellRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_bar {
            get {
                object obj = ResourceManager.GetObject("chart_bar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_bar_24 {
            get {
                object obj = ResourceManager.GetObject("chart_bar_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_bar_edit16 {
            get {
                object obj = ResourceManager.GetObject("chart_bar_edit16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_columns_1 {
            get {
                object obj = ResourceManager.GetObject("chart_columns_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_columns_2 {
            get {
                object obj = ResourceManager.GetObject("chart_columns_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_columns_3 {
            get {
                object obj = ResourceManager.GetObject("chart_columns_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_columns_4 {
            get {
                object obj = ResourceManager.GetObject("chart_columns_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns a bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chart_line_24 {
            get {
                object obj = ResourceManager.GetObject("chart_line_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Period {0}.
        /// </summary>
        internal static string Chart_Tooltip_Period {
            get {
                return ResourceManager.GetString("Chart_Tooltip_Period", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to change axis properties.
        /// </summary>
        internal static string ChartPart_AxisTooltip {
            get {
                return ResourceManager.GetString("ChartPart_AxisTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selects the next color scheme from a palette of custom color schemes, when a chart series has been selected..
        /// </summary>
        internal static string ChartSeriesSchemeTip_Custom_Body {
            get {
                return ResourceManager.GetString("ChartSeriesSchemeTip_Custom_Body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selects the next default color scheme when a chart series has been selected..
        /// </summary>
        internal static string ChartSeriesSchemeTip_Default_Body {
            get {
                return ResourceManager.GetString("ChartSeriesSchemeTip_Default_Body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color scheme (disabled).
        /// </summary>
        internal static string ChartSeriesSchemeTip_Disabled_Title {
            get {
                return ResourceManager.GetString("ChartSeriesSchemeTip_Disabled_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color scheme..
        /// </summary>
        internal static string ChartSeriesSchemeTip_Enabled_Title {
            get {
                return ResourceManager.GetString("ChartSeriesSchemeTip_Enabled_Title", resourceCulture);
            }
        }
    }
}
