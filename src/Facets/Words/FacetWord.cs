/*
 * Join row that links one facet to one word and records when the link was created.
 */
using Core.Storage;
using Platform.Products.Storage.Words;

namespace Platform.Products.Storage.Facets.Words;

public class FacetWord : ICreatedEntity
{
    public Guid FacetId { get; set; }
    
    public Guid WordId { get; set; }
    
    public DateTime CreatedAt { get; set; }

    public virtual Facet Facet { get; set; } = null!;
    
    public virtual Word Word { get; set; } = null!;
}
