/*
 * An Entity Framework Core migration that adds a non-nullable decimal column
 * `marked_up_by_cuts_percent` to `facet_analytical_markups` and creates a `facet_statistics` table
 * holding one-, three- and six-month amount totals plus an update time for each facet. Up also
 * adds single-column indexes on the new column and on four statistics columns. Down removes the
 * table, then the markups index, then the column.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Platform.Products.Storage.Migrations
{
    public partial class AddMissingFacetStats : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows already in the table receive the default of 0
            // when it is added.
            migrationBuilder.AddColumn<decimal>(
                name: "marked_up_by_cuts_percent",
                table: "facet_analytical_markups",
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.CreateTable(
                name: "facet_statistics",
                columns: table => new
                {
                    facet_id = table.Column<System.Guid>(nullable: false),
                    updated_at = table.Column<System.DateTime>(nullable: false),
                    total_amount_for_one_month = table.Column<decimal>(nullable: false),
                    total_amount_for_three_months = table.Column<decimal>(nullable: false),
                    total_amount_for_six_months = table.Column<decimal>(nullable: false)
                },
                constraints: table => {
                    // The primary key is also the foreign key to `facet`, so a facet can have at
                    // most one statistics row.
                    table.PrimaryKey("pk_facet_statistics", x => x.facet_id);
                    // Cascade delete means removing a facet row also removes its statistics row.
                    table.ForeignKey(
                        name: "fk_facet_statistics_facet_facet_id",
                        column: x => x.facet_id,
                        principalTable: "facet",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "ix_facet_analytical_markups_marked_up_by_cuts_percent",
                table: "facet_analytical_markups",
                column: "marked_up_by_cuts_percent");

            migrationBuilder.CreateIndex(
                name: "ix_facet_statistics_total_amount_for_one_month",
                table: "facet_statistics",
                column: "total_amount_for_one_month");

            migrationBuilder.CreateIndex(
                name: "ix_facet_statistics_total_amount_for_six_months",
                table: "facet_statistics",
                column: "total_amount_for_six_months");

            migrationBuilder.CreateIndex(
                name: "ix_facet_statistics_total_amount_for_three_months",
                table: "facet_statistics",
                column: "total_amount_for_three_months");

            migrationBuilder.CreateIndex(
                name: "ix_facet_statistics_updated_at",
                table: "facet_statistics",
                column: "updated_at");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also drops its own indexes and foreign key, so only the markups
            // index needs an explicit drop.
            migrationBuilder.DropTable(
                name: "facet_statistics");

            // The index is dropped before the column it covers is removed.
            migrationBuilder.DropIndex(
                name: "ix_facet_analytical_markups_marked_up_by_cuts_percent",
                table: "facet_analytical_markups");

            migrationBuilder.DropColumn(
                name: "marked_up_by_cuts_percent",
                table: "facet_analytical_markups");
        }
    }
}
