/*
 * Maps Cut to the "cut" table with its key, a required name of at most 50 characters, and indexes
 * on update time, status and name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Platform.Products.Storage.Cuts;

public class DbTypeConfiguration : IEntityTypeConfiguration<Cut>
{
    public void Configure(EntityTypeBuilder<Cut> builder)
    {
        builder.ToTable("cut");

        builder.HasKey(x => x.Id);
        builder.Property(x => x.Name)
            .HasMaxLength(50)
            .IsRequired();
        builder.HasIndex(x => x.UpdatedAt);
        // A trigram GIN index, which lets LIKE and ILIKE substring searches on Name use an index;
        // it needs the pg_trgm extension in the database.
        builder.HasIndex(x => x.Name)
            .HasMethod("gin")
            .HasOperators("gin_trgm_ops");
        builder.HasIndex(x => x.Status);
    }
}
