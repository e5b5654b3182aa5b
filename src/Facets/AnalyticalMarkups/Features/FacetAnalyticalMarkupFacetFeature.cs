/*
 * Attaches one feature to one facet's analytical markup. Unlike the brand link, it implements no
 * storage interface and keeps CreatedAt as a DateTimeOffset.
 */
using Platform.Products.Storage.Facets.Features;

namespace Platform.Products.Storage.Facets.AnalyticalMarkups.Features;

public class FacetAnalyticalMarkupFacetFeature
{
    public Guid FacetId { get; set; }
    public Guid FacetFeatureId { get; set; }
    public DateTimeOffset CreatedAt { get; set; }
    
    public virtual FacetAnalyticalMarkup FacetAnalyticalMarkup { get; set; } = null!;
    public virtual FacetFeature FacetFeature { get; set; } = null!;
}
