/*
 * Maps the cut_facetfeature join table, which links cuts to facet features many-to-many.
 * Cut.CutFacetFeatures and FacetFeature.CutFacetFeatures list the rows for each side.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Platform.Products.Storage.Facets.Features;

namespace Platform.Products.Storage.Cuts.Features;

public class CutFacetFeature {
  public Guid CutId { get; set; }
  public Guid FacetFeatureId { get; set; }
  public DateTimeOffset CreatedAt { get; set; }

  public virtual Cut Cut { get; set; }
  public virtual FacetFeature FacetFeature { get; set; }
}

public class DbTypeConfiguration : IEntityTypeConfiguration<CutFacetFeature> {
  public void Configure(EntityTypeBuilder<CutFacetFeature> builder) {
    builder.ToTable("cut_facetfeature");
    // The composite key lets a given cut and facet feature pair exist only once, and it serves as
    // the primary key.
    builder.HasKey(x => new {
      x.CutId,
      x.FacetFeatureId,
    });

    builder.HasOne(x => x.Cut)
      .WithMany(x => x.CutFacetFeatures)
      .HasForeignKey(x => x.CutId);
    builder.HasOne(x => x.FacetFeature)
      .WithMany(x => x.CutFacetFeatures)
      .HasForeignKey(x => x.FacetFeatureId);
  }
}
