using Azure.Storage.Blobs;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.Helper
{
    /// <summary>
    /// Files kept in one Azure Blob container, under a folder path given when created.
    /// </summary>
    public class AzureStorageManagement
    {
        // Storage account and container, set by the caller. There is one account here, so every
        // service plan uses it.
        public static string ConnectionString { get; set; }
        public static string ContainerName { get; set; }

        private readonly string _folderPath;

        public AzureStorageManagement(AzureServicePlanEnum plan, params string[] folders)
        {
            // Empty folders (such as an unset WorkFlowFolder) add no level to the path.
            _folderPath = string.Join("/", folders.Where(f => !string.IsNullOrEmpty(f)));
        }

        /// <summary>
        /// The bytes of blob "folders/fileName". Throws RequestFailedException when it is missing.
        /// </summary>
        public async Task<byte[]> ReadFile(string fileName)
        {
            BlobClient blob = new BlobContainerClient(ConnectionString, ContainerName).GetBlobClient(BlobName(fileName));
            var content = await blob.DownloadContentAsync();
            return content.Value.Content.ToArray();
        }

        /// <summary>
        /// Uploads blob "folders/fileName", replacing one of the same name.
        /// </summary>
        public async Task UploadFile(string fileName, byte[] content)
        {
            var container = new BlobContainerClient(ConnectionString, ContainerName);
            await container.CreateIfNotExistsAsync();
            await container.GetBlobClient(BlobName(fileName)).UploadAsync(new System.BinaryData(content), overwrite: true);
        }

        private string BlobName(string fileName)
        {
            return string.IsNullOrEmpty(_folderPath) ? fileName : _folderPath + "/" + fileName;
        }
    }
}
