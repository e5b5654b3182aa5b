/*
 * A named feature keyed by Id alone. It can be attached to cuts and to facets' analytical markups
 * through link rows.
 */
using Core.Storage;
using Platform.Products.Storage.Cuts.Features;
using Platform.Products.Storage.Facets.AnalyticalMarkups.Features;

namespace Platform.Products.Storage.Facets.Features;

public class FacetFeature : IUniqueIdentifiableEntity
{
    public Guid Id { get; set; }
    public DateTimeOffset CreatedAt { get; set; }
    public string Name { get; set; } = null!;
    
    public virtual ICollection<CutFacetFeature> CutFacetFeatures { get; set; } = null!;
    public virtual ICollection<FacetAnalyticalMarkupFacetFeature> FacetAnalyticalMarkup { get; set; } = null!;
}
