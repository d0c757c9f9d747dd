namespace MineSched.InSite.InSiteEntityRef
{
    /// <summary>
    /// There are no comments for Crew in the schema.
    /// </summary>
    /// <KeyProperties>
    /// CrewId
    /// </KeyProperties>
    [global::System.Data.Services.Common.EntitySetAttribute("Crews")]
    [global::System.Data.Services.Common.DataServiceKeyAttribute("CrewID")]
    public class Crew : global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new Crew object.
        /// </summary>
        /// <param name="crewID">Initial value of CrewID.</param>
        /// <param name="code">Initial value of Code.</param>
        /// <param name="name">Initial value of Name.</param>
        /// <param name="activeIndicator">Initial value of ActiveIndicator.</param>
        /// <param name="modifiedDate">Initial value of ModifiedDate.</param>
        /// <param name="modifiedBy">Initial value of ModifiedBy.</param>
        /// <param name="timeStamp">Initial value of TimeStamp.</param>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static Crew CreateCrew(int crewID, string code, string name, bool activeIndicator, global::System.DateTime modifiedDate, string modifiedBy, byte[] timeStamp)
        {
            // Sets only the values the factory takes; Description stays null. The change events
            // raised here reach no one, since no handler can be attached before the object is
            // returned.
            Crew crew = new Crew();
            crew.CrewID = crewID;
            crew.Code = code;
            crew.Name = name;
            crew.ActiveIndicator = activeIndicator;
            crew.ModifiedDate = modifiedDate;
            crew.ModifiedBy = modifiedBy;
            crew.TimeStamp = timeStamp;
            return crew;
        }
        /// <summary>
        /// There are no comments for Property CrewID in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int CrewID
        {
            // CrewID is the key named in DataServiceKeyAttribute. The attribute's string and this
            // property's name must stay identical, or the data service client cannot find the key.
            get
            {
                return this._CrewID;
            }
            set
            {
                this._CrewID = value;
                // Setters raise the event on every assignment, even when the new value equals the
                // old one. A listener that treats a notification as an edit, such as a
                // DataServiceCollection in auto change tracking, will see one for each set.
                this.OnPropertyChanged("CrewID");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _CrewID;
        /// <summary>
        /// There are no comments for Property Code in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                this._Code = value;
                this.OnPropertyChanged("Code");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Code;
        /// <summary>
        /// There are no comments for Property Name in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                this.OnPropertyChanged("Name");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Name;
        /// <summary>
        /// There are no comments for Property Description in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
                this.OnPropertyChanged("Description");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Description;
        /// <summary>
        /// There are no comments for Property ActiveIndicator in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public bool ActiveIndicator
        {
            get
            {
                return this._ActiveIndicator;
            }
            // A Crew made with new starts with false here. Only the factory or the setter changes
            // it.
            set
            {
                this._ActiveIndicator = value;
                this.OnPropertyChanged("ActiveIndicator");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private bool _ActiveIndicator;
        /// <summary>
        /// There are no comments for Property ModifiedDate in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.DateTime ModifiedDate
        {
            get
            {
                return this._ModifiedDate;
            }
            set
            {
                // A Crew made with new rather than the factory keeps DateTime.MinValue here until
                // a value is assigned.
                this._ModifiedDate = value;
                this.OnPropertyChanged("ModifiedDate");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.DateTime _ModifiedDate;
        /// <summary>
        /// There are no comments for Property ModifiedBy in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string ModifiedBy
        {
            get
            {
                return this._ModifiedBy;
            }
            set
            {
                this._ModifiedBy = value;
                this.OnPropertyChanged("ModifiedBy");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _ModifiedBy;
        /// <summary>
        /// There are no comments for Property TimeStamp in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public byte[] TimeStamp
        {
            get
            {
                if ((this._TimeStamp != null))
                {
                    // Hands back a copy, so a caller that edits the returned bytes cannot change
                    // the stored concurrency stamp. Each read allocates a new array, so two reads
                    // are never the same reference; compare stamps by content.
                    return ((byte[])(this._TimeStamp.Clone()));
                }
                else
                {
                    // A record with no stamp yet reads back as null, not as an empty array.
                    return null;
                }
            }
            set
            {
                // The array passed in is stored as given and not copied, so a caller that keeps it
                // and later edits it changes this record's stamp. Only reads are shielded.
                this._TimeStamp = value;
                this.OnPropertyChanged("TimeStamp");
            }
        }
        /// <summary>
        /// The concurrency stamp for this record. This class replaces it only through the setter
        /// and never alters it in place.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private byte[] _TimeStamp;
        /// <summary>
        /// Starts as an empty collection rather than null, so Employees can be enumerated without a
        /// null check until null is assigned through the setter. TrackingMode.None means the
        /// collection is bound to no context, so adding or removing employees here records no link
        /// changes to save.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Data.Services.Client.DataServiceCollection<Employee> _Employees = new global::System.Data.Services.Client.DataServiceCollection<Employee>(null, System.Data.Services.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for Employees in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Data.Services.Client.DataServiceCollection<Employee> Employees
        {
            get
            {
                return this._Employees;
            }
            set
            {
                // Replaces the whole collection and notifies under "Employees". Items already in
                // the old collection are not moved into the new one.
                this._Employees = value;
                this.OnPropertyChanged("Employees");
            }
        }
        /// <summary>
        /// PropertyChanged event raised when a property is changed on a strong typed entity.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called by a subclass to notify listeners when a property of
        /// type Boolean is set.
        /// </summary>
        /// <param name="property">Name of the property used to notify listeners.</param>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            // With no handler attached the event field is null, and invoking it would throw
            // NullReferenceException. This check makes notifying a no-op in that case.
            if ((this.PropertyChanged != null))
            {
                // Every property in this class comes through here, whatever its type. Listeners
                // match on the name string, so each setter's string must stay exactly equal to its
                // property name, or a renamed property silently stops notifying.
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Employee in the schema.
    /// </summary>
    /// <KeyProperties>
    /// EmployeeId
    /// </KeyProperties>
    [global::System.Data.Services.Common.EntitySetAttribute("Employees")]
    [global::System.Data.Services.Common.DataServiceKeyAttribute("EmployeeID")]
    public class Employee : global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new Employee object.
        /// </summary>
        /// <param name="employeeID">Initial value of EmployeeID.</param>
        /// <param name="code">Initial value of Code.</param>
        /// <param name="preferedName">Initial value of PreferedName.</param>
        /// <param name="surname">Initial value of Surname.</param>
        /// <param name="inputCrewIndicator">Initial value of InputCrewIndicator.</param>
        /// <param name="modifiedDate">Initial value of ModifiedDate.</param>
        /// <param name="modifiedBy">Initial value of ModifiedBy.</param>
        /// <param name="timeStamp">Initial value of TimeStamp.</param>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static Employee CreateEmployee(int employeeID, string code, string preferedName, string surname, bool inputCrewIndicator, global::System.DateTime modifiedDate, string modifiedBy, byte[] timeStamp)
        {
            // Initials, OrganisationUnitID, PieceworkContractNumber, WageClassID, EmployeeTypeID,
            // TerminationDate and ImageIndex stay null. Contract and Crew also stay null, and
            // SiteEmployees stays empty. Set them afterwards if needed.
            Employee employee = new Employee();
            employee.EmployeeID = employeeID;
            employee.Code = code;
            employee.PreferedName = preferedName;
            employee.Surname = surname;
            employee.InputCrewIndicator = inputCrewIndicator;
            employee.ModifiedDate = modifiedDate;
            employee.ModifiedBy = modifiedBy;
            employee.TimeStamp = timeStamp;
            return employee;
        }
        /// <summary>
        /// There are no comments for Property EmployeeID in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int EmployeeID
        {
            // EmployeeID is the key named in DataServiceKeyAttribute. The attribute's string and
            // this property name must stay identical for the client to locate the key.
            get
            {
                return this._EmployeeID;
            }
            set
            {
                this._EmployeeID = value;
                this.OnPropertyChanged("EmployeeID");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _EmployeeID;
        /// <summary>
        /// There are no comments for Property Code in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                this._Code = value;
                this.OnPropertyChanged("Code");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Code;
        /// <summary>
        /// There are no comments for Property PreferedName in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string PreferedName
        {
            get
            {
                return this._PreferedName;
            }
            set
            {
                this._PreferedName = value;
                this.OnPropertyChanged("PreferedName");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _PreferedName;
        /// <summary>
        /// There are no comments for Property Surname in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Surname
        {
            get
            {
                return this._Surname;
            }
            set
            {
                this._Surname = value;
                this.OnPropertyChanged("Surname");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Surname;
        /// <summary>
        /// There are no comments for Property Initials in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Initials
        {
            get
            {
                return this._Initials;
            }
            set
            {
                this._Initials = value;
                this.OnPropertyChanged("Initials");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Initials;
        /// <summary>
        /// There are no comments for Property OrganisationUnitID in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Nullable<int> OrganisationUnitID
        {
            // Null means no organisation unit is recorded. This is the value for any employee
            // built by the factory or with new.
            get
            {
                return this._OrganisationUnitID;
            }
            set
            {
                this._OrganisationUnitID = value;
                this.OnPropertyChanged("OrganisationUnitID");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Nullable<int> _OrganisationUnitID;
        /// <summary>
        /// There are no comments for Property PieceworkContractNumber in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string PieceworkContractNumber
        {
            get
            {
                return this._PieceworkContractNumber;
            }
            set
            {
                this._PieceworkContractNumber = value;
                this.OnPropertyChanged("PieceworkContractNumber");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _PieceworkContractNumber;
        /// <summary>
        /// There are no comments for Property WageClassID in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Nullable<int> WageClassID
        {
            // Null means no wage class is recorded. The factory leaves it so.
            get
            {
                return this._WageClassID;
            }
            set
            {
                this._WageClassID = value;
                this.OnPropertyChanged("WageClassID");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Nullable<int> _WageClassID;
        /// <summary>
        /// There are no comments for Property EmployeeTypeID in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Nullable<int> EmployeeTypeID
        {
            // Null means no employee type is recorded. The factory leaves it so.
            get
            {
                return this._EmployeeTypeID;
            }
            set
            {
                this._EmployeeTypeID = value;
                this.OnPropertyChanged("EmployeeTypeID");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Nullable<int> _EmployeeTypeID;
        /// <summary>
        /// There are no comments for Property InputCrewIndicator in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public bool InputCrewIndicator
        {
            get
            {
                return this._InputCrewIndicator;
            }
            // This is a plain flag on the employee. It is not checked against the Crew reference
            // or any crew's Employees collection.
            set
            {
                this._InputCrewIndicator = value;
                this.OnPropertyChanged("InputCrewIndicator");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private bool _InputCrewIndicator;
        /// <summary>
        /// There are no comments for Property TerminationDate in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Nullable<global::System.DateTime> TerminationDate
        {
            // Null means no termination date is recorded. The factory never sets one.
            get
            {
                return this._TerminationDate;
            }
            set
            {
                this._TerminationDate = value;
                this.OnPropertyChanged("TerminationDate");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Nullable<global::System.DateTime> _TerminationDate;
        /// <summary>
        /// There are no comments for Property ImageIndex in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Nullable<short> ImageIndex
        {
            // Held as a short, so only values from -32768 to 32767 fit; null means no index.
            get
            {
                return this._ImageIndex;
            }
            set
            {
                this._ImageIndex = value;
                this.OnPropertyChanged("ImageIndex");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Nullable<short> _ImageIndex;
        /// <summary>
        /// There are no comments for Property ModifiedDate in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.DateTime ModifiedDate
        {
            get
            {
                return this._ModifiedDate;
            }
            set
            {
                // An Employee made with new rather than the factory holds DateTime.MinValue here
                // until assigned.
                this._ModifiedDate = value;
                this.OnPropertyChanged("ModifiedDate");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.DateTime _ModifiedDate;
        /// <summary>
        /// There are no comments for Property ModifiedBy in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string ModifiedBy
        {
            get
            {
                return this._ModifiedBy;
            }
            set
            {
                this._ModifiedBy = value;
                this.OnPropertyChanged("ModifiedBy");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _ModifiedBy;
        /// <summary>
        /// There are no comments for Property TimeStamp in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public byte[] TimeStamp
        {
            get
            {
                if ((this._TimeStamp != null))
                {
                    // Hands back a copy, so edits to the returned bytes leave the stored stamp
                    // untouched. Every read allocates a new array; compare stamps by content,
                    // never by reference.
                    return ((byte[])(this._TimeStamp.Clone()));
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Stored without copying, so the caller must not change the array after passing it
                // in.
                this._TimeStamp = value;
                this.OnPropertyChanged("TimeStamp");
            }
        }
        /// <summary>
        /// The concurrency stamp for this record. It is replaced only through the setter and never
        /// altered in place by this class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private byte[] _TimeStamp;
        /// <summary>
        /// Null until a contract is assigned or loaded. The factory never sets it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Contract _Contract;
        /// <summary>
        /// Nothing in this class keeps the two sides of the crew link in step. Setting
        /// Employee.Crew does not add the employee to that crew's Employees, and adding to
        /// Crew.Employees does not set Employee.Crew.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Crew _Crew;
        /// <summary>
        /// Starts empty, not null. With TrackingMode.None it belongs to no context, so changes to
        /// it are not recorded for saving.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Data.Services.Client.DataServiceCollection<SiteEmployee> _SiteEmployees = new global::System.Data.Services.Client.DataServiceCollection<SiteEmployee>(null, System.Data.Services.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for Contract in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Contract Contract
        {
            get
            {
                return this._Contract;
            }
            set
            {
                this._Contract = value;
                this.OnPropertyChanged("Contract");
            }
        }
        /// <summary>
        /// There are no comments for Crew in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Crew Crew
        {
            get
            {
                return this._Crew;
            }
            set
            {
                // Only this reference changes. The crew's own Employees collection is left as it
                // was.
                this._Crew = value;
                this.OnPropertyChanged("Crew");
            }
        }
        /// <summary>
        /// There are no comments for SiteEmployees in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Data.Services.Client.DataServiceCollection<SiteEmployee> SiteEmployees
        {
            get
            {
                return this._SiteEmployees;
            }
            set
            {
                // Swaps in a whole new collection. Nothing from the previous collection carries
                // over.
                this._SiteEmployees = value;
                this.OnPropertyChanged("SiteEmployees");
            }
        }
        /// <summary>
        /// PropertyChanged event raised when a property is changed on a strong typed entity.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called by a subclass to notify listeners when a property of
        /// type Boolean is set.
        /// </summary>
        /// <param name="property">Name of the property used to notify listeners.</param>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            // With no handler attached the event is null; invoking it then would throw, so
            // notification is skipped.
            if ((this.PropertyChanged != null))
            {
                // Used by every setter in this class, not only Boolean ones. The name passed must
                // match the property name exactly, because listeners compare against it.
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
