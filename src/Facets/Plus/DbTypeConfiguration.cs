using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Facets.Plus;

/// <summary>
/// Maps weighed-goods codes to their facets.
/// </summary>
public class DbTypeConfiguration : IEntityTypeConfiguration<Plu>
{
    public void Configure(EntityTypeBuilder<Plu> builder)
    {
        builder.ToTable("plu");

        builder.HasKey(x => x.Id);

        builder.Property(o => o.Inn)
            .HasMaxLength(12);

        // Value is capped at 25 characters and is required. Inn is capped at 12, which fits both
        // 10- and 12-digit tax numbers.
        builder.Property(o => o.Value)
            .HasMaxLength(25)
            .IsRequired();

        builder.HasIndex(o => o.CreatedAt);

        // The relation is declared again here alongside Facet.Plu. The foreign key is the same in
        // both places, and naming the inverse keeps the two declarations one relationship.
        builder.HasOne(o => o.Facet)
            .WithMany(o => o.Plu)
            .HasForeignKey(o => o.FacetId);
    }
}
