/*
 * Maps FacetFeature to "facetfeature" with a required name of up to 255 characters and a trigram
 * GIN index for substring search on that name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Facets.Features;

public class DbTypeConfiguration : IEntityTypeConfiguration<FacetFeature>
{
    public void Configure(EntityTypeBuilder<FacetFeature> builder)
    {
        builder.ToTable("facetfeature");
        builder.HasKey(x => x.Id);
        builder.Property(x => x.Name)
            .IsRequired()
            .HasMaxLength(255);
        
        builder
            .HasIndex(x => x.Name)
            .HasMethod("gin")
            .HasOperators("gin_trgm_ops");
    }
}
