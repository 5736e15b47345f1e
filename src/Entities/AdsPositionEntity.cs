/*
 * Declares an ad position entity type that has no members.
 */
namespace GALREVAN.AdsMng.Entities
{
    public class AdsPositionEntity { }
}
