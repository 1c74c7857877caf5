using Microsoft.Extensions.Configuration;
using rPlanControl.dal;
using Xunit;

namespace rPlanControl.tests
{
    /// <summary>
    /// Drops and creates the database once per run; the tests of its one collection run in turn.
    /// </summary>
    public class DatabaseFixture
    {
        public IConfiguration Configuration { get; } = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json")
            .AddEnvironmentVariables()
            .Build();

        public DatabaseFixture()
        {
            using var context = new rPlanControlContext(Configuration);
            context.Database.EnsureDeleted();
            context.Database.EnsureCreated();
        }
    }

    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }

    [Collection("db")]
    public abstract class DatabaseTest
    {
        protected readonly IConfiguration _configuration;

        protected DatabaseTest(DatabaseFixture fixture)
        {
            _configuration = fixture.Configuration;
        }

        protected rPlanControlContext Context()
        {
            return new rPlanControlContext(_configuration);
        }

        /// <summary>
        /// Stores rows that the services under test do not write.
        /// </summary>
        protected void Add(params object[] entities)
        {
            using var context = Context();
            context.AddRange(entities);
            context.SaveChanges();
        }
    }
}
