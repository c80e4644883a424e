// Stand-in for the center server's file storage download (/soldetec/api/v1/oss/{path}), which cannot
// be had: answers the bytes of a file the center keeps under the folder "oss" beside the exe
// (oss/{path}); an unknown path answers 404. The same answer serves the files under /SolvoriaCenter/.
using System;
using System.IO;
using System.Net;

namespace SolvoriaCenter
{
    static partial class Center
    {
        static readonly string OssFiles = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oss"));

        /// <summary>Writes the file kept under root as the answer; false when there is none.</summary>
        static bool ServeFile(HttpListenerContext ctx, string root, string path)
        {
            string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(path)));
            if (!file.StartsWith(root + Path.DirectorySeparatorChar) || !File.Exists(file)) return false;
            byte[] b = File.ReadAllBytes(file);
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
            Console.WriteLine("GET " + ctx.Request.Url.AbsolutePath);
            return true;
        }
    }
}
