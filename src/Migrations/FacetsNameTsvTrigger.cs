/*
 * An Entity Framework Core migration that adds a PostgreSQL trigger keeping the facet table's
 * name_tsv full-text column derived from name, using the Russian text-search configuration. Up
 * creates the trigger and then backfills existing rows, Down removes the trigger, and
 * BuildTargetModel records the model snapshot that later migrations are diffed against.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Platform.Products.Storage.Migrations
{
	/// <summary>
	/// The migration id orders this migration among the others and is written to the migrations
	/// history table once applied.
	/// </summary>
	[DbContext(typeof(ProductDbContext))]
	[Migration("20201103121814_FacetsNameTsvTrigger")]
	public class FacetsNameTsvTrigger : Migration
	{
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// tsvector_update_trigger takes the target column, a schema-qualified text-search
			// configuration and the source columns. Being BEFORE INSERT OR UPDATE, it rewrites
			// name_tsv on every row write, so values sent by the application for name_tsv are
			// replaced.
			migrationBuilder.Sql("CREATE TRIGGER tr_facet_name_tsv BEFORE INSERT OR UPDATE ON facet FOR EACH ROW EXECUTE PROCEDURE tsvector_update_trigger(name_tsv, 'pg_catalog.russian', name)", false);
			// The trigger only acts on later writes, so rows that already exist need this
			// backfill. Because the trigger is created first, this UPDATE also fires it, and both
			// compute the same Russian vector from name.
			migrationBuilder.Sql("UPDATE facet SET name_tsv = to_tsvector('russian', name)", false);
		}

		/// <summary>
		/// Only the trigger is dropped, so name_tsv keeps its last computed values and stops
		/// following later changes to name.
		/// </summary>
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			migrationBuilder.Sql("DROP TRIGGER tr_facet_name_tsv ON facet", false);
		}

		/// <summary>
		/// Describes the whole model after this migration, including tables this migration does not
		/// touch.
		/// </summary>
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
		{
			modelBuilder
				.HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
				.HasAnnotation("ProductVersion", "3.1.9")
				.HasAnnotation("Relational:MaxIdentifierLength", 63);

			modelBuilder.Entity("Platform.Products.Storage.Facet", b =>
			{
				b.Property<System.Guid>("Id")
					.ValueGeneratedOnAdd()
					.HasColumnName("id")
					.HasColumnType("uuid");

				b.Property<string>("Barcode")
					.HasColumnName("barcode")
					.HasColumnType("text");

				b.Property<System.Guid?>("BrandId")
					.HasColumnName("brand_id")
					.HasColumnType("uuid");

				b.Property<System.DateTime>("CreatedAt")
					.HasColumnName("created_at")
					.HasColumnType("timestamp without time zone");

				b.Property<System.DateTime?>("DeletedAt")
					.HasColumnName("deleted_at")
					.HasColumnType("timestamp without time zone");

				b.Property<System.Guid?>("FirstPublisherId")
					.HasColumnName("first_publisher_id")
					.HasColumnType("uuid");

				b.Property<string>("Name")
					.IsRequired()
					.HasColumnName("name")
					.HasColumnType("character varying(100)")
					.HasMaxLength(100);

				// In the database this column is filled by tr_facet_name_tsv rather than by
				// application code.
				b.Property<NpgsqlTypes.NpgsqlTsVector>("NameTsv")
					.HasColumnName("name_tsv")
					.HasColumnType("tsvector");

				// Rows inserted without properties get an empty JSON object, and
				// ValueGeneratedOnAdd makes EF read that generated value back.
				b.Property<string>("Properties")
					.ValueGeneratedOnAdd()
					.HasColumnName("properties")
					.HasColumnType("jsonb")
					.HasDefaultValueSql("jsonb('{}')");

				b.Property<System.Guid?>("RetailerId")
					.HasColumnName("retailer_id")
					.HasColumnType("uuid");

				b.Property<string[]>("RetailerPlu")
					.HasColumnName("retailer_plu")
					.HasColumnType("text[]")
					.HasMaxLength(32);

				b.Property<System.DateTime>("UpdatedAt")
					.HasColumnName("updated_at")
					.HasColumnType("timestamp without time zone");

				b.HasKey("Id")
					.HasName("pk_facet");

				b.HasIndex("CreatedAt")
					.HasName("ix_facet_created_at");

				b.HasIndex("FirstPublisherId")
					.HasName("ix_facet_first_publisher_id");

				b.HasIndex("UpdatedAt")
					.HasName("ix_facet_updated_at");

				// Uniqueness is per name and retailer pair, so one name can appear under different
				// retailers. PostgreSQL treats NULLs as distinct here, so facets with no
				// retailer_id can share a name.
				b.HasIndex("Name", "RetailerId")
					.IsUnique()
					.HasName("ix_facet_name_retailer_id");

				b.ToTable("facet");
			});

			modelBuilder.Entity("Platform.Products.Storage.FacetInn", b =>
			{
				b.Property<System.Guid>("FacetId")
					.HasColumnName("facet_id")
					.HasColumnType("uuid");

				b.Property<string>("Inn")
					.HasColumnName("inn")
					.HasColumnType("character varying(12)")
					.HasMaxLength(12);

				b.Property<System.DateTime>("CreatedAt")
					.HasColumnName("created_at")
					.HasColumnType("timestamp without time zone");

				// Composite key, so a facet can hold a given inn only once.
				b.HasKey("FacetId", "Inn")
					.HasName("pk_facet_inn");

				b.ToTable("facet_inn");
			});

			modelBuilder.Entity("Platform.Products.Storage.FacetKkt", b =>
			{
				b.Property<System.Guid>("FacetId")
					.HasColumnName("facet_id")
					.HasColumnType("uuid");

				b.Property<string>("KktRegId")
					.HasColumnName("kkt_reg_id")
					.HasColumnType("text");

				b.Property<System.DateTime>("CreatedAt")
					.HasColumnName("created_at")
					.HasColumnType("timestamp without time zone");

				b.HasKey("FacetId", "KktRegId")
					.HasName("pk_facet_kkt");

				b.ToTable("facet_kkt");
			});

			modelBuilder.Entity("Platform.Products.Storage.FacetTag", b =>
			{
				b.Property<System.Guid>("FacetId")
					.HasColumnName("facet_id")
					.HasColumnType("uuid");

				b.Property<System.Guid>("TagId")
					.HasColumnName("tag_id")
					.HasColumnType("uuid");

				b.Property<System.DateTime>("CreatedAt")
					.HasColumnName("created_at")
					.HasColumnType("timestamp without time zone");

				b.HasKey("FacetId", "TagId")
					.HasName("pk_facet_tag");

				b.HasIndex("TagId")
					.HasName("ix_facet_tag_tag_id");

				b.ToTable("facet_tag");
			});

			modelBuilder.Entity("Platform.Products.Storage.Tag", b =>
			{
				b.Property<System.Guid>("Id")
					.ValueGeneratedOnAdd()
					.HasColumnName("id")
					.HasColumnType("uuid");

				b.Property<System.DateTime>("CreatedAt")
					.HasColumnName("created_at")
					.HasColumnType("timestamp without time zone");

				// citext compares case-insensitively, so the unique ix_tag_name index rejects tag
				// names that differ only in letter case.
				b.Property<string>("Name")
					.IsRequired()
					.HasColumnName("name")
					.HasColumnType("citext")
					.HasMaxLength(100);

				b.HasKey("Id")
					.HasName("pk_tag");

				b.HasIndex("Name")
					.IsUnique()
					.HasName("ix_tag_name");

				b.ToTable("tag");
			});

			// Relationships are declared in a separate block after all entities exist. Deleting a
			// facet or a tag cascades to its facet_tag rows.
			modelBuilder.Entity("Platform.Products.Storage.FacetTag", b =>
			{
				b.HasOne("Platform.Products.Storage.Facet", null)
					.WithMany("FacetTags")
					.HasForeignKey("FacetId")
					.HasConstraintName("fk_facet_tag_facet_facet_id")
					.OnDelete(DeleteBehavior.Cascade)
					.IsRequired();

				b.HasOne("Platform.Products.Storage.Tag", "Tag")
					.WithMany()
					.HasForeignKey("TagId")
					.HasConstraintName("fk_facet_tag_tag_tag_id")
					.OnDelete(DeleteBehavior.Cascade)
					.IsRequired();
			});
		}
	}
}
