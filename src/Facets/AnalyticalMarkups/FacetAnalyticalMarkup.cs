/*
 * Per-facet analytical markup with a status and timestamps. The brands and features attached to
 * that markup are held in two link tables.
 */
using Core.Storage;
using Platform.Products.Storage.Facets.AnalyticalMarkups.Brands;
using Platform.Products.Storage.Facets.AnalyticalMarkups.Features;

namespace Platform.Products.Storage.Facets.AnalyticalMarkups;

/// <summary>
/// FacetAnalyticalMarkup model
/// </summary>
public class FacetAnalyticalMarkup : ICreatedEntity, IUpdatedEntity
{
    /// <summary>
    /// Also the foreign key to Facet; this entity has no separate Id.
    /// </summary>
    public Guid FacetId { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
    public FacetAnalyticalMarkupStatus Status { get; set; }

    public virtual Facet Facet { get; set; } = null!;
    public virtual ICollection<FacetAnalyticalMarkupBrand> Brands { get; set; } = null!;
    public virtual ICollection<FacetAnalyticalMarkupFacetFeature> FacetFeatures { get; set; } = null!;
}
