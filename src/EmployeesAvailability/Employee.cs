/*
 * Holds one employee's name, department, title and SIP address, along with the Lync contact found
 * for them and that contact's latest availability. Only Availability raises PropertyChanged. A
 * binding therefore refreshes when presence changes, but not when any other property is
 * reassigned.
 */
namespace EmployeesAvailability
{
    using System.ComponentModel;
    using Microsoft.Lync.Model;

    public class Employee : INotifyPropertyChanged
    {
        private string _displayName;
        private string _department;
        private string _title;
        private string _sipURI;
        private Contact _lyncContact;
        private ContactAvailability _availability;

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayName
        {
            get => _displayName;
            set => _displayName = value;
        }
        public string Department
        {
            get => _department;
            set => _department = value;
        }
        public string Title
        {
            get => _title;
            set => _title = value;
        }
        public string SipURI
        {
            get => _sipURI;
            set => _sipURI = value;
        }
        public Contact LyncContact
        {
            get => _lyncContact;
            set => _lyncContact = value;
        }
        public ContactAvailability Availability
        {
            get => _availability;
            set
            {
                _availability = value;
                // Raised on every assignment, even when the value is unchanged; the
                // null-conditional call skips the event when nothing has subscribed.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Availability)));
            }
        }
    }
}
