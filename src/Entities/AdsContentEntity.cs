using System;

namespace GALREVAN.AdsMng.Entities
{
    /// <summary>
    /// What is shown in the position whose code is PositionCode, scoped by ApplicationId.
    /// </summary>
    public class AdsContentEntity
    {
        public Guid Id { get; set; }
        public Guid ApplicationId { get; set; }
        public string Code { get; set; }
        public string PositionCode { get; set; }
        public string Content { get; set; }
        public Guid UpdatedBy { get; set; }
        public bool IsDeleted { get; set; }
    }
}
