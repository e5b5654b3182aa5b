/*
 * Export record for a facet-tag pair, with its own Id and DateTimeOffset timestamps. It has no
 * navigations, so FacetId and TagId are plain columns.
 */
using Core.Storage;

namespace Platform.Products.Storage.Facets.TagsExport;

public class FacetTagExport : ICreatedEntityOffset, IUpdatedEntityOffset, IDeletedEntityOffset
{
    public Guid Id { get; set; }
    public Guid FacetId { get; set; }
    public Guid TagId { get; set; }
    public DateTimeOffset CreatedAt { get; set; }
    public DateTimeOffset UpdatedAt { get; set; }
    public DateTimeOffset? DeletedAt { get; set; }
}
