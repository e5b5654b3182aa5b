using Core.Storage;
using Platform.Products.Storage.Cuts.Brands;
using Platform.Products.Storage.Cuts.Features;
using Platform.Products.Storage.Facets.Cuts;

namespace Platform.Products.Storage.Cuts;

/// <summary>
/// The Cut is a specialized view that limits the search results
/// according to the given conditions.
/// </summary>
public class Cut : IUniqueIdentifiableEntity, ICreatedEntity, IUpdatedEntity, IDeletedEntity, INamedEntity
{
    public Guid Id { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
    public DateTime? DeletedAt { get; set; }
    public string Name { get; set; } = null!;
    /// <summary>
    /// This is the cut's state. It is indexed for filtering.
    /// </summary>
    public CutStatus Status { get; set; }

    /// <summary>
    /// Facets are linked only through FacetCut, and brands and features through their own join
    /// tables.
    /// </summary>
    public virtual ICollection<FacetCut> FacetCuts { get; set; } = null!;
    public virtual ICollection<CutBrand> CutBrands { get; set; } = null!;
    public virtual ICollection<CutFacetFeature> CutFacetFeatures { get; set; } = null!;
}
