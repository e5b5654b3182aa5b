/*
 * Soft-deletable tag: a null DeletedAt marks it live, and only live tags must have unique names.
 */
using System;
using Core.Storage;

namespace Platform.Products.Storage.Tags;

public class Tag : IUniqueIdentifiableEntity, ICreatedEntity, INamedEntity, IUpdatedEntity, IDeletedEntity
{
    public Guid Id { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime UpdatedAt { get; set; }

    public DateTime? DeletedAt { get; set; }

    public string Name { get; set; } = null!;
}
