/*
 * Creates the starting product schema in PostgreSQL and removes it again. Up enables citext,
 * creates facet and tag, then the facet_inn, facet_kkt and facet_tag tables keyed by facet id, and
 * builds the indexes last. Down drops the tables, with dependents going before the tables they
 * reference. Only facet_tag carries foreign keys, to both facet and tag, so it must be created
 * after them and dropped before them.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NpgsqlTypes;

namespace Platform.Products.Storage.Migrations
{
    /// <summary>
    /// The first schema, from before PluToFacets: facet (with retailer_plu and name_tsv), its
    /// INNs, KKTs and tags, and tag. Down leaves the citext extension installed.
    /// </summary>
    [DbContext(typeof(ProductDbContext))]
    [Migration("20201103090000_InitialSchema")]
    public class InitialSchema : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // citext must exist before tag.name is created with it.
            migrationBuilder.EnsurePostgresExtension("citext");

            // facet is the principal table. When an insert omits properties, it gets an empty JSON
            // object. name is limited to 100 characters.
            migrationBuilder.CreateTable(
                name: "facet",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "uuid", nullable: false),
                    barcode = table.Column<string>(type: "text", nullable: true),
                    brand_id = table.Column<Guid>(type: "uuid", nullable: true),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    deleted_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    first_publisher_id = table.Column<Guid>(type: "uuid", nullable: true),
                    name = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    name_tsv = table.Column<NpgsqlTsVector>(type: "tsvector", nullable: true),
                    properties = table.Column<string>(type: "jsonb", nullable: true, defaultValueSql: "jsonb('{}')"),
                    retailer_id = table.Column<Guid>(type: "uuid", nullable: true),
                    retailer_plu = table.Column<string[]>(type: "text[]", maxLength: 32, nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    // id has no default, so every insert must supply it.
                    table.PrimaryKey("pk_facet", x => x.id);
                });

            // facet_inn has no foreign key to facet; its rows are tied to a facet only by
            // facet_id, so nothing in this schema removes them when a facet is deleted.
            migrationBuilder.CreateTable(
                name: "facet_inn",
                columns: table => new
                {
                    facet_id = table.Column<Guid>(type: "uuid", nullable: false),
                    inn = table.Column<string>(type: "character varying(12)", maxLength: 12, nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    // The composite key lets a facet hold many INNs, but each INN only once per
                    // facet. Inserting the same facet_id and inn pair twice fails.
                    table.PrimaryKey("pk_facet_inn", x => new { x.facet_id, x.inn });
                });

            migrationBuilder.CreateTable(
                name: "facet_kkt",
                columns: table => new
                {
                    facet_id = table.Column<Guid>(type: "uuid", nullable: false),
                    kkt_reg_id = table.Column<string>(type: "text", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    // Same rule as facet_inn: one row per facet and KKT registration id, with no
                    // foreign key to facet.
                    table.PrimaryKey("pk_facet_kkt", x => new { x.facet_id, x.kkt_reg_id });
                });

            // Because name is citext, comparisons on it ignore case, including the unique index
            // ix_tag_name created below, so "Dairy" and "dairy" collide.
            migrationBuilder.CreateTable(
                name: "tag",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    name = table.Column<string>(type: "citext", maxLength: 100, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_tag", x => x.id);
                });

            // facet_tag links facets and tags many-to-many. It is created after both facet and tag
            // because each of its foreign keys needs its principal table to exist.
            migrationBuilder.CreateTable(
                name: "facet_tag",
                columns: table => new
                {
                    facet_id = table.Column<Guid>(type: "uuid", nullable: false),
                    tag_id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    // Each facet and tag pair may appear only once. The key's index begins with
                    // facet_id, so it cannot serve lookups by tag alone.
                    table.PrimaryKey("pk_facet_tag", x => new { x.facet_id, x.tag_id });
                    // Deleting a facet deletes its tag links.
                    table.ForeignKey(
                        name: "fk_facet_tag_facet_facet_id",
                        column: x => x.facet_id,
                        principalTable: "facet",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a tag deletes its links to facets; the facets themselves stay.
                    table.ForeignKey(
                        name: "fk_facet_tag_tag_tag_id",
                        column: x => x.tag_id,
                        principalTable: "tag",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes on created_at and updated_at let queries filter or order facets by those
            // timestamps.
            migrationBuilder.CreateIndex(
                name: "ix_facet_created_at",
                table: "facet",
                column: "created_at");

            migrationBuilder.CreateIndex(
                name: "ix_facet_first_publisher_id",
                table: "facet",
                column: "first_publisher_id");

            // A facet name is unique per retailer, so two rows named "Apples" with the same
            // retailer_id fail. PostgreSQL treats nulls as distinct in a unique index, so facets
            // whose retailer_id is null may share a name.
            migrationBuilder.CreateIndex(
                name: "ix_facet_name_retailer_id",
                table: "facet",
                columns: new[] { "name", "retailer_id" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "ix_facet_updated_at",
                table: "facet",
                column: "updated_at");

            // Lookups by tag_id alone, including the cascade from a deleted tag, use this index,
            // since the primary key begins with facet_id.
            migrationBuilder.CreateIndex(
                name: "ix_facet_tag_tag_id",
                table: "facet_tag",
                column: "tag_id");

            // With citext, this index refuses a second tag whose name differs from an existing one
            // only by case.
            migrationBuilder.CreateIndex(
                name: "ix_tag_name",
                table: "tag",
                column: "name",
                unique: true);
        }

        /// <summary>
        /// Dropping a table also drops its indexes, keys and foreign keys, so no index or
        /// constraint is dropped separately.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // facet_inn and facet_kkt reference no other table, so their place in the drop order
            // is free.
            migrationBuilder.DropTable(
                name: "facet_inn");

            migrationBuilder.DropTable(
                name: "facet_kkt");

            // facet_tag must go before facet and tag, because its foreign keys reference both;
            // dropping either principal first would fail.
            migrationBuilder.DropTable(
                name: "facet_tag");

            migrationBuilder.DropTable(
                name: "facet");

            migrationBuilder.DropTable(
                name: "tag");
        }
    }
}
