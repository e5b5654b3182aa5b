using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NpgsqlTypes;

namespace Platform.Products.Storage.Migrations
{
    /// <summary>
    /// Brands, cuts, words, analytical markups and their join tables, the new tag and PLU columns
    /// and the foreign keys that the later migrations alter by name. The statistics table and the
    /// markup percent are left to AddMissingFacetStats.
    /// </summary>
    [DbContext(typeof(ProductDbContext))]
    [Migration("20210215100000_AddBrandsCutsWordsAndMarkups")]
    public class AddBrandsCutsWordsAndMarkups : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "ix_tag_name",
                table: "tag");

            migrationBuilder.DropPrimaryKey(
                name: "pk_plu",
                table: "plu");

            migrationBuilder.RenameColumn(
                name: "plu",
                table: "plu",
                newName: "value");

            migrationBuilder.AddColumn<DateTime>(
                name: "deleted_at",
                table: "tag",
                type: "timestamp without time zone",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "parent_id",
                table: "tag",
                type: "uuid",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "sort_order",
                table: "tag",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<DateTime>(
                name: "updated_at",
                table: "tag",
                type: "timestamp without time zone",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<Guid>(
                name: "id",
                table: "plu",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            migrationBuilder.Sql("UPDATE plu SET id = gen_random_uuid()");

            migrationBuilder.AlterColumn<string>(
                name: "name",
                table: "facet",
                type: "character varying(256)",
                maxLength: 256,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "character varying(100)",
                oldMaxLength: 100);

            migrationBuilder.AddPrimaryKey(
                name: "pk_plu",
                table: "plu",
                column: "id");

            migrationBuilder.CreateTable(
                name: "brand",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    deleted_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    name = table.Column<string>(type: "citext", maxLength: 100, nullable: false),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_brand", x => x.id);
                });

            migrationBuilder.CreateTable(
                name: "cuts",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    deleted_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    name = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: false),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_cuts", x => x.id);
                });

            migrationBuilder.CreateTable(
                name: "facet_analytical_markups",
                columns: table => new
                {
                    facet_id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    status = table.Column<int>(type: "integer", nullable: false),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_facet_analytical_markups", x => x.facet_id);
                    table.ForeignKey(
                        name: "fk_facet_analytical_markups_facet_facet_id",
                        column: x => x.facet_id,
                        principalTable: "facet",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "words",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    name = table.Column<string>(type: "character varying(255)", maxLength: 255, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_words", x => x.id);
                });

            migrationBuilder.CreateTable(
                name: "tag_brand",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "uuid", nullable: false),
                    brand_id = table.Column<Guid>(type: "uuid", nullable: false),
                    tag_id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    deleted_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_tag_brand", x => x.id);
                    table.ForeignKey(
                        name: "fk_tag_brand_brand_brand_id",
                        column: x => x.brand_id,
                        principalTable: "brand",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "fk_tag_brand_tag_tag_id",
                        column: x => x.tag_id,
                        principalTable: "tag",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "cut_brands",
                columns: table => new
                {
                    cut_id = table.Column<Guid>(type: "uuid", nullable: false),
                    brand_id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_cut_brands", x => new { x.cut_id, x.brand_id });
                    table.ForeignKey(
                        name: "fk_cut_brands_brand_brand_id",
                        column: x => x.brand_id,
                        principalTable: "brand",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "fk_cut_brands_cuts_cut_id",
                        column: x => x.cut_id,
                        principalTable: "cuts",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "cut_tags",
                columns: table => new
                {
                    cut_id = table.Column<Guid>(type: "uuid", nullable: false),
                    tag_id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_cut_tags", x => new { x.cut_id, x.tag_id });
                    table.ForeignKey(
                        name: "fk_cut_tags_cuts_cut_id",
                        column: x => x.cut_id,
                        principalTable: "cuts",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "fk_cut_tags_tag_tag_id",
                        column: x => x.tag_id,
                        principalTable: "tag",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "facet_cuts",
                columns: table => new
                {
                    facet_id = table.Column<Guid>(type: "uuid", nullable: false),
                    cut_id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_facet_cuts", x => new { x.facet_id, x.cut_id });
                    table.ForeignKey(
                        name: "fk_facet_cuts_cuts_cut_id",
                        column: x => x.cut_id,
                        principalTable: "cuts",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "fk_facet_cuts_facet_facet_id",
                        column: x => x.facet_id,
                        principalTable: "facet",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "facet_analytical_markup_brands",
                columns: table => new
                {
                    facet_id = table.Column<Guid>(type: "uuid", nullable: false),
                    brand_id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_facet_analytical_markup_brands", x => new { x.facet_id, x.brand_id });
                    table.ForeignKey(
                        name: "fk_facet_analytical_markup_brands_brand_brand_id",
                        column: x => x.brand_id,
                        principalTable: "brand",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "fk_facet_analytical_markup_brands_facet_analytical_markups_fac~",
                        column: x => x.facet_id,
                        principalTable: "facet_analytical_markups",
                        principalColumn: "facet_id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "facet_analytical_markup_tags",
                columns: table => new
                {
                    facet_id = table.Column<Guid>(type: "uuid", nullable: false),
                    tag_id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_facet_analytical_markup_tags", x => new { x.facet_id, x.tag_id });
                    table.ForeignKey(
                        name: "fk_facet_analytical_markup_tags_facet_analytical_markups_facet~",
                        column: x => x.facet_id,
                        principalTable: "facet_analytical_markups",
                        principalColumn: "facet_id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "fk_facet_analytical_markup_tags_tag_tag_id",
                        column: x => x.tag_id,
                        principalTable: "tag",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "facet_words",
                columns: table => new
                {
                    facet_id = table.Column<Guid>(type: "uuid", nullable: false),
                    word_id = table.Column<Guid>(type: "uuid", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("pk_facet_words", x => new { x.facet_id, x.word_id });
                    table.ForeignKey(
                        name: "fk_facet_words_facet_facet_id",
                        column: x => x.facet_id,
                        principalTable: "facet",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "fk_facet_words_words_word_id",
                        column: x => x.word_id,
                        principalTable: "words",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "ix_tag_name_deleted_at",
                table: "tag",
                columns: new[] { "name", "deleted_at" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "ix_tag_parent_id",
                table: "tag",
                column: "parent_id");

            migrationBuilder.CreateIndex(
                name: "ix_tag_updated_at",
                table: "tag",
                column: "updated_at");

            migrationBuilder.CreateIndex(
                name: "ix_plu_facet_id",
                table: "plu",
                column: "facet_id");

            migrationBuilder.CreateIndex(
                name: "ix_facet_tag_created_at",
                table: "facet_tag",
                column: "created_at");

            migrationBuilder.CreateIndex(
                name: "ix_facet_brand_id",
                table: "facet",
                column: "brand_id");

            migrationBuilder.CreateIndex(
                name: "ix_brand_name",
                table: "brand",
                column: "name",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "ix_cut_brands_brand_id",
                table: "cut_brands",
                column: "brand_id");

            migrationBuilder.CreateIndex(
                name: "ix_cut_tags_tag_id",
                table: "cut_tags",
                column: "tag_id");

            migrationBuilder.CreateIndex(
                name: "ix_cuts_name",
                table: "cuts",
                column: "name");

            migrationBuilder.CreateIndex(
                name: "ix_cuts_updated_at",
                table: "cuts",
                column: "updated_at");

            migrationBuilder.CreateIndex(
                name: "ix_facet_analytical_markup_brands_brand_id",
                table: "facet_analytical_markup_brands",
                column: "brand_id");

            migrationBuilder.CreateIndex(
                name: "ix_facet_analytical_markup_tags_tag_id",
                table: "facet_analytical_markup_tags",
                column: "tag_id");

            migrationBuilder.CreateIndex(
                name: "ix_facet_analytical_markups_status",
                table: "facet_analytical_markups",
                column: "status");

            migrationBuilder.CreateIndex(
                name: "ix_facet_analytical_markups_updated_at",
                table: "facet_analytical_markups",
                column: "updated_at");

            migrationBuilder.CreateIndex(
                name: "ix_facet_cuts_cut_id",
                table: "facet_cuts",
                column: "cut_id");

            migrationBuilder.CreateIndex(
                name: "ix_facet_words_word_id",
                table: "facet_words",
                column: "word_id");

            migrationBuilder.CreateIndex(
                name: "ix_tag_brand_brand_id",
                table: "tag_brand",
                column: "brand_id");

            migrationBuilder.CreateIndex(
                name: "ix_tag_brand_tag_id",
                table: "tag_brand",
                column: "tag_id");

            migrationBuilder.CreateIndex(
                name: "ix_words_name",
                table: "words",
                column: "name");

            migrationBuilder.AddForeignKey(
                name: "fk_facet_brand_brand_id",
                table: "facet",
                column: "brand_id",
                principalTable: "brand",
                principalColumn: "id");

            migrationBuilder.AddForeignKey(
                name: "fk_facet_inn_facet_facet_id",
                table: "facet_inn",
                column: "facet_id",
                principalTable: "facet",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_kkt_facet_facet_id",
                table: "facet_kkt",
                column: "facet_id",
                principalTable: "facet",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_tag_tag_parent_id",
                table: "tag",
                column: "parent_id",
                principalTable: "tag",
                principalColumn: "id");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "fk_facet_brand_brand_id",
                table: "facet");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_inn_facet_facet_id",
                table: "facet_inn");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_kkt_facet_facet_id",
                table: "facet_kkt");

            migrationBuilder.DropForeignKey(
                name: "fk_tag_tag_parent_id",
                table: "tag");

            migrationBuilder.DropTable(
                name: "cut_brands");

            migrationBuilder.DropTable(
                name: "cut_tags");

            migrationBuilder.DropTable(
                name: "facet_analytical_markup_brands");

            migrationBuilder.DropTable(
                name: "facet_analytical_markup_tags");

            migrationBuilder.DropTable(
                name: "facet_cuts");

            migrationBuilder.DropTable(
                name: "facet_words");

            migrationBuilder.DropTable(
                name: "tag_brand");

            migrationBuilder.DropTable(
                name: "facet_analytical_markups");

            migrationBuilder.DropTable(
                name: "cuts");

            migrationBuilder.DropTable(
                name: "words");

            migrationBuilder.DropTable(
                name: "brand");

            migrationBuilder.DropIndex(
                name: "ix_tag_name_deleted_at",
                table: "tag");

            migrationBuilder.DropIndex(
                name: "ix_tag_parent_id",
                table: "tag");

            migrationBuilder.DropIndex(
                name: "ix_tag_updated_at",
                table: "tag");

            migrationBuilder.DropPrimaryKey(
                name: "pk_plu",
                table: "plu");

            migrationBuilder.DropIndex(
                name: "ix_plu_facet_id",
                table: "plu");

            migrationBuilder.DropIndex(
                name: "ix_facet_tag_created_at",
                table: "facet_tag");

            migrationBuilder.DropIndex(
                name: "ix_facet_brand_id",
                table: "facet");

            migrationBuilder.DropColumn(
                name: "deleted_at",
                table: "tag");

            migrationBuilder.DropColumn(
                name: "parent_id",
                table: "tag");

            migrationBuilder.DropColumn(
                name: "sort_order",
                table: "tag");

            migrationBuilder.DropColumn(
                name: "updated_at",
                table: "tag");

            migrationBuilder.DropColumn(
                name: "id",
                table: "plu");

            migrationBuilder.RenameColumn(
                name: "value",
                table: "plu",
                newName: "plu");

            migrationBuilder.AlterColumn<string>(
                name: "name",
                table: "facet",
                type: "character varying(100)",
                maxLength: 100,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "character varying(256)",
                oldMaxLength: 256);

            migrationBuilder.AddPrimaryKey(
                name: "pk_plu",
                table: "plu",
                columns: new[] { "facet_id", "plu" });

            migrationBuilder.CreateIndex(
                name: "ix_tag_name",
                table: "tag",
                column: "name",
                unique: true);
        }
    }
}
