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

        // DeletedAt is part of the key, so a name can be reused after the tag carrying it is
        // soft-deleted.
        builder
            .HasIndex(o => new {o.Name, o.DeletedAt})
            .IsUnique();

        builder.HasIndex(x => x.UpdatedAt);
    }
}
