/*
 * Maps Word to the word table with a required name of at most 255 characters.
 */
using Core.Storage.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Platform.Products.Storage.Words;

public class DbTypeConfiguration : IEntityTypeConfiguration<Word>
{
    public void Configure(EntityTypeBuilder<Word> builder)
    {
        builder.ToTable("word");

        builder.HasKey(x => x.Id);

        builder.Property(x => x.Name)
            .HasMaxLength(255)
            .IsRequired();

        // A trigram GIN index speeds LIKE and similarity searches on Name, including '%abc%'. It
        // needs the pg_trgm extension.
        builder.HasIndex(x => x.Name)
            .HasMethod("gin")
            .HasOperators("gin_trgm_ops");

        // Descending order lets queries listing the most-used words first read the index in order.
        builder.HasIndex(x => x.FacetsCount)
            .HasSortOrder(SortOrder.Descending);
    }
}
