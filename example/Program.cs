using Microsoft.EntityFrameworkCore;
using Npgsql;
using Platform.Products.Storage;
using Platform.Products.Storage.Brands;
using Platform.Products.Storage.Facets;
using Platform.Products.Storage.Facets.Plus;
using Platform.Products.Storage.Facets.Tags;
using Platform.Products.Storage.Queries;
using Platform.Products.Storage.Tags;

var connectionString = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("PRODUCTS_DB");
using var context = new ProductDbContext(new DbContextOptionsBuilder<ProductDbContext>().UseNpgsql(connectionString).Options);

context.Database.Migrate();
// The migrations have just created citext, which Npgsql does not know of until it reloads the types.
context.Database.OpenConnection();
((NpgsqlConnection)context.Database.GetDbConnection()).ReloadTypes();
context.Database.CloseConnection();

var now = DateTime.UtcNow;
var brand = new Brand { Id = Guid.NewGuid(), Name = "Northwind", CreatedAt = now, UpdatedAt = now };
var tag = new Tag { Id = Guid.NewGuid(), Name = "drinks", CreatedAt = now, UpdatedAt = now };
context.Facets.AddRange(
    new Facet
    {
        Id = Guid.NewGuid(),
        Name = "Green Tea 100g",
        Brand = brand,
        Properties = """{"color": "green", "weight": 100}""",
        CreatedAt = now,
        UpdatedAt = now,
        FacetTags = new List<FacetTag> { new() { Tag = tag, CreatedAt = now } },
        Plu = new List<Plu> { new() { Id = Guid.NewGuid(), Value = "4011", CreatedAt = now } },
    },
    new Facet
    {
        Id = Guid.NewGuid(),
        Name = "Black Coffee 250g",
        Brand = brand,
        Properties = """{"color": "black", "weight": 250}""",
        CreatedAt = now,
        UpdatedAt = now,
    });
context.SaveChanges();

Print("WhereIncludedProperties {\"color\": \"green\"}", context.Facets.WhereIncludedProperties("""{"color": "green"}"""));
Print("WhereExcludedProperties {\"color\": \"green\"}", context.Facets.WhereExcludedProperties("""{"color": "green"}"""));
Print("FilterByILikeArray [%tea%, black%]", context.Facets.FilterByILikeArray(new List<string> { "%tea%", "black%" }));
Print("FilterByRegexCaseInsensitive ^black", context.Facets.FilterByRegexCaseInsensitive("^black"));

static void Print(string filter, IQueryable<Facet> facets) =>
    Console.WriteLine($"{filter}: {string.Join(", ", facets.Select(f => f.Name).OrderBy(name => name))}");
