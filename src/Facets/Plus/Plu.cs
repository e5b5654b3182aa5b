using Core.Storage;

namespace Platform.Products.Storage.Facets.Plus;

/// <summary>
/// A weighed-goods code tied to one facet. Inn and RetailerId are optional, so they can narrow the
/// scope of a code.
/// </summary>
public class Plu : ICreatedEntity
{
    public Guid Id { get; set; }
    public Guid FacetId { get; set; }
    /// <summary>
    /// PLU число. Выдается Платформой для товаров, которые подлежат взвешиваю на электронных весах. 
    /// </summary>
    public string Value { get; set; } = null!;
    /// <summary>
    /// Inn dritributor
    /// </summary>
    public string? Inn { get; set; }
    /// <summary>
    /// Retailer id
    /// </summary>
    public Guid? RetailerId { get; set; }
    /// <summary>
    /// When the PLU was created
    /// </summary>
    public DateTime CreatedAt { get; set; }
    public Facet Facet { get; set; } = null!;
}
