/*
 * Maps the link between a facet's analytical markup and a brand, with a required relationship to
 * each side.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Facets.AnalyticalMarkups.Brands;

public class DbTypeConfiguration : IEntityTypeConfiguration<FacetAnalyticalMarkupBrand>
{
    public void Configure(EntityTypeBuilder<FacetAnalyticalMarkupBrand> builder)
    {
        builder.ToTable("facet_analyticalmarkup_brand");
        
        // Because of the composite key, a brand can be linked to a given facet's markup only once.
        // FacetId points at the markup row, whose own key is also FacetId.
        builder.HasKey(x => new { x.FacetId, x.BrandId });

        builder.HasOne(x => x.FacetAnalyticalMarkup)
            .WithMany(x => x.Brands)
            .HasForeignKey(x => x.FacetId);
        
        builder.HasOne(x => x.Brand)
            .WithMany(x => x.FacetAnalyticalMarkupBrands)
            .HasForeignKey(x => x.BrandId);
    }
}
