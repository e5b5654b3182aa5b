/*
 * Sets up the Entity Framework Core session for product storage, with one DbSet for each stored
 * entity: facets and their tags, exports, cuts, features, words and analytical markups, plus
 * brands, tags and words themselves. Callers query and save through these sets. OnModelCreating
 * builds the model through three ModelBuilder extensions from the shared storage library.
 */
using System;
using System.Linq.Expressions;
using Core.Storage;
using Core.Storage.EntityFrameworkCore;
using Core.Storage.EntityFrameworkCore.Converters;
using Microsoft.EntityFrameworkCore;
using Platform.Products.Storage.Facets;
using Platform.Products.Storage.Facets.AnalyticalMarkups;
using Platform.Products.Storage.Facets.AnalyticalMarkups.Brands;
using Platform.Products.Storage.Facets.AnalyticalMarkups.Features;
using Platform.Products.Storage.Facets.Cuts;
using Platform.Products.Storage.Facets.Features;
using Platform.Products.Storage.Facets.Inns;
using Platform.Products.Storage.Facets.Kkts;
using Platform.Products.Storage.Facets.Tags;
using Platform.Products.Storage.Facets.TagsExport;
using Platform.Products.Storage.Facets.Words;
using Platform.Products.Storage.Brands;
using Platform.Products.Storage.Cuts;
using Platform.Products.Storage.Cuts.Brands;
using Platform.Products.Storage.Cuts.Features;
using Platform.Products.Storage.Tags;
using Platform.Products.Storage.Words;

namespace Platform.Products.Storage;

public class ProductDbContext : DbContext
{
    public DbSet<Facet> Facets { get; set; }

    public DbSet<FacetTag> FacetTags { get; set; }

    public DbSet<FacetTagExport> FacetTagsExport { get; set; }

    public DbSet<FacetInn> FacetInn { get; set; }

    public DbSet<FacetKkt> FacetKkts { get; set; }

    public DbSet<Brand> Brands { get; set; }

    public DbSet<Tag> Tags { get; set; }

    public DbSet<Cut> Cuts { get; set; }

    public DbSet<CutBrand> CutBrands { get; set; }

    public DbSet<CutFacetFeature> CutFacetFeatures { get; set; }

    public DbSet<FacetAnalyticalMarkup> FacetAnalyticalMarkups { get; set; }

    public DbSet<FacetAnalyticalMarkupBrand> FacetAnalyticalMarkupBrands { get; set; }

    public DbSet<FacetAnalyticalMarkupFacetFeature> FacetAnalyticalMarkupFacetFeatures { get; set; }

    public DbSet<FacetCut> FacetCuts { get; set; }

    public DbSet<FacetWord> FacetWords { get; set; }

    public DbSet<Word> Words { get; set; }

    public DbSet<FacetFeature> FacetFeatures { get; set; }

    /// <summary>
    /// Provider, connection string and other options come from the caller, typically dependency
    /// injection, typed to this context.
    /// </summary>
    public ProductDbContext(DbContextOptions<ProductDbContext> options) : base(options) { }

    protected override void OnModelCreating(ModelBuilder mb)
    {
        // Entity-specific settings, such as the tag and word DbTypeConfiguration classes with
        // their tables, keys and indexes, enter the model through this call.
        mb.UseEntityTypeConfiguration<ProductDbContext>();
        // The raw SQL in FacetQueries writes table and column names as lowercased C# names, such
        // as facet, name and properties. It relies on this convention mapping one-word names to
        // the same text.
        mb.UseSnakeCaseNamingConvention();
        // The converter is registered for the DateTime type, so properties like CreatedAt and
        // UpdatedAt on Tag and Word go through it.
        mb.UseValueConverterForType<DateTime>(new DateTimeUtcKindConverter());
    }
}
