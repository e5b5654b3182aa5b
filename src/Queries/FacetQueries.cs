/*
 * Extension methods on the facet DbSet that run raw PostgreSQL filters: jsonb containment on
 * properties, ILIKE against several patterns, and case-insensitive regex on name. Each returns an
 * IQueryable, so callers can add LINQ after it.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using NpgsqlTypes;
using Platform.Products.Storage.Facets;

namespace Platform.Products.Storage.Queries;

public static class FacetQueries
{
	/// <summary>
	/// The table name is nameof(Facet) lowercased, facet. A two-word name would differ from its
	/// snake-case table, for example facetscount against facets_count.
	/// </summary>
	public static IQueryable<Facet> WhereIncludedProperties(this DbSet<Facet> facets, string includedProperties)
	{
		// {{0}} becomes {0}, so FromSqlRaw binds the JSON text as a parameter and casts it to
		// jsonb for the @> operator.
		return facets.FromSqlRaw(@$"SELECT * FROM {nameof(Facet).ToLowerInvariant()} WHERE {nameof(Facet.Properties).ToLowerInvariant()} @> {{0}}::jsonb", includedProperties);
	}

	public static IQueryable<Facet> WhereExcludedProperties(this DbSet<Facet> facets, string excludedProperties)
	{
		return facets.FromSqlRaw($"SELECT * FROM {nameof(Facet).ToLowerInvariant()} WHERE NOT {nameof(Facet.Properties).ToLowerInvariant()} @> {{0}}::jsonb", excludedProperties);
	}

	public static IQueryable<Facet> FilterByILikeArray(this DbSet<Facet> facets, IEnumerable<string> strings)
	{
		// All patterns travel as one text[] parameter. A row matches if its name ILIKE any
		// element, so an empty list matches no rows.
		var parameter = new NpgsqlParameter("strings", NpgsqlDbType.Array | NpgsqlDbType.Text) { Value = strings };

		return facets.FromSqlRaw(@"SELECT * FROM " + nameof(Facet).ToLowerInvariant() + " where name ILIKE ANY(:strings)", parameter);
	}

	public static IQueryable<Facet> FilterByRegexCaseInsensitive(this DbSet<Facet> facets, string regex)
	{
		// The ~* operator is a case-insensitive POSIX regex match, with the pattern bound as a
		// parameter.
		return facets.FromSqlRaw(@"SELECT * FROM " + nameof(Facet).ToLowerInvariant() + " where name ~* ({0})", regex);
	}
}
