namespace MineSched.GeometryExport.UpdateDevelopmentCentrelines
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The centreline updater's progress messages, from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("MineSched.GeometryExport.UpdateDevelopmentCentrelines.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Analysing_Geometry
        {
            get { return ResourceManager.GetString("Analysing_Geometry", Culture); }
        }

        internal static string Development_Location_Not_Found_For_Segment
        {
            get { return ResourceManager.GetString("Development_Location_Not_Found_For_Segment", Culture); }
        }

        internal static string Invalid_Data_Source
        {
            get { return ResourceManager.GetString("Invalid_Data_Source", Culture); }
        }

        internal static string Period_Complete
        {
            get { return ResourceManager.GetString("Period_Complete", Culture); }
        }

        internal static string Processing_Finished
        {
            get { return ResourceManager.GetString("Processing_Finished", Culture); }
        }

        internal static string Processing_Started
        {
            get { return ResourceManager.GetString("Processing_Started", Culture); }
        }

        internal static string Segment_Not_Found_For_Development_Location
        {
            get { return ResourceManager.GetString("Segment_Not_Found_For_Development_Location", Culture); }
        }

        internal static string Unable_To_Apply_Values_To_Segment
        {
            get { return ResourceManager.GetString("Unable_To_Apply_Values_To_Segment", Culture); }
        }
    }
}
