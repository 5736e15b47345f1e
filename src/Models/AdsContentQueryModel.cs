using System;
using System.Collections.Generic;

namespace GALREVAN.AdsMng.Business.Models
{
    /// <summary>
    /// A null Ids or PositionCodes is no filter; PageIndex is 1-based.
    /// </summary>
    public class AdsContentQueryModel
    {
        public IEnumerable<Guid> Ids { get; set; }
        public IEnumerable<string> PositionCodes { get; set; }
        public int PageIndex { get; set; } = 1;
        public int PageSize { get; set; } = 20;
    }
}
