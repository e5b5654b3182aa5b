/*
 * Join row that tags one facet with one tag and records when the tag was added.
 */
using Platform.Products.Storage.Tags;

namespace Platform.Products.Storage.Facets.Tags;

public class FacetTag
{
    public Guid FacetId { get; set; }
    public Guid TagId { get; set; }
    public DateTime CreatedAt { get; set; }

    public Tag Tag { get; set; } = null!;

    public Facet Facet { get; set; } = null!;
}
