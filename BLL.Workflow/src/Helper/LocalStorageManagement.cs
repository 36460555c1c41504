using DAL.Workflow.ApplicationContext;
using System.IO;

namespace BLL.Workflow.Helper
{
    /// <summary>
    /// Files kept on the server's disk (or a share), under the folders of AppConfiguration.
    /// </summary>
    public class LocalStorageManagement
    {
        /// <summary>
        /// The file's bytes, or null when there is no such file.
        /// </summary>
        public byte[] ReadFile(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// WorkFlowFolder/request code padded to 7 digits/request type padded to 3 digits, as on Azure.
        /// </summary>
        public string GetWorkFlowPathAttachment(double requestCode, RequestType requestType)
        {
            return Path.Combine(AppConfiguration.WorkFlowFolder ?? "", requestCode.ToString("0000000"), ((int)requestType).ToString("000"));
        }

        /// <summary>
        /// The request's attachment folder plus Signatures/step number.
        /// </summary>
        public string GetWorkFlowSignaturePathAttachment(double requestCode, RequestType requestType, int stepNumber)
        {
            return Path.Combine(GetWorkFlowPathAttachment(requestCode, requestType), "Signatures", stepNumber.ToString());
        }

        /// <summary>
        /// Writes the file, creating its folder when missing; an existing file is replaced.
        /// </summary>
        public void WriteFile(string path, byte[] content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllBytes(path, content);
        }
    }
}
