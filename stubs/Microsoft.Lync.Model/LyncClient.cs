// Stand-in for the Lync 2013 SDK's Microsoft.Lync.Model, which no registry serves.
// It holds only what MainWindow calls. It is signed in to no server and knows no
// presence, so every contact reports ContactAvailability.None.
namespace Microsoft.Lync.Model
{
    public enum ContactInformationType { Availability }

    public enum ContactAvailability { Invalid, None, Free, FreeIdle, Busy, BusyIdle, DoNotDisturb, TemporarilyAway, Away, Offline }

    public class LyncClient
    {
        private readonly ContactManager _contactManager = new ContactManager();

        public static LyncClient GetClient()
        {
            // This stub returns a new client on every call, while the SDK throws when no client is
            // running.
            return new LyncClient();
        }

        public ContactManager ContactManager
        {
            get => _contactManager;
        }
    }

    public class ContactManager
    {
        public Contact GetContactByUri(string contactUri)
        {
            return new Contact();
        }
    }

    public class Contact
    {
        public object GetContactInformation(ContactInformationType contactInformationType)
        {
            return ContactAvailability.None;
        }
    }
}
