using System;
using Platform.Products.Storage;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NpgsqlTypes;

namespace Platform.Products.Storage.Migrations
{
    [DbContext(typeof(ProductDbContext))]
    [Migration("20210216150727_MoveMarkedUpByCutsPercent")]
    public class MoveMarkedUpByCutsPercent : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex("ix_facet_analyticalmarkup_marked_up_by_cuts_percent", "facet_analyticalmarkup");
            migrationBuilder.DropColumn("marked_up_by_cuts_percent", "facet_analyticalmarkup");
            migrationBuilder.AddColumn<long>("marked_up_by_cuts_percent", "facet_statistics", nullable: false, defaultValue: 0L);
            migrationBuilder.CreateIndex("ix_facet_statistics_marked_up_by_cuts_percent", "facet_statistics", "marked_up_by_cuts_percent");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex("ix_facet_statistics_marked_up_by_cuts_percent", "facet_statistics");
            migrationBuilder.DropColumn("marked_up_by_cuts_percent", "facet_statistics");
            migrationBuilder.AddColumn<long>("marked_up_by_cuts_percent", "facet_analyticalmarkup", "bigint", nullable: false, defaultValue: 0L);
            migrationBuilder.CreateIndex("ix_facet_analyticalmarkup_marked_up_by_cuts_percent", "facet_analyticalmarkup", "marked_up_by_cuts_percent");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.9")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);
            
            modelBuilder.Entity("Platform.Products.Storage.Brand", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnName("deleted_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name")
                        .HasColumnType("citext")
                        .HasMaxLength(100);
                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnName("updated_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("Id")
                        .HasName("pk_brand");
                    b.HasIndex("Name")
                        .IsUnique()
                        .HasName("ix_brand_name");
                    b.ToTable("brand");
                });

            modelBuilder.Entity("Platform.Products.Storage.Cut", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnName("deleted_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name")
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);
                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnName("updated_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("Id")
                        .HasName("pk_cut");
                    b.HasIndex("Name")
                        .HasName("ix_cut_name");
                    b.HasIndex("UpdatedAt")
                        .HasName("ix_cut_updated_at");
                    b.ToTable("cut");
                });

            modelBuilder.Entity("Platform.Products.Storage.CutBrand", b =>
                {
                    b.Property<Guid>("CutId")
                        .HasColumnName("cut_id")
                        .HasColumnType("uuid");
                    b.Property<Guid>("BrandId")
                        .HasColumnName("brand_id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("CutId", "BrandId")
                        .HasName("pk_cut_brand");
                    b.HasIndex("BrandId")
                        .HasName("ix_cut_brand_brand_id");
                    b.ToTable("cut_brand");
                });

            modelBuilder.Entity("Platform.Products.Storage.CutTag", b =>
                {
                    b.Property<Guid>("CutId")
                        .HasColumnName("cut_id")
                        .HasColumnType("uuid");
                    b.Property<Guid>("TagId")
                        .HasColumnName("tag_id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("CutId", "TagId")
                        .HasName("pk_cut_tag");
                    b.HasIndex("TagId")
                        .HasName("ix_cut_tag_tag_id");
                    b.ToTable("cut_tag");
                });

            modelBuilder.Entity("Platform.Products.Storage.Facet", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<string>("Barcode")
                        .HasColumnName("barcode")
                        .HasColumnType("text");
                    b.Property<Guid?>("BrandId")
                        .HasColumnName("brand_id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnName("deleted_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<Guid?>("FirstPublisherId")
                        .HasColumnName("first_publisher_id")
                        .HasColumnType("uuid");
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);
                    b.Property<NpgsqlTsVector>("NameTsv")
                        .HasColumnName("name_tsv")
                        .HasColumnType("tsvector");
                    b.Property<string>("Properties")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("jsonb('{}')")
                        .HasColumnName("properties")
                        .HasColumnType("jsonb");
                    b.Property<Guid?>("RetailerId")
                        .HasColumnName("retailer_id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("UpdatedAt")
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
                    b.HasIndex("UpdatedAt")
                        .HasName("ix_facet_updated_at");
                    b.HasIndex("Name", "RetailerId")
                        .IsUnique()
                        .HasName("ix_facet_name_retailer_id");
                    b.ToTable("facet");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkup", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<int>("Status")
                        .HasColumnName("status")
                        .HasColumnType("integer");
                    b.Property<DateTime>("UpdatedAt")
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

            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkupBrand", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<Guid>("BrandId")
                        .HasColumnName("brand_id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("FacetId", "BrandId")
                        .HasName("pk_facet_analyticalmarkup_brand");
                    b.HasIndex("BrandId")
                        .HasName("ix_facet_analyticalmarkup_brand_brand_id");
                    b.ToTable("facet_analyticalmarkup_brand");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkupTag", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<Guid>("TagId")
                        .HasColumnName("tag_id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("FacetId", "TagId")
                        .HasName("pk_facet_analyticalmarkup_tag");
                    b.HasIndex("TagId")
                        .HasName("ix_facet_analyticalmarkup_tag_tag_id");
                    b.ToTable("facet_analyticalmarkup_tag");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetCut", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<Guid>("CutId")
                        .HasColumnName("cut_id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("FacetId", "CutId")
                        .HasName("pk_facet_cut");
                    b.HasIndex("CutId")
                        .HasName("ix_facet_cut_cut_id");
                    b.ToTable("facet_cut");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetInn", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<string>("Inn")
                        .HasColumnName("inn")
                        .HasColumnType("character varying(12)")
                        .HasMaxLength(12);
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("FacetId", "Inn")
                        .HasName("pk_facet_inn");
                    b.ToTable("facet_inn");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetKkt", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<string>("KktRegId")
                        .HasColumnName("kkt_reg_id")
                        .HasColumnType("text");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("FacetId", "KktRegId")
                        .HasName("pk_facet_kkt");
                    b.ToTable("facet_kkt");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetStatistics", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<long>("MarkedUpByCutsPercent")
                        .HasColumnName("marked_up_by_cuts_percent")
                        .HasColumnType("bigint");
                    b.Property<decimal>("TotalAmountForOneMonth")
                        .HasColumnName("total_amount_for_one_month")
                        .HasColumnType("numeric(20,0)");
                    b.Property<decimal>("TotalAmountForSixMonths")
                        .HasColumnName("total_amount_for_six_months")
                        .HasColumnType("numeric(20,0)");
                    b.Property<decimal>("TotalAmountForThreeMonths")
                        .HasColumnName("total_amount_for_three_months")
                        .HasColumnType("numeric(20,0)");
                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnName("updated_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("FacetId")
                        .HasName("pk_facet_statistics");
                    b.HasIndex("MarkedUpByCutsPercent")
                        .HasName("ix_facet_statistics_marked_up_by_cuts_percent");
                    b.HasIndex("TotalAmountForOneMonth")
                        .HasName("ix_facet_statistics_total_amount_for_one_month");
                    b.HasIndex("TotalAmountForSixMonths")
                        .HasName("ix_facet_statistics_total_amount_for_six_months");
                    b.HasIndex("TotalAmountForThreeMonths")
                        .HasName("ix_facet_statistics_total_amount_for_three_months");
                    b.HasIndex("UpdatedAt")
                        .HasName("ix_facet_statistics_updated_at");
                    b.ToTable("facet_statistics");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetTag", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<Guid>("TagId")
                        .HasColumnName("tag_id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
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

            modelBuilder.Entity("Platform.Products.Storage.FacetWord", b =>
                {
                    b.Property<Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<Guid>("WordId")
                        .HasColumnName("word_id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.HasKey("FacetId", "WordId")
                        .HasName("pk_facet_word");
                    b.HasIndex("WordId")
                        .HasName("ix_facet_word_word_id");
                    b.ToTable("facet_word");
                });

            modelBuilder.Entity("Platform.Products.Storage.Plu", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<Guid>("FacetId")
                        .HasColumnName("facet_id")
                        .HasColumnType("uuid");
                    b.Property<Guid?>("FacetId1")
                        .HasColumnName("facet_id1")
                        .HasColumnType("uuid");
                    b.Property<string>("Inn")
                        .HasColumnName("inn")
                        .HasColumnType("character varying(12)")
                        .HasMaxLength(12);
                    b.Property<Guid?>("RetailerId")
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

            modelBuilder.Entity("Platform.Products.Storage.Tag", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnName("deleted_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name")
                        .HasColumnType("citext")
                        .HasMaxLength(100);
                    b.Property<Guid?>("ParentId")
                        .HasColumnName("parent_id")
                        .HasColumnType("uuid");
                    b.Property<int>("SortOrder")
                        .HasColumnName("sort_order")
                        .HasColumnType("integer");
                    b.Property<DateTime>("UpdatedAt")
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

            modelBuilder.Entity("Platform.Products.Storage.TagBrand", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<Guid>("BrandId")
                        .HasColumnName("brand_id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("created_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnName("deleted_at")
                        .HasColumnType("timestamp without time zone");
                    b.Property<Guid>("TagId")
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

            modelBuilder.Entity("Platform.Products.Storage.Word", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id")
                        .HasColumnType("uuid");
                    b.Property<DateTime>("CreatedAt")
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
                    b.HasIndex("FacetsCount")
                        .HasName("ix_word_facets_count");
                    b.HasIndex("Name")
                        .HasName("ix_word_name");
                    b.ToTable("word");
                });

            modelBuilder.Entity("Platform.Products.Storage.CutBrand", b =>
                {
                    b.HasOne("Platform.Products.Storage.Brand", "Brand")
                        .WithMany("CutBrands")
                        .HasForeignKey("BrandId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_cut_brand_brand_brand_id");
                    b.HasOne("Platform.Products.Storage.Cut", "Cut")
                        .WithMany("CutBrands")
                        .HasForeignKey("CutId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_cut_brand_cut_cut_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.CutTag", b =>
                {
                    b.HasOne("Platform.Products.Storage.Cut", "Cut")
                        .WithMany("CutTags")
                        .HasForeignKey("CutId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_cut_tag_cut_cut_id");
                    b.HasOne("Platform.Products.Storage.Tag", "Tag")
                        .WithMany("CutTags")
                        .HasForeignKey("TagId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_cut_tag_tag_tag_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.Facet", b =>
                {
                    b.HasOne("Platform.Products.Storage.Brand", "Brand")
                        .WithMany("Facets")
                        .HasForeignKey("BrandId")
                        .HasConstraintName("fk_facet_brand_brand_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkup", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithOne("AnalyticalMarkup")
                        .HasForeignKey("Platform.Products.Storage.FacetAnalyticalMarkup", "FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_analyticalmarkup_facet_facet_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkupBrand", b =>
                {
                    b.HasOne("Platform.Products.Storage.Brand", "Brand")
                        .WithMany("FacetAnalyticalMarkupBrands")
                        .HasForeignKey("BrandId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_analyticalmarkup_brand_brand_brand_id");
                    b.HasOne("Platform.Products.Storage.FacetAnalyticalMarkup", "FacetAnalyticalMarkup")
                        .WithMany("Brands")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_analyticalmarkup_brand_facet_analyticalmarkup_facet_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetAnalyticalMarkupTag", b =>
                {
                    b.HasOne("Platform.Products.Storage.FacetAnalyticalMarkup", "FacetAnalyticalMarkup")
                        .WithMany("Tags")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_analyticalmarkup_tag_facet_analyticalmarkup_facet_id");
                    b.HasOne("Platform.Products.Storage.Tag", "Tag")
                        .WithMany("FacetAnalyticalMarkupTags")
                        .HasForeignKey("TagId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_analyticalmarkup_tag_tag_tag_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetCut", b =>
                {
                    b.HasOne("Platform.Products.Storage.Cut", "Cut")
                        .WithMany("FacetCuts")
                        .HasForeignKey("CutId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_cut_cut_cut_id");
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany("FacetCuts")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_cut_facet_facet_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetInn", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany("Inns")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_inn_facet_facet_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetKkt", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany("Kkts")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_kkt_facet_facet_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetStatistics", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithOne("Statistics")
                        .HasForeignKey("Platform.Products.Storage.FacetStatistics", "FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_statistics_facet_facet_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetTag", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany("FacetTags")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_tag_facet_facet_id");
                    b.HasOne("Platform.Products.Storage.Tag", "Tag")
                        .WithMany()
                        .HasForeignKey("TagId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_tag_tag_tag_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.FacetWord", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany("FacetWords")
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_word_facet_facet_id");
                    b.HasOne("Platform.Products.Storage.Word", "Word")
                        .WithMany("FacetWords")
                        .HasForeignKey("WordId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_facet_word_word_word_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.Plu", b =>
                {
                    b.HasOne("Platform.Products.Storage.Facet", "Facet")
                        .WithMany()
                        .HasForeignKey("FacetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_plu_facet_facet_id");
                    b.HasOne("Platform.Products.Storage.Facet", null)
                        .WithMany("Plu")
                        .HasForeignKey("FacetId1")
                        .HasConstraintName("fk_plu_facet_facet_id1");
                });

            modelBuilder.Entity("Platform.Products.Storage.Tag", b =>
                {
                    b.HasOne("Platform.Products.Storage.Tag", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .HasConstraintName("fk_tag_tag_parent_id");
                });

            modelBuilder.Entity("Platform.Products.Storage.TagBrand", b =>
                {
                    b.HasOne("Platform.Products.Storage.Brand", "Brand")
                        .WithMany("TagBrands")
                        .HasForeignKey("BrandId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_tag_brand_brand_brand_id");
                    b.HasOne("Platform.Products.Storage.Tag", "Tag")
                        .WithMany("TagBrands")
                        .HasForeignKey("TagId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_tag_brand_tag_tag_id");
                });
        }
    }
}
