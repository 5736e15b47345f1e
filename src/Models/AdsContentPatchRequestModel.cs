using System;

namespace GALREVAN.AdsMng.Business.Models
{
    /// <summary>
    /// A null field is left as it is.
    /// </summary>
    public class AdsContentPatchRequestModel
    {
        public Guid Id { get; set; }
        public string Code { get; set; }
        public string PositionCode { get; set; }
        public string Content { get; set; }
    }
}
