/*
 * Moves four per-facet figures, a long percentage and three numeric(20,0) amounts, out of the
 * separate facet_statistics table and into columns of facet itself. Up drops that table, adds the
 * four columns with a zero default and gives each its own index, so queries can sort or filter
 * facets by these figures without a join. Down runs the same steps in reverse and re-creates
 * facet_statistics with its key, foreign key and five indexes. Neither direction copies values
 * across, so the stored figures are lost and the new side starts with zeros or with no rows.
 * BuildTargetModel describes the whole schema as it stands once Up has run.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using NpgsqlTypes;
using Platform.Products.Storage;

namespace Platform.Products.Storage.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to ProductDbContext. The Migration id is the
    /// key that orders it among that context's migrations, and it is the value written to the
    /// migrations history table once the migration has been applied.
    /// </summary>
    [DbContext(typeof(ProductDbContext))]
    [Migration("20210302083714_RemoveExplicitFacetStats")]
    public class RemoveExplicitFacetStats : Migration
    {
        /// <summary>
        /// After Up, every facet row reads zero for the percent and for all three amounts until
        /// application code writes real values. The figures that facet_statistics held are not
        /// carried over by any step here.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the table in PostgreSQL also removes its primary key, its foreign key to
            // facet and all of its indexes. That is why Up needs no separate DropIndex or
            // DropForeignKey steps for facet_statistics.
            migrationBuilder.DropTable(
                name: "facet_statistics");

            // The zero default lets a NOT NULL column be added to a table that already has rows,
            // because PostgreSQL fills every existing facet with 0. Without a default, the ALTER
            // would fail on any non-empty facet table. No store type is given here, so the SQL
            // generator takes it from the target model below, which maps this property to bigint.
            migrationBuilder.AddColumn<long>(
                name: "marked_up_by_cuts_percent",
                table: "facet",
                nullable: false,
                defaultValue: 0L);

            // The target model maps this amount and the other two to numeric(20,0), a whole number
            // of up to 20 digits. A decimal with a fraction is rounded on save, so 1250.5 is
            // stored as 1251. A value longer than 20 digits fails with a numeric field overflow
            // instead of being stored.
            migrationBuilder.AddColumn<decimal>(
                name: "total_amount_for_one_month",
                table: "facet",
                nullable: false,
                defaultValue: 0m);

            // Like the one-month amount, this column gets 0 for every existing facet. The NOT NULL
            // rule holds from the moment the column exists.
            migrationBuilder.AddColumn<decimal>(
                name: "total_amount_for_six_months",
                table: "facet",
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "total_amount_for_three_months",
                table: "facet",
                nullable: false,
                defaultValue: 0m);

            // Each figure gets its own single-column B-tree index, so a query that orders or
            // range-filters facets by one figure can read the index instead of scanning every
            // facet. The names follow the ix_facet_<column> pattern, and Down relies on exactly
            // these names to drop the indexes again.
            migrationBuilder.CreateIndex(
                name: "ix_facet_marked_up_by_cuts_percent",
                table: "facet",
                column: "marked_up_by_cuts_percent");

            migrationBuilder.CreateIndex(
                name: "ix_facet_total_amount_for_one_month",
                table: "facet",
                column: "total_amount_for_one_month");

            migrationBuilder.CreateIndex(
                name: "ix_facet_total_amount_for_six_months",
                table: "facet",
                column: "total_amount_for_six_months");

            // The three-month index is created last, but the four indexes do not depend on each
            // other. Each one only requires that its column was added above.
            migrationBuilder.CreateIndex(
                name: "ix_facet_total_amount_for_three_months",
                table: "facet",
                column: "total_amount_for_three_months");
        }

        /// <summary>
        /// Down reverses Up in mirrored order: the indexes go first, then the columns, and last the
        /// old table is re-created. Dropping the columns discards every facet's stored percent and
        /// amounts, and the new facet_statistics starts with no rows. Reverting therefore does not
        /// move the figures back.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // DropIndex finds each index by the exact name Up gave it. If the names in Up changed
            // without the same change here, Down would fail on the first index it cannot find.
            migrationBuilder.DropIndex(
                name: "ix_facet_marked_up_by_cuts_percent",
                table: "facet");

            migrationBuilder.DropIndex(
                name: "ix_facet_total_amount_for_one_month",
                table: "facet");

            migrationBuilder.DropIndex(
                name: "ix_facet_total_amount_for_six_months",
                table: "facet");

            migrationBuilder.DropIndex(
                name: "ix_facet_total_amount_for_three_months",
                table: "facet");

            // The columns are removed only after their indexes have been dropped by name above.
            // With them goes every value written since Up ran.
            migrationBuilder.DropColumn(
                name: "marked_up_by_cuts_percent",
                table: "facet");

            migrationBuilder.DropColumn(
                name: "total_amount_for_one_month",
                table: "facet");

            migrationBuilder.DropColumn(
                name: "total_amount_for_six_months",
                table: "facet");

            migrationBuilder.DropColumn(
                name: "total_amount_for_three_months",
                table: "facet");

            // The table is re-created with the same column names and store types the facet columns
            // use, plus updated_at. All six columns are NOT NULL with no default, so any row
            // inserted later must supply every value.
            migrationBuilder.CreateTable(
                name: "facet_statistics",
                columns: table => new
                {
                    facet_id = table.Column<System.Guid>(type: "uuid", nullable: false),
                    marked_up_by_cuts_percent = table.Column<long>(type: "bigint", nullable: false),
                    total_amount_for_one_month = table.Column<decimal>(type: "numeric(20,0)", nullable: false),
                    total_amount_for_six_months = table.Column<decimal>(type: "numeric(20,0)", nullable: false),
                    total_amount_for_three_months = table.Column<decimal>(type: "numeric(20,0)", nullable: false),
                    updated_at = table.Column<System.DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    // facet_id is both the primary key and the foreign key, so each facet can have
                    // at most one statistics row. A second insert for the same facet fails on
                    // pk_facet_statistics.
                    table.PrimaryKey("pk_facet_statistics", x => x.facet_id);
                    // With cascade, deleting a facet row makes PostgreSQL delete its statistics
                    // row as well. The facet table still exists when Down runs, so the constraint
                    // can point at facet.id.
                    table.ForeignKey(
                        name: "fk_facet_statistics_facet_facet_id",
                        column: x => x.facet_id,
                        principalTable: "facet",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // These indexes carry the facet_statistics prefix, so their names stay distinct from
            // the ix_facet_* indexes that Up creates on columns of the same names. PostgreSQL
            // requires index names to be unique within a schema.
            migrationBuilder.CreateIndex(
                name: "ix_facet_statistics_marked_up_by_cuts_percent",
                table: "facet_statistics",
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

            // updated_at exists only in this table, and the columns Up adds to facet have no
            // timestamp of their own. Its index serves lookups and ordering by when a row was last
            // changed.
            migrationBuilder.CreateIndex(
                name: "ix_facet_statistics_updated_at",
                table: "facet_statistics",
                column: "updated_at");
        }

        /// <summary>
        /// Describes the complete model after Up, covering every entity, column type, key, index
        /// and relationship of ProductDbContext. EF Core reads it as the state this migration leads
        /// to, for example when it resolves store types for the AddColumn calls in Up, which name
        /// none.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn would turn integer keys marked ValueGeneratedOnAdd into
            // identity columns. Every key marked that way below is a uuid, so the setting shapes
            // no column here. MaxIdentifierLength 63 matches PostgreSQL's limit on names. For
            // example, fk_facet_analyticalmarkup_brand_facet_analyticalmarkup_facet_id is exactly
            // 63 characters, and EF Core would shorten any longer name.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.9")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Brand has a uuid key, created and updated timestamps, and a nullable DeletedAt. Its
            // name is the only text column and the only one under a unique rule.
            modelBuilder.Entity("Platform.Products.Storage.Brand", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<System.DateTime?>("DeletedAt")
                        .HasColumnName("deleted_at")
                        .HasColumnType("timestamp without time zone");
                    // citext compares text without regard to letter case. Combined with the unique
                    // ix_brand_name index, two brands whose names differ only in case, such as
                    // "Milk" and "MILK", cannot both be stored. The 100-character limit lives in
                    // the model only, because citext carries no length in the database.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name")
                        .HasColumnType("citext")
                        .HasMaxLength(100);
                    b.Property<System.DateTime>("UpdatedAt")
                        .HasColumnName("updated_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("Id")
                        .HasName("pk_brand");
                    b.HasIndex("Name")
                        .IsUnique()
                        .HasName("ix_brand_name");
                    b.ToTable("brand");
                });

            // Cut stores its status as a plain integer column. Its name is ordinary case-sensitive
            // varchar(50), unlike the citext names of brands and tags, and nothing here makes it
            // unique.
            modelBuilder.Entity("Platform.Products.Storage.Cut", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<System.DateTime?>("DeletedAt")
                        .HasColumnName("deleted_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name")
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);
                    b.Property<int>("Status")
                        .HasColumnName("status")
                        .HasColumnType("integer");
                    b.Property<System.DateTime>("UpdatedAt")
                        .HasColumnName("updated_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("Id")
                        .HasName("pk_cut");
                    // The gin index with gin_trgm_ops, an operator class from the pg_trgm
                    // extension, indexes three-character fragments of each name. This lets LIKE or
                    // ILIKE patterns with a leading wildcard, such as '%mil%', and trigram
                    // similarity searches use the index, which an ordinary B-tree cannot serve.
                    b.HasIndex("Name")
                        .HasName("ix_cut_name")
                        .HasAnnotation("Npgsql:IndexMethod", "gin")
                        .HasAnnotation("Npgsql:IndexOperators", new[] { "gin_trgm_ops" });
                    // Separate indexes on status and updated_at support filtering cuts by status
                    // and ordering them by their last change.
                    b.HasIndex("Status")
                        .HasName("ix_cut_status");
                    b.HasIndex("UpdatedAt")
                        .HasName("ix_cut_updated_at");
                    b.ToTable("cut");
                });

            // CutBrand links cuts to brands. The composite key (CutId, BrandId) allows each pair
            // once, and because CutId leads that key's index, lookups by cut are already covered.
            // That is why only BrandId needs an index of its own.
            modelBuilder.Entity("Platform.Products.Storage.CutBrand", b =>
                {
                    b.Property<System.Guid>("CutId")
                        .HasColumnName("cut_id")
                        .HasColumnType("uuid");
                    b.Property<System.Guid>("BrandId")
                        .HasColumnName("brand_id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    // Inserting the same cut and brand pair twice fails on pk_cut_brand rather
                    // than producing a duplicate link.
                    b.HasKey("CutId", "BrandId")
                        .HasName("pk_cut_brand");
                    b.HasIndex("BrandId")
                        .HasName("ix_cut_brand_brand_id");
                    b.ToTable("cut_brand");
                });

            // CutTag follows the CutBrand layout: a composite key with CutId first, a separate
            // index on TagId, and only a creation time as payload.
            modelBuilder.Entity("Platform.Products.Storage.CutTag", b =>
                {
                    b.Property<System.Guid>("CutId")
                        .HasColumnName("cut_id")
                        .HasColumnType("uuid");
                    b.Property<System.Guid>("TagId")
                        .HasColumnName("tag_id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("CutId", "TagId")
                        .HasName("pk_cut_tag");
                    b.HasIndex("TagId")
                        .HasName("ix_cut_tag_tag_id");
                    b.ToTable("cut_tag");
                });

            // Facet is the central table that most join tables here point to. Its brand, retailer
            // and first publisher are optional uuid columns, and it carries name search data, a
            // jsonb bag of properties and the four figures added by Up.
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
                    // This property and the three amounts below are the columns Up adds. Their
                    // store types, bigint and numeric(20,0), match the types Down gives the
                    // re-created facet_statistics columns.
                    b.Property<long>("MarkedUpByCutsPercent")
                        .HasColumnName("marked_up_by_cuts_percent")
                        .HasColumnType("bigint");
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);
                    // name_tsv holds a PostgreSQL full-text vector, which Npgsql maps to
                    // NpgsqlTsVector. That mapping is why the NpgsqlTypes namespace is imported.
                    b.Property<NpgsqlTypes.NpgsqlTsVector>("NameTsv")
                        .HasColumnName("name_tsv")
                        .HasColumnType("tsvector");
                    // The column has a database default and is marked ValueGeneratedOnAdd. EF Core
                    // therefore leaves it out of an INSERT when the property still holds null, and
                    // PostgreSQL stores an empty JSON object, {}, instead.
                    b.Property<string>("Properties")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("properties")
                        .HasColumnType("jsonb")
                        .HasDefaultValueSql("jsonb('{}')");
                    b.Property<System.Guid?>("RetailerId")
                        .HasColumnName("retailer_id")
                        .HasColumnType("uuid");
                    b.Property<decimal>("TotalAmountForOneMonth")
                        .HasColumnName("total_amount_for_one_month")
                        .HasColumnType("numeric(20,0)");
                    b.Property<decimal>("TotalAmountForSixMonths")
                        .HasColumnName("total_amount_for_six_months")
                        .HasColumnType("numeric(20,0)");
                    b.Property<decimal>("TotalAmountForThreeMonths")
                        .HasColumnName("total_amount_for_three_months")
                        .HasColumnType("numeric(20,0)");
                    b.Property<System.DateTime>("UpdatedAt")
                        .HasColumnName("updated_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("Id")
                        .HasName("pk_facet");
                    b.HasIndex("BrandId")
                        .HasName("ix_facet_brand_id");
                    b.HasIndex("CreatedAt")
                        .HasName("ix_facet_created_at");
                    b.HasIndex("FirstPublisherId")
                        .HasName("ix_facet_first_publisher_id");
                    b.HasIndex("MarkedUpByCutsPercent")
                        .HasName("ix_facet_marked_up_by_cuts_percent");
                    // This trigram gin index works like the one on cut names, so substring and
                    // similarity searches over facet names can avoid a full scan.
                    b.HasIndex("Name")
                        .HasName("ix_facet_name")
                        .HasAnnotation("Npgsql:IndexMethod", "gin")
                        .HasAnnotation("Npgsql:IndexOperators", new[] { "gin_trgm_ops" });
                    b.HasIndex("TotalAmountForOneMonth")
                        .HasName("ix_facet_total_amount_for_one_month");
                    b.HasIndex("TotalAmountForSixMonths")
                        .HasName("ix_facet_total_amount_for_six_months");
                    b.HasIndex("TotalAmountForThreeMonths")
                        .HasName("ix_facet_total_amount_for_three_months");
                    b.HasIndex("UpdatedAt")
                        .HasName("ix_facet_updated_at");
                    // The unique pair (Name, RetailerId) lets the same facet name appear under
                    // different retailer ids but not twice under one. For example, "Bread" may
                    // exist for two retailers, but a second "Bread" for the same retailer id is
                    // rejected.
                    b.HasIndex("Name", "RetailerId")
                        .IsUnique()
                        .HasName("ix_facet_name_retailer_id");
                    b.ToTable("facet");
                });

            // FacetAnalyticalMarkup is keyed by FacetId alone, so each facet has at most one
            // markup row. Its status and updated_at are indexed for filtering and ordering.
            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkup", b =>
                {
                    b.Property<System.Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<int>("Status")
                        .HasColumnName("status")
                        .HasColumnType("integer");
                    b.Property<System.DateTime>("UpdatedAt")
                        .HasColumnName("updated_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("FacetId")
                        .HasName("pk_facet_analyticalmarkup");
                    b.HasIndex("Status")
                        .HasName("ix_facet_analyticalmarkup_status");
                    b.HasIndex("UpdatedAt")
                        .HasName("ix_facet_analyticalmarkup_updated_at");
                    b.ToTable("facet_analyticalmarkup");
                });

            // Brands attached to a facet's analytical markup are stored here. The composite key
            // allows each facet and brand pair once, and BrandId is indexed for lookups from the
            // brand side.
            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkupBrand", b =>
                {
                    b.Property<System.Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<System.Guid>("BrandId")
                        .HasColumnName("brand_id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("FacetId", "BrandId")
                        .HasName("pk_facet_analyticalmarkup_brand");
                    b.HasIndex("BrandId")
                        .HasName("ix_facet_analyticalmarkup_brand_brand_id");
                    b.ToTable("facet_analyticalmarkup_brand");
                });

            // This is the tag counterpart of the markup brand table, with the same composite key
            // shape and a separate TagId index.
            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkupTag", b =>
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
                        .HasName("pk_facet_analyticalmarkup_tag");
                    b.HasIndex("TagId")
                        .HasName("ix_facet_analyticalmarkup_tag_tag_id");
                    b.ToTable("facet_analyticalmarkup_tag");
                });

            // FacetCut links facets to cuts in both directions. FacetId leads the key and CutId
            // has its own index.
            modelBuilder.Entity("Platform.Products.Storage.FacetCut", b =>
                {
                    b.Property<System.Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<System.Guid>("CutId")
                        .HasColumnName("cut_id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("FacetId", "CutId")
                        .HasName("pk_facet_cut");
                    b.HasIndex("CutId")
                        .HasName("ix_facet_cut_cut_id");
                    b.ToTable("facet_cut");
                });

            // Because Inn is part of the composite key, it cannot be null even without IsRequired,
            // and it holds at most 12 characters. A facet may list several inn values, but each
            // one only once.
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
                    b.HasKey("FacetId", "Inn")
                        .HasName("pk_facet_inn");
                    b.ToTable("facet_inn");
                });

            // kkt_reg_id is unbounded text and part of the key. The same facet therefore cannot
            // repeat a registration value, while different facets can share one.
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

            // FacetTag also indexes CreatedAt, which the other facet join tables do not. This
            // supports ordering or range queries on when tags were attached.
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
                    b.HasIndex("CreatedAt")
                        .HasName("ix_facet_tag_created_at");
                    b.HasIndex("TagId")
                        .HasName("ix_facet_tag_tag_id");
                    b.ToTable("facet_tag");
                });

            // FacetWord ties facets to entries in the word table. The composite key stops a word
            // from being linked to the same facet twice.
            modelBuilder.Entity("Platform.Products.Storage.FacetWord", b =>
                {
                    b.Property<System.Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<System.Guid>("WordId")
                        .HasColumnName("word_id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("FacetId", "WordId")
                        .HasName("pk_facet_word");
                    b.HasIndex("WordId")
                        .HasName("ix_facet_word_word_id");
                    b.ToTable("facet_word");
                });

            // Plu records belong to a facet through the required FacetId. They also carry an
            // optional inn of up to 12 characters, an optional retailer and a required value of up
            // to 25 characters.
            modelBuilder.Entity("Platform.Products.Storage.Plu", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<System.Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    // facet_id1 is a second, nullable column pointing at facet. It has its own
                    // index and its own relationship, which is declared in the relationship
                    // section below.
                    b.Property<System.Guid?>("FacetId1")
                        .HasColumnName("facet_id1")
                        .HasColumnType("uuid");
                    b.Property<string>("Inn")
                        .HasColumnName("inn")
                        .HasColumnType("character varying(12)")
                        .HasMaxLength(12);
                    b.Property<System.Guid?>("RetailerId")
                        .HasColumnName("retailer_id")
                        .HasColumnType("uuid");
                    b.Property<string>("Value")
                        .IsRequired()
                        .HasColumnName("value")
                        .HasColumnType("character varying(25)")
                        .HasMaxLength(25);
                    b.HasKey("Id")
                        .HasName("pk_plu");
                    b.HasIndex("CreatedAt")
                        .HasName("ix_plu_created_at");
                    b.HasIndex("FacetId")
                        .HasName("ix_plu_facet_id");
                    b.HasIndex("FacetId1")
                        .HasName("ix_plu_facet_id1");
                    b.ToTable("plu");
                });

            // Tag forms a tree through the nullable ParentId, and SortOrder is an integer
            // available for ordering tags. Like brand, its name is case-insensitive citext with a
            // 100-character model limit.
            modelBuilder.Entity("Platform.Products.Storage.Tag", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<System.DateTime?>("DeletedAt")
                        .HasColumnName("deleted_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name")
                        .HasColumnType("citext")
                        .HasMaxLength(100);
                    b.Property<System.Guid?>("ParentId")
                        .HasColumnName("parent_id")
                        .HasColumnType("uuid");
                    b.Property<int>("SortOrder")
                        .HasColumnName("sort_order")
                        .HasColumnType("integer");
                    b.Property<System.DateTime>("UpdatedAt")
                        .HasColumnName("updated_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("Id")
                        .HasName("pk_tag");
                    b.HasIndex("ParentId")
                        .HasName("ix_tag_parent_id");
                    b.HasIndex("UpdatedAt")
                        .HasName("ix_tag_updated_at");
                    b.HasIndex("Name", "DeletedAt")
                        .IsUnique()
                        .HasName("ix_tag_name_deleted_at");
                    b.ToTable("tag");
                });

            // TagBrand uses its own uuid Id instead of a composite key, and nothing in this model
            // makes (TagId, BrandId) unique. The same tag and brand pair can therefore be stored
            // in more than one row, each with its own DeletedAt.
            modelBuilder.Entity("Platform.Products.Storage.TagBrand", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<System.Guid>("BrandId")
                        .HasColumnName("brand_id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<System.DateTime?>("DeletedAt")
                        .HasColumnName("deleted_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<System.Guid>("TagId")
                        .HasColumnName("tag_id")
                        .HasColumnType("uuid");
                    b.HasKey("Id")
                        .HasName("pk_tag_brand");
                    b.HasIndex("BrandId")
                        .HasName("ix_tag_brand_brand_id");
                    b.HasIndex("TagId")
                        .HasName("ix_tag_brand_tag_id");
                    b.ToTable("tag_brand");
                });

            // Word keeps each term's name and a facets_count stored as a whole number in
            // numeric(20,0). Trigram and descending indexes serve searching by name and ranking by
            // count.
            modelBuilder.Entity("Platform.Products.Storage.Word", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<System.DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<decimal>("FacetsCount")
                        .HasColumnName("facets_count")
                        .HasColumnType("numeric(20,0)");
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name")
                        .HasColumnType("character varying(255)")
                        .HasMaxLength(255);
                    b.HasKey("Id")
                        .HasName("pk_word");
                    // The descending sort order matches queries that list words from the highest
                    // facets_count down. PostgreSQL can then read the index front to back instead
                    // of sorting.
                    b.HasIndex("FacetsCount")
                        .HasName("ix_word_facets_count")
                        .HasAnnotation("Npgsql:IndexSortOrder", new[] { Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.SortOrder.Descending });
                    b.HasIndex("Name")
                        .HasName("ix_word_name")
                        .HasAnnotation("Npgsql:IndexMethod", "gin")
                        .HasAnnotation("Npgsql:IndexOperators", new[] { "gin_trgm_ops" });
                    b.ToTable("word");
                });

            // This second pass over the entities adds only relationships. On CutBrand, both
            // foreign keys cascade, so deleting either a cut or a brand also removes the link rows
            // that mention it.
            modelBuilder.Entity("Platform.Products.Storage.CutBrand", b =>
                {
                    b.HasOne("Platform.Products.Storage.Brand", "Brand")
                        .WithMany("CutBrands")
                        .HasForeignKey("BrandId")
                        .HasConstraintName("fk_cut_brand_brand_brand_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                    b.HasOne("Platform.Products.Storage.Cut", "Cut")
                        .WithMany("CutBrands")
                        .HasForeignKey("CutId")
                        .HasConstraintName("fk_cut_brand_cut_cut_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // CutTag links cascade from both sides in the same way. Removing a cut or a tag leaves
            // no orphaned rows in cut_tag.
            modelBuilder.Entity("Platform.Products.Storage.CutTag", b =>
                {
                    b.HasOne("Platform.Products.Storage.Cut", "Cut")
                        .WithMany("CutTags")
                        .HasForeignKey("CutId")
                        .HasConstraintName("fk_cut_tag_cut_cut_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                    b.HasOne("Platform.Products.Storage.Tag", "Tag")
                        .WithMany("CutTags")
                        .HasForeignKey("TagId")
                        .HasConstraintName("fk_cut_tag_tag_tag_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The brand link on facet is optional and declares no delete behavior, so it does not
            // cascade. Deleting a brand never deletes its facets, and a facet may have no brand at
            // all.
            modelBuilder.Entity("Platform.Products.Storage.Facet", b =>
                {
                    b.HasOne("Platform.Products.Storage.Brand", "Brand")
                        .WithMany("Facets")
                        .HasForeignKey("BrandId")
                        .HasConstraintName("fk_facet_brand_brand_id");
                });

            // In a one-to-one relationship EF Core cannot tell which side holds the key, so
            // HasForeignKey names FacetAnalyticalMarkup as the dependent. Deleting a facet
            // cascades to its markup row, and from there to the markup's brand and tag rows, a
            // chain of three deletes from one statement.
            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkup", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithOne("AnalyticalMarkup")
                        .HasForeignKey("Platform.Products.Storage.FacetAnalyticalMarkup", "FacetId")
                        .HasConstraintName("fk_facet_analyticalmarkup_facet_facet_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Markup brand rows disappear when either their brand or their markup row is deleted.
            // They cannot outlive either parent.
            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkupBrand", b =>
                {
                    b.HasOne("Platform.Products.Storage.Brand", "Brand")
                        .WithMany("FacetAnalyticalMarkupBrands")
                        .HasForeignKey("BrandId")
                        .HasConstraintName("fk_facet_analyticalmarkup_brand_brand_brand_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                    b.HasOne("Platform.Products.Storage.FacetAnalyticalMarkup", "FacetAnalyticalMarkup")
                        .WithMany("Brands")
                        .HasForeignKey("FacetId")
                        .HasConstraintName("fk_facet_analyticalmarkup_brand_facet_analyticalmarkup_facet_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Markup tag rows cascade from both the markup row and the tag, mirroring the brand
            // table above.
            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkupTag", b =>
                {
                    b.HasOne("Platform.Products.Storage.FacetAnalyticalMarkup", "FacetAnalyticalMarkup")
                        .WithMany("Tags")
                        .HasForeignKey("FacetId")
                        .HasConstraintName("fk_facet_analyticalmarkup_tag_facet_analyticalmarkup_facet_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                    b.HasOne("Platform.Products.Storage.Tag", "Tag")
                        .WithMany("FacetAnalyticalMarkupTags")
                        .HasForeignKey("TagId")
                        .HasConstraintName("fk_facet_analyticalmarkup_tag_tag_tag_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // FacetCut rows cascade from both the cut and the facet. Deleting a facet therefore
            // clears its cut links as part of the same delete.
            modelBuilder.Entity("Platform.Products.Storage.FacetCut", b =>
                {
                    b.HasOne("Platform.Products.Storage.Cut", "Cut")
                        .WithMany("FacetCuts")
                        .HasForeignKey("CutId")
                        .HasConstraintName("fk_facet_cut_cut_cut_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany("FacetCuts")
                        .HasForeignKey("FacetId")
                        .HasConstraintName("fk_facet_cut_facet_facet_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Inn rows belong wholly to their facet. They are reached through Facet.Inns and
            // removed together with the facet.
            modelBuilder.Entity("Platform.Products.Storage.FacetInn", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany("Inns")
                        .HasForeignKey("FacetId")
                        .HasConstraintName("fk_facet_inn_facet_facet_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Kkt rows are owned by their facet in the same way, through Facet.Kkts with cascade
            // delete.
            modelBuilder.Entity("Platform.Products.Storage.FacetKkt", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany("Kkts")
                        .HasForeignKey("FacetId")
                        .HasConstraintName("fk_facet_kkt_facet_facet_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetTag", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany("FacetTags")
                        .HasForeignKey("FacetId")
                        .HasConstraintName("fk_facet_tag_facet_facet_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                    // WithMany() with no argument means Tag has no collection of FacetTag rows.
                    // The link can be navigated only from the facet side, although deleting a tag
                    // still cascades to these rows.
                    b.HasOne("Platform.Products.Storage.Tag", "Tag")
                        .WithMany()
                        .HasForeignKey("TagId")
                        .HasConstraintName("fk_facet_tag_tag_tag_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetWord", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany("FacetWords")
                        .HasForeignKey("FacetId")
                        .HasConstraintName("fk_facet_word_facet_facet_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                    b.HasOne("Platform.Products.Storage.Word", "Word")
                        .WithMany("FacetWords")
                        .HasForeignKey("WordId")
                        .HasConstraintName("fk_facet_word_word_word_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The required FacetId link has no collection on facet and cascades, so deleting a
            // facet removes the plu rows that point at it through facet_id.
            modelBuilder.Entity("Platform.Products.Storage.Plu", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany()
                        .HasForeignKey("FacetId")
                        .HasConstraintName("fk_plu_facet_facet_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                    // This second, optional link uses FacetId1 and backs the Facet.Plu collection.
                    // It declares no delete behavior, so no cascade runs along it.
                    b.HasOne("Platform.Products.Storage.Facet")
                        .WithMany("Plu")
                        .HasForeignKey("FacetId1")
                        .HasConstraintName("fk_plu_facet_facet_id1");
                });

            // A tag's parent is optional and nothing cascades along this link. Deleting a parent
            // tag does not delete its children.
            modelBuilder.Entity("Platform.Products.Storage.Tag", b =>
                {
                    b.HasOne("Platform.Products.Storage.Tag", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .HasConstraintName("fk_tag_tag_parent_id");
                });

            // TagBrand rows cascade from both the brand and the tag. Every copy of a pair is
            // removed when either side is deleted.
            modelBuilder.Entity("Platform.Products.Storage.TagBrand", b =>
                {
                    b.HasOne("Platform.Products.Storage.Brand", "Brand")
                        .WithMany("TagBrands")
                        .HasForeignKey("BrandId")
                        .HasConstraintName("fk_tag_brand_brand_brand_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                    b.HasOne("Platform.Products.Storage.Tag", "Tag")
                        .WithMany("TagBrands")
                        .HasForeignKey("TagId")
                        .HasConstraintName("fk_tag_brand_tag_tag_id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
