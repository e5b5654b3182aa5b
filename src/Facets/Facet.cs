/*
 * Central product record: a named item with a nullable DeletedAt, optionally tied to a retailer
 * and a brand. It carries search data, stored statistics and collections of the codes, tags, cuts
 * and words linked to it.
 */
using Core.Storage;
using NpgsqlTypes;
using Platform.Products.Storage.Brands;
using Platform.Products.Storage.Facets.AnalyticalMarkups;
using Platform.Products.Storage.Facets.Cuts;
using Platform.Products.Storage.Facets.Inns;
using Platform.Products.Storage.Facets.Kkts;
using Platform.Products.Storage.Facets.Plus;
using Platform.Products.Storage.Facets.Tags;
using Platform.Products.Storage.Facets.Words;

namespace Platform.Products.Storage.Facets;

public class Facet : IUniqueIdentifiableEntity, ICreatedEntity, IUpdatedEntity, IDeletedEntity, INamedEntity
{
    public Guid Id { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
    public DateTime? DeletedAt { get; set; }
    public string Name { get; set; } = null!;
    /// <summary>
    /// Forms the unique index together with Name. When it is null, the name is not checked for
    /// duplicates.
    /// </summary>
    public Guid? RetailerId { get; set; }
    public Guid? BrandId { get; set; }
    public string Barcode { get; set; } = null!;
    public Guid? FirstPublisherId { get; set; }
    /// <summary>
    /// The facet's type configuration does not configure this property, so EF Core maps it by
    /// convention as a nullable tsvector column.
    /// </summary>
    public NpgsqlTsVector? NameTsv { get; set; }
    public string? Properties { get; set; }

    public Brand? Brand { get; set; }
    
    /// <summary>
    /// This value and each of the three totals below has its own index, so they can be sorted or
    /// range-filtered without a full table scan.
    /// </summary>
    public uint MarkedUpByCutsPercent { get; set; }
    
    public ulong TotalAmountForOneMonth { get; set; }
    
    public ulong TotalAmountForThreeMonths { get; set; }
    
    public ulong TotalAmountForSixMonths { get; set; }

    /// <summary>
    /// Null when the facet has no markup row; the markup uses the facet's Id as its own key.
    /// </summary>
    public virtual FacetAnalyticalMarkup? AnalyticalMarkup { get; set; }
    public virtual ICollection<FacetTag> FacetTags { get; set; } = null!;
    public virtual ICollection<Plu> Plu { get; set; } = null!;
    public virtual ICollection<FacetInn> Inns { get; set; } = null!;
    public virtual ICollection<FacetKkt> Kkts { get; set; } = null!;
    public virtual ICollection<FacetCut> FacetCuts { get; set; } = null!;
    public virtual ICollection<FacetWord> FacetWords { get; set; } = null!;
}
