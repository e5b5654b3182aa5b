/*
 * Maps FacetAnalyticalMarkup as a one-to-one extension of Facet in its own table, keyed by the
 * facet's id, with indexes on update time and status.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Facets.AnalyticalMarkups;

public class DbTypeConfiguration : IEntityTypeConfiguration<FacetAnalyticalMarkup>
{
    public void Configure(EntityTypeBuilder<FacetAnalyticalMarkup> builder)
    {
        builder.ToTable("facet_analyticalmarkup");

        builder.HasKey(x => x.FacetId);

        // FacetId is both the key and the foreign key, so each facet has at most one markup, and a
        // markup cannot exist without its facet.
        builder.HasOne(x => x.Facet)
            .WithOne(x => x.AnalyticalMarkup)
            .HasForeignKey<FacetAnalyticalMarkup>(x => x.FacetId);

        builder.HasIndex(x => x.UpdatedAt);
        builder.HasIndex(x => x.Status);
    }
}
