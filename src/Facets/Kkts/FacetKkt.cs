/*
 * One KKT registration id linked to a facet, with the time it was added.
 */
namespace Platform.Products.Storage.Facets.Kkts;

public class FacetKkt
{
    public Guid FacetId { get; set; }
    public string KktRegId { get; set; } = null!;
    public DateTime CreatedAt { get; set; }

    public Facet Facet { get; set; } = null!;
}
