using Core.Storage.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Tags;

public class DbTypeConfiguration : IEntityTypeConfiguration<Tag>
{
    public void Configure(EntityTypeBuilder<Tag> builder)
    {
        builder.ToTable("tag");

        builder.HasKey(o => o.Id);

        // citext compares case-insensitively, so "Red" and "red" count as the same name for
        // lookups and for the unique index.
        builder.Property(o => o.Name)
            .HasMaxLength(100)
            .HasColumnType("citext")
            .IsRequired();

        // The index is partial and leaves DeletedAt out of the key, as PostgreSQL counts nulls as
        // distinct: live names are unique, and a name can be reused after the tag carrying it is
        // soft-deleted.
        builder
            .HasIndex(o => o.Name)
            .IsUnique()
            .HasFilter("deleted_at IS NULL");

        builder.HasIndex(x => x.UpdatedAt);
    }
}
