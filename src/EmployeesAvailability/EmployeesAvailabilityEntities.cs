/*
 * Entity Framework context for the availability history table. It connects through the named
 * connection string "EmployeesAvailabilityEntities" and exposes the history rows as a set.
 */
namespace EmployeesAvailability
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class EmployeesAvailabilityEntities : DbContext
    {
        private DbSet<EmployeesAvailabilityHistory> _employeesAvailabilityHistory;
        public EmployeesAvailabilityEntities()
            : base("name=EmployeesAvailabilityEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Entity Framework from building the model from these classes by
            // convention, so the named connection string must supply the model mapping.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<EmployeesAvailabilityHistory> EmployeesAvailabilityHistory
        {
            get => _employeesAvailabilityHistory;
            set => _employeesAvailabilityHistory = value;
        }
    }
}
