/*
 * Up rebuilds three indexes on the word and cut tables with PostgreSQL-specific settings, and Down
 * puts them back as plain default indexes. Each method drops all three indexes by name before
 * recreating them under the same names, so the drops must come first. Up sorts facets_count
 * descending and turns both name indexes into GIN trigram indexes.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Platform.Products.Storage.Migrations
{
    public partial class TuneWordsAndCutsIndicies : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Must run before the GIN indexes below, because gin_trgm_ops comes from pg_trgm. Down
            // leaves the extension installed.
            migrationBuilder.Sql("create extension if not exists pg_trgm;");
            
            migrationBuilder.DropIndex(
                name: "ix_word_facets_count",
                table: "word");

            migrationBuilder.DropIndex(
                name: "ix_word_name",
                table: "word");

            migrationBuilder.DropIndex(
                name: "ix_cut_name",
                table: "cut");

            migrationBuilder.CreateIndex(
                name: "ix_word_facets_count",
                table: "word",
                column: "facets_count")
                .Annotation("Npgsql:IndexSortOrder", new[] { SortOrder.Descending });

            // With the trigram operator class, name searches such as LIKE '%abc%' or similarity
            // matching can use this index.
            migrationBuilder.CreateIndex(
                name: "ix_word_name",
                table: "word",
                column: "name")
                .Annotation("Npgsql:IndexMethod", "gin")
                .Annotation("Npgsql:IndexOperators", new[] { "gin_trgm_ops" });

            migrationBuilder.CreateIndex(
                name: "ix_cut_name",
                table: "cut",
                column: "name")
                .Annotation("Npgsql:IndexMethod", "gin")
                .Annotation("Npgsql:IndexOperators", new[] { "gin_trgm_ops" });
        }

        /// <summary>
        /// Rebuilds the three indexes with no annotations, so they use the default method and
        /// ascending order.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "ix_word_facets_count",
                table: "word");

            migrationBuilder.DropIndex(
                name: "ix_word_name",
                table: "word");

            migrationBuilder.DropIndex(
                name: "ix_cut_name",
                table: "cut");

            migrationBuilder.CreateIndex(
                name: "ix_word_facets_count",
                table: "word",
                column: "facets_count");

            migrationBuilder.CreateIndex(
                name: "ix_word_name",
                table: "word",
                column: "name");

            migrationBuilder.CreateIndex(
                name: "ix_cut_name",
                table: "cut",
                column: "name");
        }
    }
}
