using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Xunit;

namespace Platform.Products.Storage.Tests;

/// <summary>
/// A new database of its own on the server that PRODUCTS_DB names, dropped again on dispose.
/// </summary>
public sealed class TestDatabase : IDisposable
{
    private readonly string _server;
    private readonly string _name = "test_" + Guid.NewGuid().ToString("N");

    public string ConnectionString { get; }

    public TestDatabase() : this(created: true)
    {
    }

    private TestDatabase(bool created)
    {
        _server = Environment.GetEnvironmentVariable("PRODUCTS_DB");
        Assert.False(string.IsNullOrEmpty(_server), "PRODUCTS_DB is not set: run the tests through scripts/with-postgres.sh");
        Execute(_server, $"CREATE DATABASE {_name}");
        ConnectionString = new NpgsqlConnectionStringBuilder(_server) { Database = _name }.ConnectionString;
        if (created)
            Migrate();
    }

    /// <summary>
    /// Builds the schema with the migrations, as hosts do.
    /// </summary>
    public void Migrate()
    {
        using var context = NewContext();
        context.Database.Migrate();
        ReloadTypes(context);
    }

    /// <summary>
    /// A database with no schema in it.
    /// </summary>
    public static TestDatabase Empty() => new(created: false);

    /// <summary>
    /// Builds the schema from the model alone, after the extensions that its columns and indexes need.
    /// </summary>
    public void EnsureCreated()
    {
        Execute(ConnectionString, "CREATE EXTENSION citext; CREATE EXTENSION pg_trgm;");
        using var context = NewContext();
        ReloadTypes(context);
        context.Database.EnsureCreated();
    }

    public ProductDbContext NewContext() =>
        new(new DbContextOptionsBuilder<ProductDbContext>().UseNpgsql(ConnectionString).Options);

    /// <summary>
    /// Npgsql 6 caches a database's types per connection string; citext made after that is unknown to it.
    /// </summary>
    private static void ReloadTypes(ProductDbContext context)
    {
        context.Database.OpenConnection();
        ((NpgsqlConnection)context.Database.GetDbConnection()).ReloadTypes();
        context.Database.CloseConnection();
    }

    public void Dispose()
    {
        NpgsqlConnection.ClearAllPools();
        Execute(_server, $"DROP DATABASE IF EXISTS {_name} WITH (FORCE)");
    }

    private static void Execute(string connectionString, string sql)
    {
        using var connection = new NpgsqlConnection(connectionString);
        connection.Open();
        using var command = new NpgsqlCommand(sql, connection);
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// Runs the tests in a zone away from UTC, so that storing a Local DateTime shows its conversion.
    /// </summary>
    [ModuleInitializer]
    internal static void UseZoneAwayFromUtc()
    {
        Environment.SetEnvironmentVariable("TZ", "Asia/Novosibirsk");
        TimeZoneInfo.ClearCachedData();
    }
}
