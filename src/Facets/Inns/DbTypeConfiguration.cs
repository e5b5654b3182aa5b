/*
 * Maps facet-to-INN links to "facet_inn". The key is the facet plus the INN string, so a facet can
 * hold several INNs but each one only once.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Facets.Inns;

public class DbTypeConfiguration : IEntityTypeConfiguration<FacetInn>
{
    public void Configure(EntityTypeBuilder<FacetInn> builder)
    {
        builder.ToTable("facet_inn");
        builder.HasKey(x => new { x.FacetId, x.Inn });
        builder.Property(x => x.Inn)
            .HasMaxLength(12)
            .IsRequired();

        builder.HasOne(x => x.Facet)
            .WithMany(x => x.Inns)
            .HasForeignKey(x => x.FacetId);
    }
}
