/*
 * One INN string linked to a facet, with the time it was added.
 */
namespace Platform.Products.Storage.Facets.Inns;

public class FacetInn
{
    public Guid FacetId { get; set; }
    public string Inn { get; set; } = null!;
    public DateTime CreatedAt { get; set; }
    
    public Facet Facet { get; set; } = null!;
}
