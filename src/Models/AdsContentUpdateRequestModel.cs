/*
 * Input for create or update; a null Id becomes Guid.Empty, which the repository saves as new.
 */
using System;

namespace GALREVAN.AdsMng.Business.Models
{
    public class AdsContentUpdateRequestModel
    {
        public Guid? Id { get; set; }
        public string Code { get; set; }
        public string PositionCode { get; set; }
        public string Content { get; set; }
    }
}
