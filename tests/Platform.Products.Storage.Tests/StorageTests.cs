/*
 * Round-trips a full catalog through a PostgreSQL database and checks the uniqueness rules on
 * brand and tag names. All tests in the class share one TestDatabase fixture, so each uses names
 * no other test uses, such as "Acme", "Red" and "dairy", to stay clear of the unique indexes. The
 * first test saves a facet with every related entity in one context and reads it back in a fresh
 * one, so the values it checks come from the database rather than the change tracker.
 */
using Microsoft.EntityFrameworkCore;
using Platform.Products.Storage.Brands;
using Platform.Products.Storage.Cuts;
using Platform.Products.Storage.Facets;
using Platform.Products.Storage.Facets.AnalyticalMarkups;
using Platform.Products.Storage.Facets.AnalyticalMarkups.Brands;
using Platform.Products.Storage.Facets.AnalyticalMarkups.Features;
using Platform.Products.Storage.Facets.Cuts;
using Platform.Products.Storage.Facets.Features;
using Platform.Products.Storage.Facets.Inns;
using Platform.Products.Storage.Facets.Kkts;
using Platform.Products.Storage.Facets.Plus;
using Platform.Products.Storage.Facets.Tags;
using Platform.Products.Storage.Facets.TagsExport;
using Platform.Products.Storage.Facets.Words;
using Platform.Products.Storage.Tags;
using Platform.Products.Storage.Words;
using Xunit;

namespace Platform.Products.Storage.Tests;

public class StorageTests : IClassFixture<TestDatabase>
{
    /// <summary>
    /// A fixed UTC instant lets read-back values be compared exactly.
    /// </summary>
    private static readonly DateTime Now = new(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
    private readonly TestDatabase _database;

    public StorageTests(TestDatabase database)
    {
        _database = database;
    }

    [Fact]
    public void CatalogIsStoredAndReadBack()
    {
        var localTime = new DateTime(2024, 5, 6, 12, 0, 0, DateTimeKind.Local);
        // DateTime equality compares ticks and ignores Kind, so this holds only when the local
        // zone differs from UTC on that date; otherwise the conversion check below would prove
        // nothing.
        Assert.NotEqual(localTime, localTime.ToUniversalTime());
        var brand = new Brand { Id = Guid.NewGuid(), Name = "Northwind", CreatedAt = Now, UpdatedAt = Now };
        var tag = new Tag { Id = Guid.NewGuid(), Name = "dairy", CreatedAt = Now, UpdatedAt = Now };
        var cut = new Cut { Id = Guid.NewGuid(), Name = "milk", Status = CutStatus.Ready, CreatedAt = Now, UpdatedAt = Now };
        // ulong.MaxValue, like uint.MaxValue on the facet, is the top of its unsigned range;
        // reading it back unchanged shows the stored column keeps the full range.
        var word = new Word { Id = Guid.NewGuid(), Name = "milk", FacetsCount = ulong.MaxValue, CreatedAt = Now };
        var feature = new FacetFeature { Id = Guid.NewGuid(), Name = "fat", CreatedAt = DateTimeOffset.UtcNow };
        // CreatedAt is given in local time while UpdatedAt is UTC; the assertions below expect
        // both to come back as UTC of the same instants.
        var facet = new Facet
        {
            Id = Guid.NewGuid(),
            Name = "Milk 3.2%",
            Barcode = "4600000000001",
            CreatedAt = localTime,
            UpdatedAt = Now,
            Brand = brand,
            MarkedUpByCutsPercent = uint.MaxValue,
            TotalAmountForOneMonth = ulong.MaxValue,
            TotalAmountForThreeMonths = 1,
            TotalAmountForSixMonths = 2,
        };
        // FacetId is not set on these children; it is filled from the facet when the graph is
        // saved, as the Plu check below confirms.
        facet.FacetTags = new List<FacetTag> { new() { Tag = tag, CreatedAt = Now } };
        facet.Inns = new List<FacetInn> { new() { Inn = "7700000000", CreatedAt = Now } };
        facet.Kkts = new List<FacetKkt> { new() { KktRegId = "0000000001", CreatedAt = Now } };
        facet.Plu = new List<Plu> { new() { Id = Guid.NewGuid(), Value = "4011", CreatedAt = Now } };
        facet.FacetCuts = new List<FacetCut> { new() { Cut = cut, CreatedAt = Now } };
        facet.FacetWords = new List<FacetWord> { new() { Word = word, CreatedAt = Now } };
        // The markup refers to the same Brand instance as facet.Brand, so that brand is tracked
        // once and inserted as one row.
        facet.AnalyticalMarkup = new FacetAnalyticalMarkup
        {
            Status = FacetAnalyticalMarkupStatus.MarkedUpWithoutConflicts,
            CreatedAt = Now,
            UpdatedAt = Now,
            Brands = new List<FacetAnalyticalMarkupBrand> { new() { Brand = brand, CreatedAt = Now } },
            FacetFeatures = new List<FacetAnalyticalMarkupFacetFeature>
            {
                new() { FacetFeature = feature, CreatedAt = DateTimeOffset.UtcNow },
            },
        };
        // The export refers to the facet and tag only by id, so it is added to the context
        // separately and saved in the same call.
        var export = new FacetTagExport
        {
            Id = Guid.NewGuid(), FacetId = facet.Id, TagId = tag.Id, CreatedAt = DateTimeOffset.UtcNow, UpdatedAt = DateTimeOffset.UtcNow,
        };

        using (var context = _database.NewContext())
        {
            context.Facets.Add(facet);
            context.FacetTagsExport.Add(export);
            // One SaveChanges inserts the whole graph, with principals inserted before the rows
            // that reference them.
            context.SaveChanges();
        }

        // A new context starts with an empty change tracker, so every value checked below is read
        // from the database.
        using (var context = _database.NewContext())
        {
            var read = context.Facets
                .Include(f => f.Brand)
                .Include(f => f.FacetTags).ThenInclude(t => t.Tag)
                .Include(f => f.Inns)
                .Include(f => f.Kkts)
                .Include(f => f.Plu)
                .Include(f => f.FacetCuts).ThenInclude(c => c.Cut)
                .Include(f => f.FacetWords).ThenInclude(w => w.Word)
                .Include(f => f.AnalyticalMarkup).ThenInclude(m => m.Brands)
                .Include(f => f.AnalyticalMarkup).ThenInclude(m => m.FacetFeatures).ThenInclude(f => f.FacetFeature)
                .Single(f => f.Id == facet.Id);

            Assert.Equal("Northwind", read.Brand.Name);
            Assert.Equal("dairy", Assert.Single(read.FacetTags).Tag.Name);
            Assert.Equal("7700000000", Assert.Single(read.Inns).Inn);
            Assert.Equal("0000000001", Assert.Single(read.Kkts).KktRegId);
            var plu = Assert.Single(read.Plu);
            Assert.Equal(("4011", facet.Id), (plu.Value, plu.FacetId));
            Assert.Equal(CutStatus.Ready, Assert.Single(read.FacetCuts).Cut.Status);
            Assert.Equal(ulong.MaxValue, Assert.Single(read.FacetWords).Word.FacetsCount);
            Assert.Equal(FacetAnalyticalMarkupStatus.MarkedUpWithoutConflicts, read.AnalyticalMarkup.Status);
            // Brands loads only the link rows, not the Brand entities, so the check compares
            // BrandId.
            Assert.Equal(brand.Id, Assert.Single(read.AnalyticalMarkup.Brands).BrandId);
            Assert.Equal("fat", Assert.Single(read.AnalyticalMarkup.FacetFeatures).FacetFeature.Name);
            Assert.Equal(tag.Id, context.FacetTagsExport.Single(e => e.FacetId == facet.Id).TagId);

            Assert.Equal(uint.MaxValue, read.MarkedUpByCutsPercent);
            Assert.Equal(ulong.MaxValue, read.TotalAmountForOneMonth);
            // The facet never set Properties, so the column default gives the empty object.
            Assert.Equal("{}", read.Properties);

            Assert.Equal(DateTimeKind.Utc, read.CreatedAt.Kind);
            // localTime was stored as its UTC instant and comes back with Kind Utc.
            Assert.Equal(localTime.ToUniversalTime(), read.CreatedAt);
            Assert.Equal(DateTimeKind.Utc, read.UpdatedAt.Kind);
            Assert.Equal(Now, read.UpdatedAt);
            // Brand values were saved in UTC; this shows the UTC Kind is applied on other entities
            // too, not only on facet.
            Assert.Equal(DateTimeKind.Utc, read.Brand.CreatedAt.Kind);
        }
    }

    [Fact]
    public void BrandNamesDifferingOnlyByCaseAreRefused()
    {
        using var context = _database.NewContext();
        context.Brands.Add(new Brand { Id = Guid.NewGuid(), Name = "Acme", CreatedAt = Now, UpdatedAt = Now });
        context.SaveChanges();

        context.Brands.Add(new Brand { Id = Guid.NewGuid(), Name = "ACME", CreatedAt = Now, UpdatedAt = Now });
        // Brand names are compared ignoring case, so "ACME" is refused after "Acme".
        Assert.Throws<DbUpdateException>(() => context.SaveChanges());
    }

    [Fact]
    public void LiveTagNamesDifferingOnlyByCaseAreRefusedButDeletedNamesAreReused()
    {
        using (var context = _database.NewContext())
        {
            context.Tags.Add(new Tag { Id = Guid.NewGuid(), Name = "Red", CreatedAt = Now, UpdatedAt = Now });
            // "Old" is saved already deleted.
            context.Tags.Add(new Tag { Id = Guid.NewGuid(), Name = "Old", CreatedAt = Now, UpdatedAt = Now, DeletedAt = Now });
            context.SaveChanges();
        }

        using (var context = _database.NewContext())
        {
            // A live "old" is accepted because only live tags take part in name uniqueness, so the
            // deleted "Old" does not block it.
            context.Tags.Add(new Tag { Id = Guid.NewGuid(), Name = "old", CreatedAt = Now, UpdatedAt = Now });
            context.SaveChanges();
            context.Tags.Add(new Tag { Id = Guid.NewGuid(), Name = "red", CreatedAt = Now, UpdatedAt = Now });
            // "red" collides with the live "Red" regardless of case, so this save fails.
            Assert.Throws<DbUpdateException>(() => context.SaveChanges());
        }
    }
}
