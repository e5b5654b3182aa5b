/*
 * Links one brand to one facet's analytical markup. FacetId refers to the markup rather than
 * directly to Facet, and the pair is the key.
 */
using Core.Storage;
using Platform.Products.Storage.Brands;

namespace Platform.Products.Storage.Facets.AnalyticalMarkups.Brands;

public class FacetAnalyticalMarkupBrand : ICreatedEntity
{
    public Guid FacetId { get; set; }
    public Guid BrandId { get; set; }
    public DateTime CreatedAt { get; set; }
    
    public virtual FacetAnalyticalMarkup FacetAnalyticalMarkup { get; set; } = null!;
    public virtual Brand Brand { get; set; } = null!;
}
