using System.Globalization;
using Zalsalor.Libraries.SharedLicencing;

namespace MineSched.UI.Licencing
{
    /// <summary>
    /// Provides information to the ToString() function to display a more specific description in a control such as a ComboBox
    /// </summary>
    internal class LicenceClassDescriptorDisplayWrapper
    {
        /// <summary>
        /// Creates a new instance of <see cref="LicenceClassDescriptorDisplayWrapper"/>
        /// </summary>
        /// <param name="licenceClassDescriptor"></param>
        public LicenceClassDescriptorDisplayWrapper(LicenceClassDescriptor licenceClassDescriptor)
        {
            Value = licenceClassDescriptor;
        }

        public LicenceClassDescriptor Value { get; private set; }

        public bool Borrowable { get; set; }

        /// <summary>
        /// Gets a string representation of the class. This will display in the ComboBox control.
        /// </summary>
        /// <returns>A displable string</returns>
        public override string ToString()
        {
            // Shows counts of available units normally, or counts of borrowable units when the
            // wrapper is flagged for borrowing, e.g. "Std (3 of 5 available)".
            if (Borrowable == false)
            {
                return string.Format(CultureInfo.CurrentUICulture, "{0} ({1} of {2} available)",
                                               Value.LicenceClass, Value.Available, Value.MaxUnits);
            }

            return string.Format(CultureInfo.CurrentUICulture, "{0} ({1} of {2} borrowable)",
                                                 Value.LicenceClass, Value.Borrowable, Value.MaxBorrowable);
        }
    }
}
