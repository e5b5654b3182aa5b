/*
 * Maps the Brand entity to the "brand" table with EF Core. Name is a required citext column of at
 * most 100 characters with a unique index. Each Facet points to its brand through BrandId, and
 * cuts attach to brands through CutBrand rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Platform.Products.Storage.Cuts.Brands;
using Platform.Products.Storage.Facets;
using Platform.Products.Storage.Facets.AnalyticalMarkups.Brands;
using Core.Storage;

namespace Platform.Products.Storage.Brands;

public class Brand : IUniqueIdentifiableEntity, ICreatedEntity, IUpdatedEntity,
  IDeletedEntity, INamedEntity {
  public Guid Id { get; set; }
  public DateTime CreatedAt { get; set; }
  public DateTime UpdatedAt { get; set; }
  public DateTime? DeletedAt { get; set; }
  public string Name { get; set; }

  public virtual ICollection<Facet> Facets { get; set; }
  public virtual ICollection<CutBrand> CutBrands { get; set; }
  public virtual ICollection<FacetAnalyticalMarkupBrand> FacetAnalyticalMarkupBrands { get; set; }
}

public class DbTypeConfiguration : IEntityTypeConfiguration<Brand> {
  public void Configure(EntityTypeBuilder<Brand> tb) {
    tb.ToTable("brand");

    tb.Property(x => x.Name)
      .HasColumnType("citext")
      .HasMaxLength(100)
      .IsRequired();

    tb.HasKey(x => x.Id);
    // Because the column is citext, this unique index compares names without regard to case, so
    // "Acme" and "ACME" cannot both be stored.
    tb.HasIndex(x => x.Name)
      .IsUnique();

    tb.HasMany(x => x.Facets)
      .WithOne(x => x.Brand)
      .HasForeignKey(x => x.BrandId);
  }
}
