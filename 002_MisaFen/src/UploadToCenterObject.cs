using System.Collections.Generic;

namespace MisaFen
{
    /// <summary>
    ///UploadToCenterObject 的摘要。
    /// </summary>
    public class UploadToCenterObject
    {

        /// <summary>
        /// Gets or sets the LHLogInfoList.
        /// </summary>
        /// <value>The LHLogInfoList.</value>
        public List<LHLogInfo> record { get; set; }

    }
}
