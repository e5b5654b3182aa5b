/*
 * Maps facet-to-KKT links to "facet_kkt", keyed by facet and registration id so each pair is
 * stored once. The id has no length cap.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Facets.Kkts;

public class DbTypeConfiguration : IEntityTypeConfiguration<FacetKkt>
{
    public void Configure(EntityTypeBuilder<FacetKkt> builder)
    {
        builder.ToTable("facet_kkt");

        builder.HasKey(o => new { o.FacetId, o.KktRegId });

        builder.Property(o => o.KktRegId)
            .IsRequired();

        builder.HasOne(x => x.Facet)
            .WithMany(x => x.Kkts)
            .HasForeignKey(x => x.FacetId);
    }
}
