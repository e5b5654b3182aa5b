/*
 * Runs the facet query extension methods against a PostgreSQL database seeded once with two
 * facets, and checks which names each filter returns. The Catalog fixture creates and seeds the
 * database before the class's first test and disposes it after the last. Each test opens its own
 * context through Names, which projects the matching names and sorts them so the results compare
 * as arrays.
 */
using Platform.Products.Storage.Facets;
using Platform.Products.Storage.Queries;
using Xunit;

namespace Platform.Products.Storage.Tests;

public class FacetQueriesTests : IClassFixture<FacetQueriesTests.Catalog>
{
    /// <summary>
    /// A database holding two facets with different names and JSON properties.
    /// </summary>
    public sealed class Catalog : IDisposable
    {
        public TestDatabase Database { get; } = new();

        /// <summary>
        /// Seeding happens once for the whole class. The tests only read, so they can share these
        /// two rows.
        /// </summary>
        public Catalog()
        {
            var now = DateTime.UtcNow;
            using var context = Database.NewContext();
            context.Facets.AddRange(
                new Facet { Id = Guid.NewGuid(), Name = "Green Tea 100g", Properties = """{"color": "green", "weight": 100}""", CreatedAt = now, UpdatedAt = now },
                new Facet { Id = Guid.NewGuid(), Name = "Black Coffee 250g", Properties = """{"color": "black", "weight": 250}""", CreatedAt = now, UpdatedAt = now });
            context.SaveChanges();
        }

        public void Dispose() => Database.Dispose();
    }

    private readonly TestDatabase _database;

    public FacetQueriesTests(Catalog catalog)
    {
        _database = catalog.Database;
    }

    private string[] Names(Func<ProductDbContext, IQueryable<Facet>> query)
    {
        using var context = _database.NewContext();
        // Sorting makes each assertion independent of the order the rows come back in.
        return query(context).Select(f => f.Name).OrderBy(n => n).ToArray();
    }

    [Fact]
    public void PropertiesFilterOnContainedJson()
    {
        Assert.Equal(new[] { "Green Tea 100g" }, Names(c => c.Facets.WhereIncludedProperties("""{"color": "green"}""")));
        Assert.Equal(new[] { "Black Coffee 250g" }, Names(c => c.Facets.WhereExcludedProperties("""{"color": "green"}""")));
        // Every pair in the argument must be present. Green Tea has color green but weight 100, so
        // no facet matches.
        Assert.Empty(Names(c => c.Facets.WhereIncludedProperties("""{"color": "green", "weight": 250}""")));
    }

    [Fact]
    public void ILikeArrayMatchesAnyPatternAndEmptyListNothing()
    {
        // A row matching any pattern is returned, case ignored: "%tea%" matches Green Tea and
        // "black%" matches Black Coffee, so both come back.
        Assert.Equal(new[] { "Black Coffee 250g", "Green Tea 100g" }, Names(c => c.Facets.FilterByILikeArray(new List<string> { "%tea%", "black%" })));
        // The underscore is a single-character wildcard, so here it matches the space in "Green
        // Tea".
        Assert.Equal(new[] { "Green Tea 100g" }, Names(c => c.Facets.FilterByILikeArray(new List<string> { "green_tea%" })));
        // An empty pattern list matches no rows rather than all of them.
        Assert.Empty(Names(c => c.Facets.FilterByILikeArray(new List<string>())));
    }

    [Fact]
    public void RegexMatchesIgnoringCase()
    {
        // The pattern mixes lower and upper case while the name is "Black Coffee", so the match
        // relies on case being ignored; \s+ spans the space.
        Assert.Equal(new[] { "Black Coffee 250g" }, Names(c => c.Facets.FilterByRegexCaseInsensitive("^black\\s+COFFEE")));
    }
}
