/*
 * Markup states of a facet; default value is Unknown.
 */
namespace Platform.Products.Storage.Facets.AnalyticalMarkups;

public enum FacetAnalyticalMarkupStatus
{
    Unknown,
    NotMarkedUp,
    MarkedUpWithConflicts,
    MarkedUpWithoutConflicts,
    InProcess,
}
