/*
 * Maps the cut_brand join table, which links cuts to brands many-to-many. Each row carries both
 * foreign keys and a creation time.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Platform.Products.Storage.Brands;
using Core.Storage;

namespace Platform.Products.Storage.Cuts.Brands;

public class CutBrand : ICreatedEntity {
  public Guid CutId { get; set; }
  public Guid BrandId { get; set; }
  public DateTime CreatedAt { get; set; }

  public virtual Cut Cut { get; set; }
  public virtual Brand Brand { get; set; }
}

public class DbTypeConfiguration : IEntityTypeConfiguration<CutBrand> {
  public void Configure(EntityTypeBuilder<CutBrand> builder) {
    builder.ToTable("cut_brand");
    // The composite key lets a given cut and brand pair appear only once; inserting the same pair
    // twice fails.
    builder.HasKey(x => new {
      x.CutId,
      x.BrandId,
    });

    builder.HasOne(x => x.Brand)
      .WithMany(x => x.CutBrands)
      .HasForeignKey(x => x.BrandId);
    builder.HasOne(x => x.Cut)
      .WithMany(x => x.CutBrands)
      .HasForeignKey(x => x.CutId);
  }
}
