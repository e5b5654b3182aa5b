using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Core.Storage.EntityFrameworkCore.Converters;

/// <summary>
/// Stores a Local DateTime converted to UTC and reads every DateTime back with DateTimeKind.Utc.
/// </summary>
public class DateTimeUtcKindConverter : ValueConverter<DateTime, DateTime>
{
    public DateTimeUtcKindConverter()
        : base(
            v => v.Kind == DateTimeKind.Local ? v.ToUniversalTime() : v,
            v => DateTime.SpecifyKind(v, DateTimeKind.Utc))
    {
    }
}
