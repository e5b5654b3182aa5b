/*
 * Maps the many-to-many link between facets and cuts to "facet_cut". The pair is the key, so a
 * facet can be added to a given cut only once.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Facets.Cuts;

public class DbTypeConfiguration : IEntityTypeConfiguration<FacetCut>
{
    public void Configure(EntityTypeBuilder<FacetCut> builder)
    {
        builder.ToTable("facet_cut");

        builder.HasKey(x => new { x.FacetId, x.CutId });

        builder.HasOne(x => x.Facet)
            .WithMany(x => x.FacetCuts)
            .HasForeignKey(x => x.FacetId);

        builder.HasOne(x => x.Cut)
            .WithMany(x => x.FacetCuts)
            .HasForeignKey(x => x.CutId);
    }
}
