/*
 * Join row that places one facet in one cut and records when it was added.
 */
using Core.Storage;

namespace Platform.Products.Storage.Facets.Cuts;

public class FacetCut : ICreatedEntity
{
    public Guid FacetId { get; set; }
    public Guid CutId { get; set; }
    public DateTime CreatedAt { get; set; }

    public virtual Facet Facet { get; set; } = null!;
    public virtual Storage.Cuts.Cut Cut { get; set; } = null!;
}
