using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Core.Storage.EntityFrameworkCore;

public static class ModelBuilderExtensions
{
    /// <summary>
    /// Applies every IEntityTypeConfiguration found in the assembly of TContext.
    /// </summary>
    public static ModelBuilder UseEntityTypeConfiguration<TContext>(this ModelBuilder mb) where TContext : DbContext
    {
        return mb.ApplyConfigurationsFromAssembly(typeof(TContext).Assembly);
    }

    /// <summary>
    /// Renames every table, column, primary key, foreign key and index to the snake_case form of
    /// EF's default name. Columns go first, so the constraint and index names are built from the
    /// renamed columns; names over the provider's identifier limit are cut as EF cuts them.
    /// </summary>
    public static ModelBuilder UseSnakeCaseNamingConvention(this ModelBuilder mb)
    {
        foreach (var entity in mb.Model.GetEntityTypes())
        {
            entity.SetTableName(ToSnakeCase(entity.GetTableName()));
            foreach (var property in entity.GetProperties())
                property.SetColumnName(ToSnakeCase(property.GetColumnBaseName()));
        }

        foreach (var entity in mb.Model.GetEntityTypes())
        {
            foreach (var key in entity.GetKeys())
                key.SetName(ToSnakeCase(key.GetDefaultName()));
            foreach (var foreignKey in entity.GetForeignKeys())
                foreignKey.SetConstraintName(ToSnakeCase(foreignKey.GetDefaultName()));
            foreach (var index in entity.GetIndexes())
                index.SetDatabaseName(ToSnakeCase(index.GetDefaultDatabaseName()));
        }

        return mb;
    }

    /// <summary>
    /// Sets the converter on every property of type T or T?.
    /// </summary>
    public static ModelBuilder UseValueConverterForType<T>(this ModelBuilder mb, ValueConverter converter) where T : struct
    {
        foreach (var entity in mb.Model.GetEntityTypes())
        {
            foreach (var property in entity.GetProperties())
            {
                if (property.ClrType == typeof(T) || property.ClrType == typeof(T?))
                    property.SetValueConverter(converter);
            }
        }

        return mb;
    }

    private static string ToSnakeCase(string name)
    {
        var result = new StringBuilder(name.Length + 8);
        for (var i = 0; i < name.Length; i++)
        {
            var c = name[i];
            if (char.IsUpper(c))
            {
                var previous = i > 0 ? name[i - 1] : '_';
                var nextIsLower = i + 1 < name.Length && char.IsLower(name[i + 1]);
                if (char.IsLower(previous) || char.IsDigit(previous) || nextIsLower && char.IsUpper(previous))
                    result.Append('_');
                result.Append(char.ToLowerInvariant(c));
            }
            else
            {
                result.Append(c);
            }
        }

        return result.ToString();
    }
}
