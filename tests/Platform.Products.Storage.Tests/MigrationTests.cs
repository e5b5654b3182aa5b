/*
 * Checks the migration chain against the model on real PostgreSQL databases. One test compares the
 * catalog schema of a migrated database with one built by EnsureCreated, then rolls every
 * migration back and applies them again. The other test moves retailer PLUs forward through the
 * later migrations and back down. Schema runs SchemaQuery and sorts its text lines, so two
 * databases compare as plain string arrays.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql;
using Platform.Products.Storage.Facets;
using Platform.Products.Storage.Facets.Plus;
using Xunit;

namespace Platform.Products.Storage.Tests;

public class MigrationTests
{
    /// <summary>
    /// Tables with their columns' types and nullability, indexes and constraints; the migrations
    /// history table aside.
    /// </summary>
    private const string SchemaQuery = """
        SELECT 'column ' || c.relname || '.' || a.attname || ' ' || format_type(a.atttypid, a.atttypmod)
               || CASE WHEN a.attnotnull THEN ' not null' ELSE '' END
        FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid
        WHERE c.relnamespace = 'public'::regnamespace AND c.relkind = 'r' AND a.attnum > 0
          AND NOT a.attisdropped AND c.relname <> '__EFMigrationsHistory'
        UNION ALL
        SELECT 'index ' || indexdef FROM pg_indexes
        WHERE schemaname = 'public' AND tablename <> '__EFMigrationsHistory'
        UNION ALL
        SELECT 'constraint ' || c.relname || ' ' || k.conname || ' ' || pg_get_constraintdef(k.oid)
        FROM pg_constraint k JOIN pg_class c ON c.oid = k.conrelid
        WHERE c.relnamespace = 'public'::regnamespace AND c.relname <> '__EFMigrationsHistory'
        """;

    [Fact]
    public void MigrationsBuildTheModelsSchemaAndRollBack()
    {
        using var migrated = TestDatabase.Empty();
        migrated.Migrate();
        using var created = TestDatabase.Empty();
        created.EnsureCreated();

        // Equal arrays mean the migrations produce exactly what the current model describes: the
        // same column types, nullability, indexes and constraints.
        Assert.Equal(Schema(created), Schema(migrated));

        using (var context = migrated.NewContext())
        {
            var facet = new Facet { Id = Guid.NewGuid(), Name = "Молоко пастеризованное", CreatedAt = DateTime.UtcNow, UpdatedAt = DateTime.UtcNow };
            context.Facets.Add(facet);
            context.SaveChanges();
            // The client never set NameTsv, so Reload is what reads back the value the database
            // stored in name_tsv.
            context.Entry(facet).Reload();
            Assert.NotNull(facet.NameTsv);
            // The lexeme is the stem "молок", not the whole word, so name_tsv holds stemmed
            // lexemes rather than raw tokens.
            Assert.Contains(facet.NameTsv, lexeme => lexeme.Text == "молок");
        }

        using (var context = migrated.NewContext())
        {
            var migrator = context.GetService<IMigrator>();
            // Migration.InitialDatabase targets the state before any migration, so every Down runs
            // in reverse order; the Migrate call after it runs every Up again.
            migrator.Migrate(Migration.InitialDatabase);
            Assert.Empty(context.Database.GetAppliedMigrations());
            migrator.Migrate();
            Assert.Empty(context.Database.GetPendingMigrations());
        }
    }

    [Fact]
    public void RetailerPlusMoveToThePluTableAndBack()
    {
        using var database = TestDatabase.Empty();
        using var context = database.NewContext();
        var migrator = context.GetService<IMigrator>();
        // Stopping at InitialSchema leaves facet with its retailer_plu array column, so the insert
        // below can fill it.
        migrator.Migrate("20201103090000_InitialSchema");
        var facetId = Guid.NewGuid();
        var retailerId = Guid.NewGuid();
        // Each interpolated value becomes a parameter; the string array is sent as text[].
        context.Database.ExecuteSqlInterpolated($@"INSERT INTO facet (id, name, retailer_id, retailer_plu, created_at, updated_at)
            VALUES ({facetId}, {"Apples"}, {retailerId}, {new[] { "4131", "4132" }}, {DateTime.UtcNow}, {DateTime.UtcNow})");

        // The remaining migrations must turn each array element into a Plu row that carries the
        // facet's retailer_id, so "4131" and "4132" become two rows.
        migrator.Migrate();
        var plus = context.Set<Plu>().Where(p => p.FacetId == facetId).OrderBy(p => p.Value).ToList();
        Assert.Equal(new[] { "4131", "4132" }, plus.Select(p => p.Value));
        Assert.All(plus, p => Assert.Equal(retailerId, p.RetailerId));

        // Migrating back down must rebuild the array from those rows. Their order is not part of
        // the check, hence the sort below.
        migrator.Migrate("20201103090000_InitialSchema");
        using var command = new NpgsqlCommand("SELECT retailer_plu FROM facet", (NpgsqlConnection)context.Database.GetDbConnection());
        // The command shares the context's connection, which must be open before ExecuteScalar
        // runs. This database holds only the one facet, so the scalar is that facet's array.
        context.Database.OpenConnection();
        Assert.Equal(new[] { "4131", "4132" }, ((string[])command.ExecuteScalar()).OrderBy(p => p));
    }

    private static string[] Schema(TestDatabase database)
    {
        using var connection = new NpgsqlConnection(database.ConnectionString);
        connection.Open();
        using var command = new NpgsqlCommand(SchemaQuery, connection);
        using var reader = command.ExecuteReader();
        var rows = new List<string>();
        while (reader.Read())
            rows.Add(reader.GetString(0));
        // Ordinal sorting makes the comparison independent of catalog row order and of culture.
        rows.Sort(StringComparer.Ordinal);
        return rows.ToArray();
    }
}
