namespace MineSched.UI.Core.Properties
{
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute(), System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("MineSched.UI.Core.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap add
        {
            get
            {
                object obj = ResourceManager.GetObject("add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap arrow_down
        {
            get
            {
                object obj = ResourceManager.GetObject("arrow_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap arrow_up
        {
            get
            {
                object obj = ResourceManager.GetObject("arrow_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Comment16
        {
            get
            {
                object obj = ResourceManager.GetObject("Comment16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap default_colours
        {
            get
            {
                object obj = ResourceManager.GetObject("default_colours", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap delete
        {
            get
            {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Dialog_Button_Cancel
        {
            get
            {
                return ResourceManager.GetString("Dialog_Button_Cancel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Dialog_Button_Close
        {
            get
            {
                return ResourceManager.GetString("Dialog_Button_Close", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Don&apos;t Adjust Paths.
        /// </summary>
        public static string Dialog_Button_Dont_Adjust_Paths
        {
            get
            {
                return ResourceManager.GetString("Dialog_Button_Dont_Adjust_Paths", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string Dialog_Button_No
        {
            get
            {
                return ResourceManager.GetString("Dialog_Button_No", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Dialog_Button_OK
        {
            get
            {
                return ResourceManager.GetString("Dialog_Button_OK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string Dialog_Button_Yes
        {
            get
            {
                return ResourceManager.GetString("Dialog_Button_Yes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to More Colors....
        /// </summary>
        public static string enum_MineSched_UI_Core_ColorPicking_ColorPickerText___MoreColorsMenuItem
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Core_ColorPicking_ColorPickerText___MoreColorsMenuItem", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recently Used Colors.
        /// </summary>
        public static string enum_MineSched_UI_Core_ColorPicking_ColorPickerText___RecentColorsHeading
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Core_ColorPicking_ColorPickerText___RecentColorsHeading", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Standard Colors.
        /// </summary>
        public static string enum_MineSched_UI_Core_ColorPicking_ColorPickerText___StandardColorsHeading
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Core_ColorPicking_ColorPickerText___StandardColorsHeading", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Theme Colors.
        /// </summary>
        public static string enum_MineSched_UI_Core_ColorPicking_ColorPickerText___ThemeColorsHeading
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Core_ColorPicking_ColorPickerText___ThemeColorsHeading", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activity.
        /// </summary>
        public static string enum_MineSched_UI_Gantt_ScheduledItemFields___Activity
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Gantt_ScheduledItemFields___Activity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        public static string enum_MineSched_UI_Gantt_ScheduledItemFields___Group
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Gantt_ScheduledItemFields___Group", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string enum_MineSched_UI_Gantt_ScheduledItemFields___Location
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Gantt_ScheduledItemFields___Location", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string enum_MineSched_UI_Gantt_ScheduledItemFields___None
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Gantt_ScheduledItemFields___None", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Days.
        /// </summary>
        public static string enum_MineSched_UI_Gantt_TimeScaleType___Days
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Gantt_TimeScaleType___Days", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hours.
        /// </summary>
        public static string enum_MineSched_UI_Gantt_TimeScaleType___Hours
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Gantt_TimeScaleType___Hours", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Months.
        /// </summary>
        public static string enum_MineSched_UI_Gantt_TimeScaleType___Months
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Gantt_TimeScaleType___Months", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Period.
        /// </summary>
        public static string enum_MineSched_UI_Gantt_TimeScaleType___Period
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Gantt_TimeScaleType___Period", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Weeks.
        /// </summary>
        public static string enum_MineSched_UI_Gantt_TimeScaleType___Weeks
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Gantt_TimeScaleType___Weeks", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Years.
        /// </summary>
        public static string enum_MineSched_UI_Gantt_TimeScaleType___Years
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Gantt_TimeScaleType___Years", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Landscape.
        /// </summary>
        public static string enum_MineSched_UI_Printing_PrintingSettings__PageOrientation___Landscape
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Printing_PrintingSettings__PageOrientation___Landscape", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Portrait.
        /// </summary>
        public static string enum_MineSched_UI_Printing_PrintingSettings__PageOrientation___Portrait
        {
            get
            {
                return ResourceManager.GetString("enum_MineSched_UI_Printing_PrintingSettings__PageOrientation___Portrait", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;end&gt;.
        /// </summary>
        public static string GanttBarView_Tooltip_EndDate
        {
            get
            {
                return ResourceManager.GetString("GanttBarView_Tooltip_EndDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;start&gt;.
        /// </summary>
        public static string GanttBarView_Tooltip_StartDate
        {
            get
            {
                return ResourceManager.GetString("GanttBarView_Tooltip_StartDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deselect all rows.
        /// </summary>
        public static string GridHelper_ToolTipHandler_Deselect_all_rows
        {
            get
            {
                return ResourceManager.GetString("GridHelper_ToolTipHandler_Deselect_all_rows", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select all rows.
        /// </summary>
        public static string GridHelper_ToolTipHandler_Select_all_rows
        {
            get
            {
                return ResourceManager.GetString("GridHelper_ToolTipHandler_Select_all_rows", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Info48
        {
            get
            {
                object obj = ResourceManager.GetObject("Info48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string ListButtonCaptionAdd
        {
            get
            {
                return ResourceManager.GetString("ListButtonCaptionAdd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create.
        /// </summary>
        public static string ListButtonCaptionCreate
        {
            get
            {
                return ResourceManager.GetString("ListButtonCaptionCreate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string ListButtonCaptionDelete
        {
            get
            {
                return ResourceManager.GetString("ListButtonCaptionDelete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Insert.
        /// </summary>
        public static string ListButtonCaptionInsert
        {
            get
            {
                return ResourceManager.GetString("ListButtonCaptionInsert", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        public static string ListButtonCaptionRemove
        {
            get
            {
                return ResourceManager.GetString("ListButtonCaptionRemove", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        public static System.Drawing.Icon minesched_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("minesched_icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to (Version {0}).
        /// </summary>
        public static string MineSched_Version_Format
        {
            get
            {
                return ResourceManager.GetString("MineSched_Version_Format", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;!ELEMENT Strings (Item*)&gt;
        ///&lt;!ELEMENT Item (Translation*)&gt;
        ///&lt;!ATTLIST Item
        ///    Key CDATA #REQUIRED
        ///    Naming_Guidelines CDATA #FIXED &quot;[Type_Name]___[Propery_Name] e.g. Text_File___Path&quot;&gt;
        ///&lt;!ELEMENT Translation EMPTY&gt;
        ///&lt;!ATTLIST Translation
        ///    Culture CDATA #IMPLIED
        ///    Text CDATA #IMPLIED
        ///    Font CDATA #IMPLIED
        ///    FontSize CDATA #IMPLIED
        ///    FontStyle (Bold | Italic) #IMPLIED
        ///    NeedsReviewToMarkAsNeutralOrFin [rest of string was truncated]&quot;;.
        /// </summary>
        public static string MineSchedDialogDTD
        {
            get
            {
                return ResourceManager.GetString("MineSchedDialogDTD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap page_copy
        {
            get
            {
                object obj = ResourceManager.GetObject("page_copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap palette
        {
            get
            {
                object obj = ResourceManager.GetObject("palette", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date Printed.
        /// </summary>
        public static string Print_Preview_Date_Printed
        {
            get
            {
                return ResourceManager.GetString("Print_Preview_Date_Printed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Page-Number.
        /// </summary>
        public static string Print_Preview_Page_Number
        {
            get
            {
                return ResourceManager.GetString("Print_Preview_Page_Number", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sort_order_16
        {
            get
            {
                object obj = ResourceManager.GetObject("sort_order_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Warning48
        {
            get
            {
                object obj = ResourceManager.GetObject("Warning48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
