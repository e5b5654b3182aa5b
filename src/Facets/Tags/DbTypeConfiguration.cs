/*
 * Maps facet-tag links to "facet_tag", keyed by the pair, with an index on CreatedAt.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Facets.Tags;

public class DbTypeConfiguration : IEntityTypeConfiguration<FacetTag>
{
    public void Configure(EntityTypeBuilder<FacetTag> builder)
    {
        builder.ToTable("facet_tag");

        builder.HasKey(o => new { o.FacetId, o.TagId });

        // WithMany() takes no argument because Tag exposes no collection of these links, so they
        // can be reached only from the facet side.
        builder.HasOne(o => o.Tag)
            .WithMany()
            .HasForeignKey(o => o.TagId);

        builder.HasOne(o => o.Facet)
            .WithMany(o => o.FacetTags)
            .HasForeignKey(o => o.FacetId);

        builder.HasIndex(x => x.CreatedAt);
    }
}
