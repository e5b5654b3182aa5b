/*
 * Moves the product schema's plural snake_case names (words, cuts, facet_analytical_markups and
 * their link tables) to singular names without the extra underscore, adds a facets_count column to
 * word, and changes marked_up_by_cuts_percent from numeric to bigint. Up works in a fixed order:
 * it drops the foreign keys, then the primary keys, renames the tables and indexes, changes the
 * columns, and then re-creates the keys and foreign keys under the new names. Down runs the same
 * phases in reverse and restores the old names and types.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NpgsqlTypes;
using Platform.Products.Storage;

namespace Platform.Products.Storage.Migrations
{
    [DbContext(typeof(ProductDbContext))]
    [Migration("20210216120605_AddMarkedUpByCutsPercent")]
    public partial class AddMarkedUpByCutsPercent : Migration
    {
        /// <summary>
        /// Applies the change. Each phase depends on the one before: the keys must be gone before
        /// they can be re-created with new names, and the renamed tables must exist before the new
        /// constraints can point at them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Foreign keys are dropped first. PostgreSQL refuses to drop a primary key while a
            // foreign key still references it, so pk_words and pk_cuts below would fail if
            // fk_facet_words_words_word_id or the cut foreign keys were still present.
            migrationBuilder.DropForeignKey(
                name: "fk_cut_brands_brand_brand_id",
                table: "cut_brands");

            migrationBuilder.DropForeignKey(
                name: "fk_cut_brands_cuts_cut_id",
                table: "cut_brands");

            migrationBuilder.DropForeignKey(
                name: "fk_cut_tags_cuts_cut_id",
                table: "cut_tags");

            migrationBuilder.DropForeignKey(
                name: "fk_cut_tags_tag_tag_id",
                table: "cut_tags");

            // The two foreign keys on facet_analytical_markup_brands point at brand and at
            // facet_analytical_markups. They are re-added at the end under names that use
            // facet_analyticalmarkup.
            migrationBuilder.DropForeignKey(
                name: "fk_facet_analytical_markup_brands_brand_brand_id",
                table: "facet_analytical_markup_brands");

            // The '~' is part of the stored constraint name, which was cut to 63 characters to fit
            // the model's MaxIdentifierLength of 63. The name must match exactly for the drop to
            // find the constraint.
            migrationBuilder.DropForeignKey(
                name: "fk_facet_analytical_markup_brands_facet_analytical_markups_fac~",
                table: "facet_analytical_markup_brands");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_analytical_markup_tags_facet_analytical_markups_facet~",
                table: "facet_analytical_markup_tags");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_analytical_markup_tags_tag_tag_id",
                table: "facet_analytical_markup_tags");

            // This foreign key ties each analytical markup row to its facet. It is dropped only so
            // that it can be recreated under the table's new name.
            migrationBuilder.DropForeignKey(
                name: "fk_facet_analytical_markups_facet_facet_id",
                table: "facet_analytical_markups");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_cuts_cuts_cut_id",
                table: "facet_cuts");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_cuts_facet_facet_id",
                table: "facet_cuts");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_words_facet_facet_id",
                table: "facet_words");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_words_words_word_id",
                table: "facet_words");

            // The primary keys are dropped so they can be re-created with names that match the new
            // table names, because renaming a table does not rename its constraints. Their data
            // and columns are not touched.
            migrationBuilder.DropPrimaryKey(
                name: "pk_words",
                table: "words");

            migrationBuilder.DropPrimaryKey(
                name: "pk_facet_words",
                table: "facet_words");

            migrationBuilder.DropPrimaryKey(
                name: "pk_facet_cuts",
                table: "facet_cuts");

            // pk_facet_analytical_markups can only be dropped here because the brand and tag link
            // foreign keys that reference it were already removed above.
            migrationBuilder.DropPrimaryKey(
                name: "pk_facet_analytical_markups",
                table: "facet_analytical_markups");

            migrationBuilder.DropPrimaryKey(
                name: "pk_facet_analytical_markup_tags",
                table: "facet_analytical_markup_tags");

            migrationBuilder.DropPrimaryKey(
                name: "pk_facet_analytical_markup_brands",
                table: "facet_analytical_markup_brands");

            migrationBuilder.DropPrimaryKey(
                name: "pk_cuts",
                table: "cuts");

            migrationBuilder.DropPrimaryKey(
                name: "pk_cut_tags",
                table: "cut_tags");

            migrationBuilder.DropPrimaryKey(
                name: "pk_cut_brands",
                table: "cut_brands");

            // RenameTable keeps the rows. Indexes keep their old names, so the RenameIndex calls
            // below are needed to bring them in line with the model.
            migrationBuilder.RenameTable(
                name: "words",
                newName: "word");

            migrationBuilder.RenameTable(
                name: "facet_words",
                newName: "facet_word");

            migrationBuilder.RenameTable(
                name: "facet_cuts",
                newName: "facet_cut");

            // Both "analytical" and "markup" merge into "analyticalmarkup" in every new name.
            // Later index, key and foreign-key names must use this same spelling, or they will not
            // match the model.
            migrationBuilder.RenameTable(
                name: "facet_analytical_markups",
                newName: "facet_analyticalmarkup");

            migrationBuilder.RenameTable(
                name: "facet_analytical_markup_tags",
                newName: "facet_analyticalmarkup_tag");

            migrationBuilder.RenameTable(
                name: "facet_analytical_markup_brands",
                newName: "facet_analyticalmarkup_brand");

            migrationBuilder.RenameTable(
                name: "cuts",
                newName: "cut");

            migrationBuilder.RenameTable(
                name: "cut_tags",
                newName: "cut_tag");

            migrationBuilder.RenameTable(
                name: "cut_brands",
                newName: "cut_brand");

            // Each RenameIndex call names the table by its new name, since the table renames above
            // have already run. Using the old table name here would fail.
            migrationBuilder.RenameIndex(
                name: "ix_words_name",
                table: "word",
                newName: "ix_word_name");

            migrationBuilder.RenameIndex(
                name: "ix_facet_words_word_id",
                table: "facet_word",
                newName: "ix_facet_word_word_id");

            migrationBuilder.RenameIndex(
                name: "ix_facet_cuts_cut_id",
                table: "facet_cut",
                newName: "ix_facet_cut_cut_id");

            migrationBuilder.RenameIndex(
                name: "ix_facet_analytical_markups_updated_at",
                table: "facet_analyticalmarkup",
                newName: "ix_facet_analyticalmarkup_updated_at");

            migrationBuilder.RenameIndex(
                name: "ix_facet_analytical_markups_status",
                table: "facet_analyticalmarkup",
                newName: "ix_facet_analyticalmarkup_status");

            // Only the index name changes here. The column it covers still has its old numeric
            // type until the AlterColumn call below, and the index stays in place through that
            // change.
            migrationBuilder.RenameIndex(
                name: "ix_facet_analytical_markups_marked_up_by_cuts_percent",
                table: "facet_analyticalmarkup",
                newName: "ix_facet_analyticalmarkup_marked_up_by_cuts_percent");

            migrationBuilder.RenameIndex(
                name: "ix_facet_analytical_markup_tags_tag_id",
                table: "facet_analyticalmarkup_tag",
                newName: "ix_facet_analyticalmarkup_tag_tag_id");

            migrationBuilder.RenameIndex(
                name: "ix_facet_analytical_markup_brands_brand_id",
                table: "facet_analyticalmarkup_brand",
                newName: "ix_facet_analyticalmarkup_brand_brand_id");

            migrationBuilder.RenameIndex(
                name: "ix_cuts_updated_at",
                table: "cut",
                newName: "ix_cut_updated_at");

            migrationBuilder.RenameIndex(
                name: "ix_cuts_name",
                table: "cut",
                newName: "ix_cut_name");

            migrationBuilder.RenameIndex(
                name: "ix_cut_tags_tag_id",
                table: "cut_tag",
                newName: "ix_cut_tag_tag_id");

            migrationBuilder.RenameIndex(
                name: "ix_cut_brands_brand_id",
                table: "cut_brand",
                newName: "ix_cut_brand_brand_id");

            // With nullable false and a default of 0m, every existing word row gets facets_count =
            // 0, so the column can be added to a table that already has rows. The value stays 0
            // until other code sets it.
            migrationBuilder.AddColumn<decimal>(
                name: "facets_count",
                table: "word",
                nullable: false,
                defaultValue: 0m);

            // The stored type changes from numeric to bigint, so fractional parts cannot be kept;
            // a value such as 42.0 becomes 42. Values outside the bigint range would make the
            // statement fail.
            migrationBuilder.AlterColumn<long>(
                name: "marked_up_by_cuts_percent",
                table: "facet_analyticalmarkup",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "numeric");

            // The primary keys come back on the same columns but under the new names. Re-adding
            // each one rebuilds its unique index, and the existing rows already satisfy it.
            migrationBuilder.AddPrimaryKey(
                name: "pk_word",
                table: "word",
                column: "id");

            // The column order (facet_id, word_id) matches the model's key. Lookups by facet_id
            // use this key, while lookups by word_id rely on the separate ix_facet_word_word_id
            // index.
            migrationBuilder.AddPrimaryKey(
                name: "pk_facet_word",
                table: "facet_word",
                columns: new[] { "facet_id", "word_id" });

            migrationBuilder.AddPrimaryKey(
                name: "pk_facet_cut",
                table: "facet_cut",
                columns: new[] { "facet_id", "cut_id" });

            // With facet_id as the only key column, each facet has at most one analytical markup
            // row. This matches the one-to-one Facet–AnalyticalMarkup relation in the model.
            migrationBuilder.AddPrimaryKey(
                name: "pk_facet_analyticalmarkup",
                table: "facet_analyticalmarkup",
                column: "facet_id");

            migrationBuilder.AddPrimaryKey(
                name: "pk_facet_analyticalmarkup_tag",
                table: "facet_analyticalmarkup_tag",
                columns: new[] { "facet_id", "tag_id" });

            migrationBuilder.AddPrimaryKey(
                name: "pk_facet_analyticalmarkup_brand",
                table: "facet_analyticalmarkup_brand",
                columns: new[] { "facet_id", "brand_id" });

            migrationBuilder.AddPrimaryKey(
                name: "pk_cut",
                table: "cut",
                column: "id");

            migrationBuilder.AddPrimaryKey(
                name: "pk_cut_tag",
                table: "cut_tag",
                columns: new[] { "cut_id", "tag_id" });

            migrationBuilder.AddPrimaryKey(
                name: "pk_cut_brand",
                table: "cut_brand",
                columns: new[] { "cut_id", "brand_id" });

            // The index can only be created after facets_count exists. It matches
            // ix_word_facets_count in the model.
            migrationBuilder.CreateIndex(
                name: "ix_word_facets_count",
                table: "word",
                column: "facets_count");

            // The foreign keys are re-added last because each one needs both its renamed table and
            // the primary key it targets. All of them cascade, so deleting a brand also deletes
            // its cut_brand rows.
            migrationBuilder.AddForeignKey(
                name: "fk_cut_brand_brand_brand_id",
                table: "cut_brand",
                column: "brand_id",
                principalTable: "brand",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_cut_brand_cut_cut_id",
                table: "cut_brand",
                column: "cut_id",
                principalTable: "cut",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_cut_tag_cut_cut_id",
                table: "cut_tag",
                column: "cut_id",
                principalTable: "cut",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_cut_tag_tag_tag_id",
                table: "cut_tag",
                column: "tag_id",
                principalTable: "tag",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            // Deleting a facet cascades to its facet_analyticalmarkup row. That delete then
            // cascades again through the two foreign keys below to the row's
            // facet_analyticalmarkup_brand and facet_analyticalmarkup_tag rows.
            migrationBuilder.AddForeignKey(
                name: "fk_facet_analyticalmarkup_facet_facet_id",
                table: "facet_analyticalmarkup",
                column: "facet_id",
                principalTable: "facet",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_analyticalmarkup_brand_brand_brand_id",
                table: "facet_analyticalmarkup_brand",
                column: "brand_id",
                principalTable: "brand",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            // This key points at facet_analyticalmarkup.facet_id, not at facet.id, so brand links
            // can only exist for facets that already have a markup row. The new name is exactly 63
            // characters long, so it needs no truncation.
            migrationBuilder.AddForeignKey(
                name: "fk_facet_analyticalmarkup_brand_facet_analyticalmarkup_facet_id",
                table: "facet_analyticalmarkup_brand",
                column: "facet_id",
                principalTable: "facet_analyticalmarkup",
                principalColumn: "facet_id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_analyticalmarkup_tag_facet_analyticalmarkup_facet_id",
                table: "facet_analyticalmarkup_tag",
                column: "facet_id",
                principalTable: "facet_analyticalmarkup",
                principalColumn: "facet_id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_analyticalmarkup_tag_tag_tag_id",
                table: "facet_analyticalmarkup_tag",
                column: "tag_id",
                principalTable: "tag",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_cut_cut_cut_id",
                table: "facet_cut",
                column: "cut_id",
                principalTable: "cut",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_cut_facet_facet_id",
                table: "facet_cut",
                column: "facet_id",
                principalTable: "facet",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_word_facet_facet_id",
                table: "facet_word",
                column: "facet_id",
                principalTable: "facet",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            // Deleting a word removes its facet_word rows but not the facets. For example, a facet
            // linked to words A and B keeps its link to B after A is deleted.
            migrationBuilder.AddForeignKey(
                name: "fk_facet_word_word_word_id",
                table: "facet_word",
                column: "word_id",
                principalTable: "word",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Reverts Up. Down runs the same phases in reverse, so the constraints are dropped under
        /// their new names and re-created under the old ones.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign keys are dropped under the names Up created, and again before any
            // primary key, for the same PostgreSQL reason as in Up.
            migrationBuilder.DropForeignKey(
                name: "fk_cut_brand_brand_brand_id",
                table: "cut_brand");

            migrationBuilder.DropForeignKey(
                name: "fk_cut_brand_cut_cut_id",
                table: "cut_brand");

            migrationBuilder.DropForeignKey(
                name: "fk_cut_tag_cut_cut_id",
                table: "cut_tag");

            migrationBuilder.DropForeignKey(
                name: "fk_cut_tag_tag_tag_id",
                table: "cut_tag");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_analyticalmarkup_facet_facet_id",
                table: "facet_analyticalmarkup");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_analyticalmarkup_brand_brand_brand_id",
                table: "facet_analyticalmarkup_brand");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_analyticalmarkup_brand_facet_analyticalmarkup_facet_id",
                table: "facet_analyticalmarkup_brand");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_analyticalmarkup_tag_facet_analyticalmarkup_facet_id",
                table: "facet_analyticalmarkup_tag");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_analyticalmarkup_tag_tag_tag_id",
                table: "facet_analyticalmarkup_tag");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_cut_cut_cut_id",
                table: "facet_cut");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_cut_facet_facet_id",
                table: "facet_cut");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_word_facet_facet_id",
                table: "facet_word");

            migrationBuilder.DropForeignKey(
                name: "fk_facet_word_word_word_id",
                table: "facet_word");

            // pk_word and ix_word_facets_count are dropped before facets_count. The DropColumn
            // call below only needs to remove the column itself.
            migrationBuilder.DropPrimaryKey(
                name: "pk_word",
                table: "word");

            migrationBuilder.DropIndex(
                name: "ix_word_facets_count",
                table: "word");

            migrationBuilder.DropPrimaryKey(
                name: "pk_facet_word",
                table: "facet_word");

            migrationBuilder.DropPrimaryKey(
                name: "pk_facet_cut",
                table: "facet_cut");

            migrationBuilder.DropPrimaryKey(
                name: "pk_facet_analyticalmarkup_tag",
                table: "facet_analyticalmarkup_tag");

            migrationBuilder.DropPrimaryKey(
                name: "pk_facet_analyticalmarkup_brand",
                table: "facet_analyticalmarkup_brand");

            migrationBuilder.DropPrimaryKey(
                name: "pk_facet_analyticalmarkup",
                table: "facet_analyticalmarkup");

            migrationBuilder.DropPrimaryKey(
                name: "pk_cut_tag",
                table: "cut_tag");

            migrationBuilder.DropPrimaryKey(
                name: "pk_cut_brand",
                table: "cut_brand");

            migrationBuilder.DropPrimaryKey(
                name: "pk_cut",
                table: "cut");

            // Dropping facets_count discards its values, so running Up again sets every word back
            // to 0.
            migrationBuilder.DropColumn(
                name: "facets_count",
                table: "word");

            // Tables go back to their plural names. No rows are lost, since only the names change.
            migrationBuilder.RenameTable(
                name: "word",
                newName: "words");

            migrationBuilder.RenameTable(
                name: "facet_word",
                newName: "facet_words");

            migrationBuilder.RenameTable(
                name: "facet_cut",
                newName: "facet_cuts");

            migrationBuilder.RenameTable(
                name: "facet_analyticalmarkup_tag",
                newName: "facet_analytical_markup_tags");

            migrationBuilder.RenameTable(
                name: "facet_analyticalmarkup_brand",
                newName: "facet_analytical_markup_brands");

            migrationBuilder.RenameTable(
                name: "facet_analyticalmarkup",
                newName: "facet_analytical_markups");

            migrationBuilder.RenameTable(
                name: "cut_tag",
                newName: "cut_tags");

            migrationBuilder.RenameTable(
                name: "cut_brand",
                newName: "cut_brands");

            migrationBuilder.RenameTable(
                name: "cut",
                newName: "cuts");

            // These calls name the table by its old name, because the table renames above have
            // already run.
            migrationBuilder.RenameIndex(
                name: "ix_word_name",
                table: "words",
                newName: "ix_words_name");

            migrationBuilder.RenameIndex(
                name: "ix_facet_word_word_id",
                table: "facet_words",
                newName: "ix_facet_words_word_id");

            migrationBuilder.RenameIndex(
                name: "ix_facet_cut_cut_id",
                table: "facet_cuts",
                newName: "ix_facet_cuts_cut_id");

            migrationBuilder.RenameIndex(
                name: "ix_facet_analyticalmarkup_tag_tag_id",
                table: "facet_analytical_markup_tags",
                newName: "ix_facet_analytical_markup_tags_tag_id");

            migrationBuilder.RenameIndex(
                name: "ix_facet_analyticalmarkup_brand_brand_id",
                table: "facet_analytical_markup_brands",
                newName: "ix_facet_analytical_markup_brands_brand_id");

            migrationBuilder.RenameIndex(
                name: "ix_facet_analyticalmarkup_updated_at",
                table: "facet_analytical_markups",
                newName: "ix_facet_analytical_markups_updated_at");

            migrationBuilder.RenameIndex(
                name: "ix_facet_analyticalmarkup_status",
                table: "facet_analytical_markups",
                newName: "ix_facet_analytical_markups_status");

            migrationBuilder.RenameIndex(
                name: "ix_facet_analyticalmarkup_marked_up_by_cuts_percent",
                table: "facet_analytical_markups",
                newName: "ix_facet_analytical_markups_marked_up_by_cuts_percent");

            migrationBuilder.RenameIndex(
                name: "ix_cut_tag_tag_id",
                table: "cut_tags",
                newName: "ix_cut_tags_tag_id");

            migrationBuilder.RenameIndex(
                name: "ix_cut_brand_brand_id",
                table: "cut_brands",
                newName: "ix_cut_brands_brand_id");

            migrationBuilder.RenameIndex(
                name: "ix_cut_updated_at",
                table: "cuts",
                newName: "ix_cuts_updated_at");

            migrationBuilder.RenameIndex(
                name: "ix_cut_name",
                table: "cuts",
                newName: "ix_cuts_name");

            // This call runs after the rename, so it names facet_analytical_markups. Going from
            // bigint to numeric keeps every value exactly, but fractions lost in Up do not come
            // back.
            migrationBuilder.AlterColumn<decimal>(
                name: "marked_up_by_cuts_percent",
                table: "facet_analytical_markups",
                type: "numeric",
                nullable: false,
                oldClrType: typeof(long));

            // The old primary key names are restored once the tables have their old names again.
            migrationBuilder.AddPrimaryKey(
                name: "pk_words",
                table: "words",
                column: "id");

            migrationBuilder.AddPrimaryKey(
                name: "pk_facet_words",
                table: "facet_words",
                columns: new[] { "facet_id", "word_id" });

            migrationBuilder.AddPrimaryKey(
                name: "pk_facet_cuts",
                table: "facet_cuts",
                columns: new[] { "facet_id", "cut_id" });

            migrationBuilder.AddPrimaryKey(
                name: "pk_facet_analytical_markup_tags",
                table: "facet_analytical_markup_tags",
                columns: new[] { "facet_id", "tag_id" });

            migrationBuilder.AddPrimaryKey(
                name: "pk_facet_analytical_markup_brands",
                table: "facet_analytical_markup_brands",
                columns: new[] { "facet_id", "brand_id" });

            migrationBuilder.AddPrimaryKey(
                name: "pk_facet_analytical_markups",
                table: "facet_analytical_markups",
                column: "facet_id");

            migrationBuilder.AddPrimaryKey(
                name: "pk_cut_tags",
                table: "cut_tags",
                columns: new[] { "cut_id", "tag_id" });

            migrationBuilder.AddPrimaryKey(
                name: "pk_cut_brands",
                table: "cut_brands",
                columns: new[] { "cut_id", "brand_id" });

            migrationBuilder.AddPrimaryKey(
                name: "pk_cuts",
                table: "cuts",
                column: "id");

            // The foreign keys are restored under their old names, pointing at the plural tables.
            // Each one keeps its cascade delete.
            migrationBuilder.AddForeignKey(
                name: "fk_cut_brands_brand_brand_id",
                table: "cut_brands",
                column: "brand_id",
                principalTable: "brand",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_cut_brands_cuts_cut_id",
                table: "cut_brands",
                column: "cut_id",
                principalTable: "cuts",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_cut_tags_cuts_cut_id",
                table: "cut_tags",
                column: "cut_id",
                principalTable: "cuts",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_cut_tags_tag_tag_id",
                table: "cut_tags",
                column: "tag_id",
                principalTable: "tag",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_analytical_markup_brands_brand_brand_id",
                table: "facet_analytical_markup_brands",
                column: "brand_id",
                principalTable: "brand",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            // The old name is restored with its 63-character truncation and '~' unchanged, so that
            // a later Up can drop it by exactly this name.
            migrationBuilder.AddForeignKey(
                name: "fk_facet_analytical_markup_brands_facet_analytical_markups_fac~",
                table: "facet_analytical_markup_brands",
                column: "facet_id",
                principalTable: "facet_analytical_markups",
                principalColumn: "facet_id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_analytical_markup_tags_facet_analytical_markups_facet~",
                table: "facet_analytical_markup_tags",
                column: "facet_id",
                principalTable: "facet_analytical_markups",
                principalColumn: "facet_id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_analytical_markup_tags_tag_tag_id",
                table: "facet_analytical_markup_tags",
                column: "tag_id",
                principalTable: "tag",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_analytical_markups_facet_facet_id",
                table: "facet_analytical_markups",
                column: "facet_id",
                principalTable: "facet",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_cuts_cuts_cut_id",
                table: "facet_cuts",
                column: "cut_id",
                principalTable: "cuts",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_cuts_facet_facet_id",
                table: "facet_cuts",
                column: "facet_id",
                principalTable: "facet",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_words_facet_facet_id",
                table: "facet_words",
                column: "facet_id",
                principalTable: "facet",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "fk_facet_words_words_word_id",
                table: "facet_words",
                column: "word_id",
                principalTable: "words",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
