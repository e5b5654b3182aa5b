/*
 * Maps the link between a facet's analytical markup and a facet feature. The pair is the key, so
 * each feature is attached to a given markup once.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Facets.AnalyticalMarkups.Features;

public class DbTypeConfiguration : IEntityTypeConfiguration<FacetAnalyticalMarkupFacetFeature>
{
    public void Configure(EntityTypeBuilder<FacetAnalyticalMarkupFacetFeature> builder)
    {
        builder.ToTable("facet_analyticalmarkup_facetfeature");
        builder.HasKey(x => new { x.FacetId, x.FacetFeatureId });
        
        builder.HasOne(x => x.FacetAnalyticalMarkup)
            .WithMany(x => x.FacetFeatures)
            .HasForeignKey(x => x.FacetId);
        
        // On FacetFeature, the inverse collection is named FacetAnalyticalMarkup even though it
        // holds these link rows.
        builder.HasOne(x => x.FacetFeature)
            .WithMany(x => x.FacetAnalyticalMarkup)
            .HasForeignKey(x => x.FacetFeatureId);
    }
}
