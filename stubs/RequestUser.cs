// Stand-in for the maker's framework type GALREVAN.Framework.Business.RequestUser.
using System;

namespace GALREVAN.Framework.Business
{
    public class RequestUser
    {
        public Guid Id { get; set; }
    }
}
