using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250429134451_addLocationToTransferRequest")]
    public partial class addLocationToTransferRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The explicit type decides the column, so it is created as smallint although the CLR
            // type is byte. It is nullable, so existing rows get null.
            migrationBuilder.AddColumn<byte>(
                name: "locationcode",
                schema: "dbo",
                table: "wf_transferrequest",
                type: "smallint",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops the column together with its values; running Up again brings it back empty.
            migrationBuilder.DropColumn(
                name: "locationcode",
                schema: "dbo",
                table: "wf_transferrequest");
        }
    }
}
