/*
 * Maps facet-word links to "facet_word", keyed by the pair. Each side can reach the links through
 * its FacetWords collection.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Facets.Words;

public class DbTypeConfiguration : IEntityTypeConfiguration<FacetWord>
{
    public void Configure(EntityTypeBuilder<FacetWord> builder)
    {
        builder.ToTable("facet_word");

        // A word can be linked to a given facet only once; inserting the same pair again violates
        // the key.
        builder.HasKey(x => new { x.FacetId, x.WordId });

        builder.HasOne(x => x.Facet)
            .WithMany(x => x.FacetWords)
            .HasForeignKey(x => x.FacetId);
        
        builder.HasOne(x => x.Word)
            .WithMany(x => x.FacetWords)
            .HasForeignKey(x => x.WordId);
    }
}
