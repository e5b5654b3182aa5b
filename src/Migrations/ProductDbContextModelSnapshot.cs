/*
 * Records the PostgreSQL schema for ProductDbContext: each entity's columns, keys, indexes and
 * foreign keys. EF Core compares this model with the current model when a new migration is added,
 * so the next migration contains only the differences between the two. BuildModel makes three
 * passes over the same entity names. The first sets columns, keys, indexes and table names, the
 * second sets relationships on the dependent side, and the third lists collection navigations on
 * the principals. Repeated modelBuilder.Entity calls with one name configure the same entity, so
 * the passes add up. Facet is at the centre, with link tables joining it to cuts, tags, words,
 * brands and features, and most relationships cascade deletes from principals to those links.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using NpgsqlTypes;
using Platform.Products.Storage;

#nullable disable

namespace Platform.Products.Storage.Migrations
{
    /// <summary>
    /// The attribute binds this snapshot to ProductDbContext. EF Core's migration tools find a
    /// context's snapshot through this attribute, so it has to name the context that the migrations
    /// belong to.
    /// </summary>
    [DbContext(typeof(ProductDbContext))]
    internal class ProductDbContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// Entities are named by full type-name strings rather than CLR types, so the model stands
        /// on its own. The names only have to agree among the calls in this method. For example,
        /// each HasOne target and each WithMany owner has to match a string passed to
        /// modelBuilder.Entity.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // 63 is PostgreSQL's limit on identifier length. EF Core shortens longer constraint
            // and index names to fit, which is why two foreign-key names in the relationship pass
            // end in a tilde.
            modelBuilder
                .HasAnnotation("ProductVersion", "6.0.3")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Sets identity by default as the model-wide strategy for generated integer keys. No
            // key here is an integer, since the single-column keys are all uuid, so this only
            // takes effect if an integer key is introduced.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            modelBuilder.Entity("Platform.Products.Storage.Brands.Brand", b =>
                {
                    // ValueGeneratedOnAdd with no default SQL means the value comes from EF Core,
                    // not from the database. EF Core generates a Guid when the entity is added
                    // only if the property still holds its default value; an Id set beforehand is
                    // inserted as is.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("id");

                    // Here a CLR DateTime maps to timestamp without time zone, while the
                    // feature-related entities and facet_tag_export use DateTimeOffset with
                    // timestamp with time zone. Changing either the CLR type or the column type
                    // makes the next migration alter the column.
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("deleted_at");

                    // citext compares case-insensitively, so the unique index below rejects 'MILK'
                    // while a brand named 'Milk' exists. HasMaxLength(100) does not show up in the
                    // citext column type, so the database does not enforce the 100-character
                    // limit.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("citext")
                        .HasColumnName("name");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("updated_at");

                    b.HasKey("Id")
                        .HasName("pk_brand");

                    // Unlike the index on tag.name, this unique index has no filter. A brand whose
                    // deleted_at is set still holds its name and blocks a new brand with the same
                    // name.
                    b.HasIndex("Name")
                        .IsUnique()
                        .HasDatabaseName("ix_brand_name");

                    // A null schema argument leaves the table in the connection's default schema,
                    // which is how every ToTable call in this model is written.
                    b.ToTable("brand", (string)null);
                });

            // Link table between cuts and brands. It has no surrogate Id, so the pair (cut_id,
            // brand_id) is the row's identity and a cut can be linked to a given brand only once.
            modelBuilder.Entity("Platform.Products.Storage.Cuts.Brands.CutBrand", b =>
                {
                    b.Property<Guid>("CutId")
                        .HasColumnType("uuid")
                        .HasColumnName("cut_id");

                    b.Property<Guid>("BrandId")
                        .HasColumnType("uuid")
                        .HasColumnName("brand_id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.HasKey("CutId", "BrandId")
                        .HasName("pk_cut_brand");

                    // The composite key's B-tree already serves lookups by its leading column
                    // cut_id, so only brand_id needs its own index for queries and cascades from
                    // the brand side. The other two-entity link tables follow the same pattern and
                    // index only the second key column.
                    b.HasIndex("BrandId")
                        .HasDatabaseName("ix_cut_brand_brand_id");

                    b.ToTable("cut_brand", (string)null);
                });

            // Cut has a uuid key, a short name, an integer status and a deleted_at timestamp.
            // Brands and facet features are attached to it through link tables.
            modelBuilder.Entity("Platform.Products.Storage.Cuts.Cut", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("deleted_at");

                    // character varying(50) makes the database reject a 51-character name.
                    // Comparisons on this column are case-sensitive, unlike brand and tag names.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)")
                        .HasColumnName("name");

                    // Status is stored as a plain indexed integer. The schema places no constraint
                    // on which values it holds.
                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("updated_at");

                    b.HasKey("Id")
                        .HasName("pk_cut");

                    // A B-tree index on name serves equality lookups and ordering by name.
                    b.HasIndex("Name")
                        .HasDatabaseName("ix_cut_name");

                    // The GIN method with the gin_trgm_ops operator class sets up a trigram index
                    // on name, which PostgreSQL can use for LIKE, ILIKE and similarity searches.
                    // The operator class comes from the pg_trgm extension, which must be installed
                    // in the database for the migration to apply.
                    b.HasIndex("Name")
                        .HasMethod("gin")
                        .HasOperators("gin_trgm_ops");

                    b.HasIndex("Status")
                        .HasDatabaseName("ix_cut_status");

                    // Indexing updated_at serves range filters and ordering by last change, for
                    // example picking cuts changed after a given moment.
                    b.HasIndex("UpdatedAt")
                        .HasDatabaseName("ix_cut_updated_at");

                    b.ToTable("cut", (string)null);
                });

            // Link table between cuts and facet features. Unlike cut_brand, its created_at is a
            // DateTimeOffset stored as timestamp with time zone.
            modelBuilder.Entity("Platform.Products.Storage.Cuts.Features.CutFacetFeature", b =>
                {
                    b.Property<Guid>("CutId")
                        .HasColumnType("uuid")
                        .HasColumnName("cut_id");

                    b.Property<Guid>("FacetFeatureId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_feature_id");

                    b.Property<DateTimeOffset>("CreatedAt")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("created_at");

                    b.HasKey("CutId", "FacetFeatureId")
                        .HasName("pk_cut_facetfeature");

                    b.HasIndex("FacetFeatureId")
                        .HasDatabaseName("ix_cut_facetfeature_facet_feature_id");

                    b.ToTable("cut_facetfeature", (string)null);
                });

            // Brand link table for a facet's analytical markup. Its facet_id references
            // facet_analyticalmarkup's key, which is itself a facet id, as the relationship pass
            // shows.
            modelBuilder.Entity("Platform.Products.Storage.Facets.AnalyticalMarkups.Brands.FacetAnalyticalMarkupBrand", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_id");

                    b.Property<Guid>("BrandId")
                        .HasColumnType("uuid")
                        .HasColumnName("brand_id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.HasKey("FacetId", "BrandId")
                        .HasName("pk_facet_analyticalmarkup_brand");

                    b.HasIndex("BrandId")
                        .HasDatabaseName("ix_facet_analyticalmarkup_brand_brand_id");

                    b.ToTable("facet_analyticalmarkup_brand", (string)null);
                });

            // FacetAnalyticalMarkup has no Id of its own. Its key facet_id is also its foreign key
            // to facet, which makes the relationship one-to-one and allows at most one markup row
            // per facet.
            modelBuilder.Entity("Platform.Products.Storage.Facets.AnalyticalMarkups.FacetAnalyticalMarkup", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.Property<int>("Status")
                        .HasColumnType("integer")
                        .HasColumnName("status");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("updated_at");

                    b.HasKey("FacetId")
                        .HasName("pk_facet_analyticalmarkup");

                    b.HasIndex("Status")
                        .HasDatabaseName("ix_facet_analyticalmarkup_status");

                    b.HasIndex("UpdatedAt")
                        .HasDatabaseName("ix_facet_analyticalmarkup_updated_at");

                    b.ToTable("facet_analyticalmarkup", (string)null);
                });

            // Feature link table for an analytical markup. It is keyed by (facet_id,
            // facet_feature_id), so each feature appears at most once per markup.
            modelBuilder.Entity("Platform.Products.Storage.Facets.AnalyticalMarkups.Features.FacetAnalyticalMarkupFacetFeature", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_id");

                    b.Property<Guid>("FacetFeatureId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_feature_id");

                    b.Property<DateTimeOffset>("CreatedAt")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("created_at");

                    b.HasKey("FacetId", "FacetFeatureId")
                        .HasName("pk_facet_analyticalmarkup_facetfeature");

                    // This name is 55 characters, under the 63-character limit, so it is kept
                    // whole, unlike the two foreign-key names of this table.
                    b.HasIndex("FacetFeatureId")
                        .HasDatabaseName("ix_facet_analyticalmarkup_facetfeature_facet_feature_id");

                    b.ToTable("facet_analyticalmarkup_facetfeature", (string)null);
                });

            modelBuilder.Entity("Platform.Products.Storage.Facets.Cuts.FacetCut", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_id");

                    b.Property<Guid>("CutId")
                        .HasColumnType("uuid")
                        .HasColumnName("cut_id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    // The key leads with facet_id, so the facets of a cut are found through the
                    // separate cut_id index below.
                    b.HasKey("FacetId", "CutId")
                        .HasName("pk_facet_cut");

                    b.HasIndex("CutId")
                        .HasDatabaseName("ix_facet_cut_cut_id");

                    b.ToTable("facet_cut", (string)null);
                });

            // Facet is the entity most link tables point to. It carries an optional brand,
            // retailer and publisher ids, three total_amount columns, a percentage-named counter,
            // a JSON property bag and a tsvector column.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Facet", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("id");

                    // Barcode is optional text with no length limit and no index.
                    b.Property<string>("Barcode")
                        .HasColumnType("text")
                        .HasColumnName("barcode");

                    // brand_id is nullable, so a facet may exist without a brand. This is the only
                    // optional foreign key in the model; its delete rule is described with Facet's
                    // relationship further down.
                    b.Property<Guid?>("BrandId")
                        .HasColumnType("uuid")
                        .HasColumnName("brand_id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("deleted_at");

                    // first_publisher_id and retailer_id are indexed uuid columns with no
                    // relationship configured. The database therefore does not check that they
                    // point at existing rows.
                    b.Property<Guid?>("FirstPublisherId")
                        .HasColumnType("uuid")
                        .HasColumnName("first_publisher_id");

                    // A long stored as bigint and indexed for filtering and sorting. The schema
                    // sets no range on it, so nothing keeps it within 0 to 100.
                    b.Property<long>("MarkedUpByCutsPercent")
                        .HasColumnType("bigint")
                        .HasColumnName("marked_up_by_cuts_percent");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)")
                        .HasColumnName("name");

                    // NameTsv maps NpgsqlTsVector to a tsvector column. The model configures no
                    // computed expression and no index for it.
                    b.Property<NpgsqlTsVector>("NameTsv")
                        .HasColumnType("tsvector")
                        .HasColumnName("name_tsv");

                    // jsonb with a database default of an empty object. Because the property is
                    // ValueGeneratedOnAdd, EF Core leaves it out of the INSERT when the string is
                    // null. PostgreSQL then stores '{}', and EF Core reads that value back into
                    // the entity.
                    b.Property<string>("Properties")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("jsonb")
                        .HasColumnName("properties")
                        .HasDefaultValueSql("jsonb('{}')");

                    b.Property<Guid?>("RetailerId")
                        .HasColumnType("uuid")
                        .HasColumnName("retailer_id");

                    // numeric(20,0) stores whole numbers of up to 20 digits. PostgreSQL rounds a
                    // decimal with a fraction, so 12.6 is stored as 13, and a value with 21
                    // integer digits fails with a numeric field overflow. The same holds for the
                    // other two total_amount columns.
                    b.Property<decimal>("TotalAmountForOneMonth")
                        .HasColumnType("numeric(20,0)")
                        .HasColumnName("total_amount_for_one_month");

                    b.Property<decimal>("TotalAmountForSixMonths")
                        .HasColumnType("numeric(20,0)")
                        .HasColumnName("total_amount_for_six_months");

                    b.Property<decimal>("TotalAmountForThreeMonths")
                        .HasColumnType("numeric(20,0)")
                        .HasColumnName("total_amount_for_three_months");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("updated_at");

                    b.HasKey("Id")
                        .HasName("pk_facet");

                    b.HasIndex("BrandId")
                        .HasDatabaseName("ix_facet_brand_id");

                    b.HasIndex("CreatedAt")
                        .HasDatabaseName("ix_facet_created_at");

                    b.HasIndex("FirstPublisherId")
                        .HasDatabaseName("ix_facet_first_publisher_id");

                    b.HasIndex("MarkedUpByCutsPercent")
                        .HasDatabaseName("ix_facet_marked_up_by_cuts_percent");

                    b.HasIndex("Name")
                        .HasDatabaseName("ix_facet_name");

                    // As on cut, a trigram GIN index on name supports substring and similarity
                    // searches over facet names, and it also depends on pg_trgm.
                    b.HasIndex("Name")
                        .HasMethod("gin")
                        .HasOperators("gin_trgm_ops");

                    b.HasIndex("TotalAmountForOneMonth")
                        .HasDatabaseName("ix_facet_total_amount_for_one_month");

                    b.HasIndex("TotalAmountForSixMonths")
                        .HasDatabaseName("ix_facet_total_amount_for_six_months");

                    b.HasIndex("TotalAmountForThreeMonths")
                        .HasDatabaseName("ix_facet_total_amount_for_three_months");

                    b.HasIndex("UpdatedAt")
                        .HasDatabaseName("ix_facet_updated_at");

                    // The unique index on (name, retailer_id) lets the same name exist under
                    // different retailers. PostgreSQL treats NULLs as distinct in a unique index
                    // by default. So two facets both named 'Bread' whose retailer_id is NULL do
                    // not conflict.
                    b.HasIndex("Name", "RetailerId")
                        .IsUnique()
                        .HasDatabaseName("ix_facet_name_retailer_id");

                    b.ToTable("facet", (string)null);
                });

            // FacetFeature names are case-sensitive varchar(255) with no unique index, so two
            // features may share a name. Its created_at is a DateTimeOffset, unlike the core
            // entities.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Features.FacetFeature", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("id");

                    b.Property<DateTimeOffset>("CreatedAt")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("created_at");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)")
                        .HasColumnName("name");

                    b.HasKey("Id")
                        .HasName("pk_facetfeature");

                    b.HasIndex("Name")
                        .HasDatabaseName("ix_facetfeature_name");

                    b.HasIndex("Name")
                        .HasMethod("gin")
                        .HasOperators("gin_trgm_ops");

                    b.ToTable("facetfeature", (string)null);
                });

            // FacetInn has a composite key of facet_id and the inn string, so a facet lists each
            // inn value once. inn has no relationship to any other table.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Inns.FacetInn", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_id");

                    // Key columns cannot be null, so inn is required even without IsRequired.
                    // varchar(12) rejects a 13-character value.
                    b.Property<string>("Inn")
                        .HasMaxLength(12)
                        .HasColumnType("character varying(12)")
                        .HasColumnName("inn");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.HasKey("FacetId", "Inn")
                        .HasName("pk_facet_inn");

                    b.ToTable("facet_inn", (string)null);
                });

            // FacetKkt follows the same shape as FacetInn, but its kkt_reg_id key part is
            // unbounded text.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Kkts.FacetKkt", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_id");

                    b.Property<string>("KktRegId")
                        .HasColumnType("text")
                        .HasColumnName("kkt_reg_id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.HasKey("FacetId", "KktRegId")
                        .HasName("pk_facet_kkt");

                    b.ToTable("facet_kkt", (string)null);
                });

            // Plu rows have their own uuid key and point to a facet through facet_id. No unique
            // index covers value, so a facet may hold the same value more than once.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Plus.Plu", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.Property<Guid>("FacetId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_id");

                    // inn and retailer_id are plain columns on the plu row with no foreign keys.
                    // inn has the same 12-character limit as facet_inn.inn.
                    b.Property<string>("Inn")
                        .HasMaxLength(12)
                        .HasColumnType("character varying(12)")
                        .HasColumnName("inn");

                    b.Property<Guid?>("RetailerId")
                        .HasColumnType("uuid")
                        .HasColumnName("retailer_id");

                    // value is required and limited to 25 characters by varchar(25).
                    b.Property<string>("Value")
                        .IsRequired()
                        .HasMaxLength(25)
                        .HasColumnType("character varying(25)")
                        .HasColumnName("value");

                    b.HasKey("Id")
                        .HasName("pk_plu");

                    b.HasIndex("CreatedAt")
                        .HasDatabaseName("ix_plu_created_at");

                    b.HasIndex("FacetId")
                        .HasDatabaseName("ix_plu_facet_id");

                    b.ToTable("plu", (string)null);
                });

            // FacetTag links facets to tags. Besides the tag_id index it indexes created_at, which
            // serves queries filtered or ordered by that timestamp.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Tags.FacetTag", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_id");

                    b.Property<Guid>("TagId")
                        .HasColumnType("uuid")
                        .HasColumnName("tag_id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.HasKey("FacetId", "TagId")
                        .HasName("pk_facet_tag");

                    b.HasIndex("CreatedAt")
                        .HasDatabaseName("ix_facet_tag_created_at");

                    b.HasIndex("TagId")
                        .HasDatabaseName("ix_facet_tag_tag_id");

                    b.ToTable("facet_tag", (string)null);
                });

            // FacetTagExport has its own uuid key and a deleted_at column, and keeps facet_id and
            // tag_id as plain columns. The model declares no relationship for them, so cascades
            // from facet or tag do not reach these rows.
            modelBuilder.Entity("Platform.Products.Storage.Facets.TagsExport.FacetTagExport", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("id");

                    // All three timestamps here use DateTimeOffset with timestamp with time zone,
                    // unlike facet_tag's DateTime created_at.
                    b.Property<DateTimeOffset>("CreatedAt")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("created_at");

                    b.Property<DateTimeOffset?>("DeletedAt")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("deleted_at");

                    b.Property<Guid>("FacetId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_id");

                    b.Property<Guid>("TagId")
                        .HasColumnType("uuid")
                        .HasColumnName("tag_id");

                    b.Property<DateTimeOffset>("UpdatedAt")
                        .HasColumnType("timestamp with time zone")
                        .HasColumnName("updated_at");

                    b.HasKey("Id")
                        .HasName("pk_facet_tag_export");

                    b.HasIndex("CreatedAt")
                        .HasDatabaseName("ix_facet_tag_export_created_at");

                    b.HasIndex("DeletedAt")
                        .HasDatabaseName("ix_facet_tag_export_deleted_at");

                    b.HasIndex("UpdatedAt")
                        .HasDatabaseName("ix_facet_tag_export_updated_at");

                    // Partial index that holds only rows whose deleted_at is null. It is not
                    // unique, so duplicate live (facet_id, tag_id) pairs are allowed. PostgreSQL
                    // uses it only for queries whose WHERE clause implies deleted_at IS NULL.
                    b.HasIndex("FacetId", "TagId")
                        .HasDatabaseName("ix_facet_tag_export_facet_id_tag_id")
                        .HasFilter("deleted_at IS NULL");

                    b.ToTable("facet_tag_export", (string)null);
                });

            // FacetWord links facets to words. It is keyed by the pair, with a separate index on
            // word_id for lookups from the word side.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Words.FacetWord", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnType("uuid")
                        .HasColumnName("facet_id");

                    b.Property<Guid>("WordId")
                        .HasColumnType("uuid")
                        .HasColumnName("word_id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.HasKey("FacetId", "WordId")
                        .HasName("pk_facet_word");

                    b.HasIndex("WordId")
                        .HasDatabaseName("ix_facet_word_word_id");

                    b.ToTable("facet_word", (string)null);
                });

            // Tag matches Brand's columns, but its name uniqueness is filtered by deleted_at, as
            // the unique index below shows.
            modelBuilder.Entity("Platform.Products.Storage.Tags.Tag", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("deleted_at");

                    // citext makes the filtered unique index below case-insensitive. While a live
                    // tag 'Fresh' exists, inserting 'FRESH' fails; once the first tag's deleted_at
                    // is set, the insert succeeds.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("citext")
                        .HasColumnName("name");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("updated_at");

                    b.HasKey("Id")
                        .HasName("pk_tag");

                    b.HasIndex("UpdatedAt")
                        .HasDatabaseName("ix_tag_updated_at");

                    // Uniqueness covers live tags only (deleted_at is null), so a soft-deleted tag
                    // and a new tag may share a name.
                    b.HasIndex("Name")
                        .IsUnique()
                        .HasDatabaseName("ix_tag_name")
                        .HasFilter("deleted_at IS NULL");

                    b.ToTable("tag", (string)null);
                });

            // Word stores a name and a facets_count, both indexed. Words are linked to facets
            // through facet_word.
            modelBuilder.Entity("Platform.Products.Storage.Words.Word", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid")
                        .HasColumnName("id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("timestamp without time zone")
                        .HasColumnName("created_at");

                    // numeric(20,0) holds whole counts of up to 20 digits. Nothing in the model
                    // derives this value from facet_word rows.
                    b.Property<decimal>("FacetsCount")
                        .HasColumnType("numeric(20,0)")
                        .HasColumnName("facets_count");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)")
                        .HasColumnName("name");

                    b.HasKey("Id")
                        .HasName("pk_word");

                    b.HasIndex("FacetsCount")
                        .HasDatabaseName("ix_word_facets_count");

                    // A descending sort order on facets_count matches ORDER BY facets_count DESC,
                    // so a query for the top N words can read the index from its start.
                    b.HasIndex("FacetsCount")
                        .HasSortOrder(new[] { SortOrder.Descending });

                    b.HasIndex("Name")
                        .HasDatabaseName("ix_word_name");

                    // Trigram GIN on word names, like the ones on cut, facet and facetfeature, so
                    // it also needs pg_trgm.
                    b.HasIndex("Name")
                        .HasMethod("gin")
                        .HasOperators("gin_trgm_ops");

                    b.ToTable("word", (string)null);
                });

            // The relationship pass starts here, and each relationship is configured on its
            // dependent entity. Every required relationship below uses DeleteBehavior.Cascade, so
            // the database deletes rows in the dependent table when their principal is deleted.
            // For example, removing a brand removes its cut_brand rows.
            modelBuilder.Entity("Platform.Products.Storage.Cuts.Brands.CutBrand", b =>
                {
                    // WithMany("CutBrands") names the collection on Brand that pairs with this
                    // Brand reference. The same name reappears in Brand's navigation list at the
                    // end, and the two must agree.
                    b.HasOne("Platform.Products.Storage.Brands.Brand", "Brand")
                        .WithMany("CutBrands")
                        .HasForeignKey("BrandId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_cut_brand_brand_brand_id");

                    b.HasOne("Platform.Products.Storage.Cuts.Cut", "Cut")
                        .WithMany("CutBrands")
                        .HasForeignKey("CutId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_cut_brand_cut_cut_id");

                    b.Navigation("Brand");

                    b.Navigation("Cut");
                });

            // Deleting either a cut or a facet feature removes the cut_facetfeature rows that
            // reference it.
            modelBuilder.Entity("Platform.Products.Storage.Cuts.Features.CutFacetFeature", b =>
                {
                    b.HasOne("Platform.Products.Storage.Cuts.Cut", "Cut")
                        .WithMany("CutFacetFeatures")
                        .HasForeignKey("CutId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_cut_facetfeature_cut_cut_id");

                    b.HasOne("Platform.Products.Storage.Facets.Features.FacetFeature", "FacetFeature")
                        .WithMany("CutFacetFeatures")
                        .HasForeignKey("FacetFeatureId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_cut_facetfeature_facetfeature_facet_feature_id");

                    b.Navigation("Cut");

                    b.Navigation("FacetFeature");
                });

            modelBuilder.Entity("Platform.Products.Storage.Facets.AnalyticalMarkups.Brands.FacetAnalyticalMarkupBrand", b =>
                {
                    b.HasOne("Platform.Products.Storage.Brands.Brand", "Brand")
                        .WithMany("FacetAnalyticalMarkupBrands")
                        .HasForeignKey("BrandId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_analyticalmarkup_brand_brand_brand_id");

                    // The principal is FacetAnalyticalMarkup, whose key is facet_id, so this
                    // facet_id column references facet_analyticalmarkup rather than facet. The
                    // constraint name here is exactly 63 characters and stays whole.
                    b.HasOne("Platform.Products.Storage.Facets.AnalyticalMarkups.FacetAnalyticalMarkup", "FacetAnalyticalMarkup")
                        .WithMany("Brands")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_analyticalmarkup_brand_facet_analyticalmarkup_facet_id");

                    b.Navigation("Brand");

                    b.Navigation("FacetAnalyticalMarkup");
                });

            modelBuilder.Entity("Platform.Products.Storage.Facets.AnalyticalMarkups.FacetAnalyticalMarkup", b =>
                {
                    // WithOne, with the dependent's key as the foreign key, makes facet and markup
                    // one-to-one. Deleting a facet deletes its markup row, which in turn deletes
                    // that markup's brand and feature links.
                    b.HasOne("Platform.Products.Storage.Facets.Facet", "Facet")
                        .WithOne("AnalyticalMarkup")
                        .HasForeignKey("Platform.Products.Storage.Facets.AnalyticalMarkups.FacetAnalyticalMarkup", "FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_analyticalmarkup_facet_facet_id");

                    b.Navigation("Facet");
                });

            modelBuilder.Entity("Platform.Products.Storage.Facets.AnalyticalMarkups.Features.FacetAnalyticalMarkupFacetFeature", b =>
                {
                    // Both foreign-key names of this table exceed 63 characters and are cut to
                    // fit. The 68-character name
                    // fk_facet_analyticalmarkup_facetfeature_facetfeature_facet_feature_id becomes
                    // its first 62 characters plus '~', 63 in all.
                    b.HasOne("Platform.Products.Storage.Facets.Features.FacetFeature", "FacetFeature")
                        .WithMany("FacetAnalyticalMarkup")
                        .HasForeignKey("FacetFeatureId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_analyticalmarkup_facetfeature_facetfeature_facet_feat~");

                    // Built from the table, principal table and column names, this name would be
                    // 70 characters. It is likewise cut to 62 characters and a tilde.
                    b.HasOne("Platform.Products.Storage.Facets.AnalyticalMarkups.FacetAnalyticalMarkup", "FacetAnalyticalMarkup")
                        .WithMany("FacetFeatures")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_analyticalmarkup_facetfeature_facet_analyticalmarkup_~");

                    b.Navigation("FacetAnalyticalMarkup");

                    b.Navigation("FacetFeature");
                });

            // Deleting either a cut or a facet removes the facet_cut rows that join them.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Cuts.FacetCut", b =>
                {
                    b.HasOne("Platform.Products.Storage.Cuts.Cut", "Cut")
                        .WithMany("FacetCuts")
                        .HasForeignKey("CutId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_cut_cut_cut_id");

                    b.HasOne("Platform.Products.Storage.Facets.Facet", "Facet")
                        .WithMany("FacetCuts")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_cut_facet_facet_id");

                    b.Navigation("Cut");

                    b.Navigation("Facet");
                });

            // There is no OnDelete or IsRequired here, and brand_id is nullable, so EF Core
            // applies its default for optional relationships, ClientSetNull. The database
            // constraint does not cascade, and EF Core nulls brand_id only on facets it is
            // tracking. A brand that untracked facets still reference is therefore rejected on
            // delete.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Facet", b =>
                {
                    b.HasOne("Platform.Products.Storage.Brands.Brand", "Brand")
                        .WithMany("Facets")
                        .HasForeignKey("BrandId")
                        .HasConstraintName("fk_facet_brand_brand_id");

                    b.Navigation("Brand");
                });

            // Inns, Kkts and Plu all hang off Facet with cascade, so deleting a facet also removes
            // its facet_inn, facet_kkt and plu rows.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Inns.FacetInn", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facets.Facet", "Facet")
                        .WithMany("Inns")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_inn_facet_facet_id");

                    b.Navigation("Facet");
                });

            modelBuilder.Entity("Platform.Products.Storage.Facets.Kkts.FacetKkt", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facets.Facet", "Facet")
                        .WithMany("Kkts")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_kkt_facet_facet_id");

                    b.Navigation("Facet");
                });

            modelBuilder.Entity("Platform.Products.Storage.Facets.Plus.Plu", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facets.Facet", "Facet")
                        .WithMany("Plu")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_plu_facet_facet_id");

                    b.Navigation("Facet");
                });

            modelBuilder.Entity("Platform.Products.Storage.Facets.Tags.FacetTag", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facets.Facet", "Facet")
                        .WithMany("FacetTags")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_tag_facet_facet_id");

                    // WithMany() with no argument gives Tag no collection of FacetTag, but
                    // deleting a tag still cascades to its facet_tag rows. A soft delete that only
                    // sets tag.deleted_at is an update and leaves those rows in place.
                    b.HasOne("Platform.Products.Storage.Tags.Tag", "Tag")
                        .WithMany()
                        .HasForeignKey("TagId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_tag_tag_tag_id");

                    b.Navigation("Facet");

                    b.Navigation("Tag");
                });

            // Deleting a facet or a word removes the facet_word rows that join them.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Words.FacetWord", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facets.Facet", "Facet")
                        .WithMany("FacetWords")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_word_facet_facet_id");

                    b.HasOne("Platform.Products.Storage.Words.Word", "Word")
                        .WithMany("FacetWords")
                        .HasForeignKey("WordId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_word_word_word_id");

                    b.Navigation("Facet");

                    b.Navigation("Word");
                });

            // The last pass lists the navigations on principal entities. Each name must equal a
            // WithMany or WithOne argument above; for example, Brand.Facets pairs with
            // Facet.Brand.
            modelBuilder.Entity("Platform.Products.Storage.Brands.Brand", b =>
                {
                    b.Navigation("CutBrands");

                    b.Navigation("FacetAnalyticalMarkupBrands");

                    b.Navigation("Facets");
                });

            // These three collections pair with the Cut references in cut_brand, cut_facetfeature
            // and facet_cut.
            modelBuilder.Entity("Platform.Products.Storage.Cuts.Cut", b =>
                {
                    b.Navigation("CutBrands");

                    b.Navigation("CutFacetFeatures");

                    b.Navigation("FacetCuts");
                });

            // Brands and FacetFeatures are the link-row collections named in the markup-side
            // WithMany calls.
            modelBuilder.Entity("Platform.Products.Storage.Facets.AnalyticalMarkups.FacetAnalyticalMarkup", b =>
                {
                    b.Navigation("Brands");

                    b.Navigation("FacetFeatures");
                });

            // AnalyticalMarkup is the single reference from the one-to-one relationship, and the
            // rest are collections. Tag has no entry in this pass because FacetTag's relationship
            // to it declares no inverse.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Facet", b =>
                {
                    b.Navigation("AnalyticalMarkup");

                    b.Navigation("FacetCuts");

                    b.Navigation("FacetTags");

                    b.Navigation("FacetWords");

                    b.Navigation("Inns");

                    b.Navigation("Kkts");

                    b.Navigation("Plu");
                });

            // FacetFeature exposes both of its link tables. FacetAnalyticalMarkup here is a
            // collection, as the WithMany call that names it shows.
            modelBuilder.Entity("Platform.Products.Storage.Facets.Features.FacetFeature", b =>
                {
                    b.Navigation("CutFacetFeatures");

                    b.Navigation("FacetAnalyticalMarkup");
                });

            // FacetWords pairs with the Word reference on facet_word.
            modelBuilder.Entity("Platform.Products.Storage.Words.Word", b =>
                {
                    b.Navigation("FacetWords");
                });
#pragma warning restore 612, 618
        }
    }
}
