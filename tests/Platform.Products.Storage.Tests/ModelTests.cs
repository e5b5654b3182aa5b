/*
 * Compares the model recorded in the migrations snapshot with the current design-time model, and
 * fails when they differ. The snapshot model is first finalized and initialized so the differ can
 * read its relational form. Each difference is then reported by its type and a few of its
 * properties.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Xunit;

namespace Platform.Products.Storage.Tests;

public class ModelTests
{
    [Fact]
    public void ModelEqualsTheSnapshot()
    {
        // Only services are taken from this context, and no query runs through it.
        using var context = new ProductDbContext(new DbContextOptionsBuilder<ProductDbContext>().UseNpgsql("Host=127.0.0.1").Options);
        var snapshot = context.GetService<IMigrationsAssembly>().ModelSnapshot;
        Assert.NotNull(snapshot);
        // Finalizing and runtime-initializing the snapshot's model turns it into the same kind of
        // model as the design-time one, so the two relational models can be diffed.
        var snapshotModel = context.GetService<IModelRuntimeInitializer>().Initialize(((IMutableModel)snapshot.Model).FinalizeModel());

        var differences = context.GetService<IMigrationsModelDiffer>().GetDifferences(
            snapshotModel.GetRelationalModel(), context.GetService<IDesignTimeModel>().Model.GetRelationalModel());

        // A non-empty list means the model has changed since the snapshot was written.
        Assert.Empty(differences.Select(d => d.GetType().Name + " " + Describe(d)));
    }

    /// <summary>
    /// Array values such as Columns are joined with "+", so an index on two columns shows as
    /// "name+retailer_id".
    /// </summary>
    private static string Describe(object operation) =>
        string.Join(", ", operation.GetType().GetProperties()
            .Where(p => p.Name is "Name" or "Table" or "Columns" or "ClrType" or "ColumnType")
            .Select(p => p.GetValue(operation) is string[] values ? string.Join("+", values) : p.GetValue(operation)));
}
