/*
 * Declares a position patch request type that has no members.
 */
namespace GALREVAN.AdsMng.Business.Models
{
    public class AdsPositionPatchUpdateRequest { }
}
