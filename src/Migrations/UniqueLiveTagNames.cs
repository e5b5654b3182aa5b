using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Platform.Products.Storage.Migrations
{
    /// <summary>
    /// Makes tag names unique among live tags: the unique index on name and deleted_at counted each
    /// null deleted_at as distinct, and so let live tags share a name.
    /// </summary>
    [DbContext(typeof(ProductDbContext))]
    [Migration("20210302100000_UniqueLiveTagNames")]
    public class UniqueLiveTagNames : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "ix_tag_name_deleted_at",
                table: "tag");

            migrationBuilder.CreateIndex(
                name: "ix_tag_name",
                table: "tag",
                column: "name",
                unique: true,
                filter: "deleted_at IS NULL");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "ix_tag_name",
                table: "tag");

            migrationBuilder.CreateIndex(
                name: "ix_tag_name_deleted_at",
                table: "tag",
                columns: new[] { "name", "deleted_at" },
                unique: true);
        }
    }
}
