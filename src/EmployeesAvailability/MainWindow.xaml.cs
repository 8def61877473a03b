/*
 * Desktop window that loads employees from the directory once and keeps only those with a SIP
 * address the running Lync client resolves to a contact. It then samples each employee's presence,
 * first during construction and then every 60 seconds. Each sample updates the Employee objects in
 * place and writes one history row per employee to the database in one SaveChanges.
 * EmployeesCollection is a name-sorted collection built during loading that holds the same
 * Employee objects the sampler updates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.DirectoryServices;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Lync.Model;

namespace EmployeesAvailability
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Employees with a resolved Lync contact; the sampler iterates this list, not the
        /// observable collection.
        /// </summary>
        List<Employee> employees;
        DispatcherTimer timer;
        private static int REFRESH_INTERVAL = 60;
        LyncClient lyncClient;
        public ObservableCollection<Employee> EmployeesCollection
        {
            get { return _EmployeesCollection; }
        }

        /// <summary>
        /// Replaced rather than filled by GetAllEmployees, which runs before InitializeComponent,
        /// so anything reading EmployeesCollection during initialization gets the loaded instance.
        /// </summary>
        private ObservableCollection<Employee> _EmployeesCollection = new ObservableCollection<Employee>();

        public MainWindow()
        {
            // Attaches to the Lync client running on this machine; the directory load below needs
            // it to resolve contacts.
            lyncClient = LyncClient.GetClient();
            GetAllEmployees();
            // The first sample is taken and saved synchronously, so the window is not built until
            // the directory search and database write finish.
            GetAllEmployeesAvailability();

            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(REFRESH_INTERVAL);
            // The handler is attached after Start, but ticks are dispatched on this thread, so
            // none can run before the constructor returns; the first comes about 60 seconds later.
            timer.Start();
            timer.Tick += OnElapsedEvent;
            InitializeComponent();
            
        }
        private void OnElapsedEvent(object sender, EventArgs e)
        {
            // Runs on the UI thread, so the Lync queries and the database write block the window
            // while they run.
            GetAllEmployeesAvailability();
        }
        
        
        private void GetAllEmployees()
        {
            // Starts a fresh list on each call; GetAllEmployeesAvailability needs this to have run
            // first.
            employees = new List<Employee>();
            DirectorySearcher search = new DirectorySearcher();
            string domainName = "ldap.corp.example";
            string containerName = @"ou=Employees,dc=corp,dc=example";
            search.SearchRoot = new DirectoryEntry(string.Format(@"LDAP://{0}/{1}", domainName, containerName));

            search.PropertiesToLoad.Add("displayName");
            search.PropertiesToLoad.Add("cn");
            search.PropertiesToLoad.Add("department");
            search.PropertiesToLoad.Add("title");
            search.PropertiesToLoad.Add("memberOf");
            search.PropertiesToLoad.Add("msRTCSIP-PrimaryUserAddress");
            // Matches every object of class user under the container.
            search.Filter = string.Format("(&(objectClass=user))");
            SearchResultCollection searchResultCollection = search.FindAll();
            foreach (SearchResult searchResult in searchResultCollection)
            {
                Employee employee = new Employee();
                // Values are read through the bound directory entry rather than
                // searchResult.Properties, so PropertiesToLoad does not limit what is read here.
                var directoryEntry = searchResult.GetDirectoryEntry();
                try
                {
                    // A user without displayName throws here and is skipped by the catch below;
                    // department and title may end up null.
                    employee.DisplayName = directoryEntry.Properties["displayName"].Value.ToString();
                    employee.Department = directoryEntry.Properties["department"].Value?.ToString();
                    employee.Title = directoryEntry.Properties["title"].Value?.ToString();
                    // Users without a SIP address are skipped silently, and so are those whose
                    // contact lookup returns null.
                    if (directoryEntry.Properties.Contains("msRTCSIP-PrimaryUserAddress"))
                    {
                        employee.SipURI = directoryEntry.Properties["msRTCSIP-PrimaryUserAddress"].Value.ToString();
                        if (employee.SipURI != null)
                        {
                            employee.LyncContact = lyncClient.ContactManager.GetContactByUri(employee.SipURI);
                            if (employee.LyncContact != null)
                                employees.Add(employee);
                        }
                    }

                }
                catch (Exception e)
                {
                    // A failure for one user is written to the console and the loop continues with
                    // the next.
                    System.Console.WriteLine(e.Message);
                }
            }
            var orderedEmployees = from e in employees orderby e.DisplayName select e;
            _EmployeesCollection = new ObservableCollection<Employee>(orderedEmployees);
        }
        private void GetAllEmployeesAvailability()
        {
            // A new context per sample, whose rows are all written by the single SaveChanges call
            // below.
            var entities = new EmployeesAvailabilityEntities();
            foreach (var employee in employees)
            {
                // Updates the shared Employee object, which is also the item held by
                // EmployeesCollection.
                employee.Availability = GetContactAvailability(employee.LyncContact);
                // The stored text is the mapped label, and the sample time is local time.
                entities.EmployeesAvailabilityHistory.Add(new EmployeesAvailabilityHistory { employeeLogin = employee.SipURI, sampleTime = DateTime.Now, availability = AvailabilityStateToAvailabilityVisualState(employee.Availability) });
            }
            entities.SaveChanges();
        }
        /// <summary>
        /// Collapses Lync presence into six labels: the idle and away states, including BusyIdle,
        /// become "Away", and Invalid, None and any unlisted value become "Unknown".
        /// </summary>
        private static string AvailabilityStateToAvailabilityVisualState(Microsoft.Lync.Model.ContactAvailability availability)
        {
            string text;
            switch (availability)
            {
                case ContactAvailability.Invalid:
                case ContactAvailability.None:
                    text = "Unknown";
                    break;
                case ContactAvailability.Free:
                    text = "Available";
                    break;
                case ContactAvailability.FreeIdle:
                case ContactAvailability.BusyIdle:
                case ContactAvailability.TemporarilyAway:
                case ContactAvailability.Away:
                    text = "Away";
                    break;
                case ContactAvailability.Busy:
                    text = "Busy";
                    break;
                case ContactAvailability.DoNotDisturb:
                    text = "DoNotDisturb";
                    break;
                case ContactAvailability.Offline:
                    text = "Offline";
                    break;
                default:
                    text = "Unknown";
                    break;
            }
            return text;
        }

        private Microsoft.Lync.Model.ContactAvailability GetContactAvailability(Microsoft.Lync.Model.Contact lyncContact)
        {
            // The availability information comes back as object and is unboxed directly to
            // ContactAvailability, so a value of another type throws InvalidCastException.
            return (Microsoft.Lync.Model.ContactAvailability)lyncContact.GetContactInformation(Microsoft.Lync.Model.ContactInformationType.Availability);
        }
    }
}
