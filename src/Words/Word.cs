/*
 * Word that facets link to through FacetWord rows.
 */
using System;
using System.Collections.Generic;
using Core.Storage;
using Platform.Products.Storage.Facets.Words;

namespace Platform.Products.Storage.Words;

public class Word : IUniqueIdentifiableEntity, ICreatedEntity, INamedEntity
{
    public Guid Id { get; set; }

    public string Name { get; set; } = null!;

    public DateTime CreatedAt { get; set; }

    /// <summary>
    /// A stored column, not computed from FacetWords. The configuration indexes it in descending
    /// order.
    /// </summary>
    public ulong FacetsCount { get; set; }

    public virtual ICollection<FacetWord> FacetWords { get; set; } = null!;
}
