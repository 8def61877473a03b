/*
 * One stored availability sample: the SIP address sampled, when it was taken, and the availability
 * label recorded.
 */
namespace EmployeesAvailability
{
    using System;
    
    public partial class EmployeesAvailabilityHistory
    {
        private long _id;
        private string _employeeLogin;
        /// <summary>
        /// Nullable, though the sampler in MainWindow sets it to the local time of every sample it
        /// writes.
        /// </summary>
        private Nullable<System.DateTime> _sampleTime;
        /// <summary>
        /// Holds a label produced by AvailabilityStateToAvailabilityVisualState, such as "Away",
        /// not the raw enum value.
        /// </summary>
        private string _availability;

        public long id
        {
            get => _id;
            set => _id = value;
        }
        public string employeeLogin
        {
            get => _employeeLogin;
            set => _employeeLogin = value;
        }
        public Nullable<System.DateTime> sampleTime
        {
            get => _sampleTime;
            set => _sampleTime = value;
        }
        public string availability
        {
            get => _availability;
            set => _availability = value;
        }
    }
}
