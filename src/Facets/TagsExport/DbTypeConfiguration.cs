/*
 * Maps FacetTagExport to "facet_tag_export" with a surrogate key, an index on the facet-tag pair
 * and an index on each timestamp.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Facets.TagsExport;

public class DbTypeConfiguration : IEntityTypeConfiguration<FacetTagExport>
{
    public void Configure(EntityTypeBuilder<FacetTagExport> builder)
    {
        builder.ToTable("facet_tag_export");
        builder.HasKey(x => x.Id);

        // This index is not unique and covers only rows where deleted_at is null. The filter is
        // raw SQL, so it must match the column name that DeletedAt maps to.
        builder
            .HasIndex(o => new { o.FacetId, o.TagId })
            .HasFilter("deleted_at IS NULL");
        builder.HasIndex(x => x.CreatedAt);
        builder.HasIndex(x => x.UpdatedAt);
        builder.HasIndex(x => x.DeletedAt);
    }
}
