namespace Core.Storage;

public interface IUniqueIdentifiableEntity
{
    Guid Id { get; set; }
}

public interface ICreatedEntity
{
    DateTime CreatedAt { get; set; }
}

public interface IUpdatedEntity
{
    DateTime UpdatedAt { get; set; }
}

public interface IDeletedEntity
{
    DateTime? DeletedAt { get; set; }
}

public interface INamedEntity
{
    string Name { get; set; }
}

public interface ICreatedEntityOffset
{
    DateTimeOffset CreatedAt { get; set; }
}

public interface IUpdatedEntityOffset
{
    DateTimeOffset UpdatedAt { get; set; }
}

public interface IDeletedEntityOffset
{
    DateTimeOffset? DeletedAt { get; set; }
}
