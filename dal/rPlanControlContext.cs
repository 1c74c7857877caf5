using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal
{
    /// <summary>
    /// The one database context, on the connection string ConnectionStrings:DefaultConnection of
    /// the configuration that the DAOs get. The schema comes from this model (EnsureCreated).
    /// </summary>
    public class rPlanControlContext : DbContext
    {
        private readonly IConfiguration _configuration;

        public rPlanControlContext(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public DbSet<ActionsLog> ActionsLogs { get; set; }
        public DbSet<Category> Categories { get; set; }
        public DbSet<Machine> Machines { get; set; }
        public DbSet<Note> Notes { get; set; }
        public DbSet<Calendar> Calendars { get; set; }
        public DbSet<CalendarHoliday> CalendarHolidays { get; set; }
        public DbSet<SubContractor> SubContractors { get; set; }
        public DbSet<Work> Works { get; set; }
        public DbSet<WorkContractor> WorkContractors { get; set; }
        public DbSet<Worker> Workers { get; set; }
        public DbSet<WorkWorker> WorkWorkers { get; set; }
        public DbSet<Plan> Plans { get; set; }
        public DbSet<DayPlan> DayPlans { get; set; }
        public DbSet<DayWorkContractor> DayWorkContractors { get; set; }
        public DbSet<DayWorkWorker> DayWorkWorkers { get; set; }
        public DbSet<DocumentType> DocumentTypes { get; set; }
        public DbSet<SubContractorDocument> SubContractorDocuments { get; set; }
        public DbSet<WorkerDocument> WorkerDocuments { get; set; }
        public DbSet<AuthPayLog> AuthPayLogs { get; set; }
        public DbSet<User> Users { get; set; }
        public DbSet<UserRole> UserRoles { get; set; }
        public DbSet<UserGroup> UserGroups { get; set; }
        public DbSet<Permission> Permissions { get; set; }
        public DbSet<RolePermision> RolePermisions { get; set; }
        public DbSet<UserEmail> UserEmails { get; set; }
        public DbSet<EmailInfo> EmailInfos { get; set; }
        public DbSet<EmailTemplate> EmailTemplates { get; set; }
        public DbSet<Notifications> Notifications { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseNpgsql(_configuration.GetConnectionString("DefaultConnection"));
        }

        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // The dates here are local calendar dates.
            configurationBuilder.Properties<DateTime>().HaveColumnType("timestamp without time zone");
        }
    }
}
