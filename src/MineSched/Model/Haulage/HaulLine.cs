using System;
using System.ComponentModel;
using MineSched.Maths;

namespace MineSched.Model.Haulage
{
    /// <summary>
    /// One line of the haul network, imported from a string file into a collection.
    /// </summary>
    public class HaulLine : INamedObject, INotifyPropertyChanged
    {
        private readonly FixedBindingList<Point3> points = new FixedBindingList<Point3>();
        private string name;
        private HaulLineCollection collection;
        private string comments;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; RaisePropertyChanged("Name"); } }
        }

        /// <summary>The points of the line, in the order it was digitised.</summary>
        public FixedBindingList<Point3> Points { get { return points; } }

        public int PointCount { get { return points.Count; } }

        public HaulLineCollection Collection
        {
            get { return collection; }
            set { if (collection != value) { collection = value; RaisePropertyChanged("Collection"); RaisePropertyChanged("CollectionName"); } }
        }

        public string CollectionName { get { return collection != null ? collection.Name : null; } }

        /// <summary>True for a line of a bench collection.</summary>
        public bool IsBench { get { return collection != null && collection.CollectionType == HaulLineCollection.Types.Bench; } }

        /// <summary>The 3D length of the line.</summary>
        public double Length { get; set; }

        /// <summary>The rise from the first point to the last.</summary>
        public double DeltaZ { get; set; }

        public string Comments
        {
            get { return comments; }
            set { if (comments != value) { comments = value; RaisePropertyChanged("Comments"); } }
        }

        /// <summary>The string file the line was imported from.</summary>
        public string SourcePath { get; set; }

        public DateTime? SourceLastModifiedOn { get; set; }

        protected void RaisePropertyChanged(string property)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(property));
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
