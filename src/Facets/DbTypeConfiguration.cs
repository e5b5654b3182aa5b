/*
 * Maps Facet to the "facet" table: its key, name rules, a jsonb properties column, links to tags,
 * brand and PLUs, and indexes for name search and for sorting by markup percent and sales totals.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using NpgsqlTypes;
using Platform.Products.Storage.Facets.Cuts;
using Platform.Products.Storage.Facets.Inns;
using Platform.Products.Storage.Facets.Plus;
using Platform.Products.Storage.Facets.Tags;
using Platform.Products.Storage.Facets.Words;

namespace Platform.Products.Storage.Facets;

public class DbTypeConfiguration : IEntityTypeConfiguration<Facet>
{
    public void Configure(EntityTypeBuilder<Facet> builder)
    {
        builder.ToTable("facet");

        builder.HasKey(o => o.Id);
        // PostgreSQL treats NULLs as distinct in unique indexes. Two facets named "Milk" with a
        // null RetailerId are both accepted, but two with the same RetailerId are rejected.
        builder.HasIndex(o => new { o.Name, o.RetailerId }).IsUnique();
        builder.HasIndex(o => o.CreatedAt);
        builder.HasIndex(o => o.UpdatedAt);
        builder.HasIndex(o => o.FirstPublisherId);

        builder.Property(o => o.Name)
            .HasMaxLength(256)
            .IsRequired();

        // EF Core leaves a null Properties out of the insert, so the database stores an empty JSON
        // object instead. Any explicit value must be valid JSON.
        builder.Property(o => o.Properties)
            .HasColumnType("jsonb")
            .HasDefaultValueSql("jsonb('{}')");

        builder.HasMany(o => o.FacetTags)
            .WithOne()
            .HasForeignKey(o => o.FacetId);

        builder.HasOne(x => x.Brand)
            .WithMany(x => x.Facets)
            .HasForeignKey(x => x.BrandId);

        builder.HasMany(o => o.Plu)
            .WithOne()
            .HasForeignKey(o => o.FacetId);
        
        // Trigram index for substring and similarity searches on Name. Exact name lookups can use
        // the unique index above, where Name is the leading column.
        builder
            .HasIndex(o => o.Name)
            .HasMethod("gin")
            .HasOperators("gin_trgm_ops");
        
        builder
            .HasIndex(o => o.MarkedUpByCutsPercent);
        
        builder
            .HasIndex(o => o.TotalAmountForOneMonth);
        
        builder
            .HasIndex(o => o.TotalAmountForThreeMonths);
        
        builder
            .HasIndex(o => o.TotalAmountForSixMonths);
    }
}
