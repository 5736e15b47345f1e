/*
 * Declares data access for ad position entities, scoped by both an application id and a string
 * type on every call. Reads cover lookup by id or code, full lists, and Pagination pages driven by
 * AdsPositionQueryModel. Writes pair single and batch save, patch and delete, each taking the
 * actor's Guid. Unlike IAdsContentRepository, it declares no count method.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GALREVAN.AdsMng.Entities;
using GALREVAN.Framework.Common;
using GALREVAN.AdsMng.Business.Models;

namespace GALREVAN.AdsMng.Business
{
    public interface IAdsPositionRepository
    {
        /// <summary>
        /// Message values equal their constant names minus the Message_ prefix, following the same
        /// pattern as the ad content codes.
        /// </summary>
        public const string Message_AdsPositionNotFound = "AdsPositionNotFound";
        public const string Message_AdsPositionCodeExist = "AdsPositionCodeExist";
        public const string Message_AdsPositionCodeContainSpecialCharacter = "AdsPositionCodeContainSpecialCharacter";
        public const string Message_AdsPositionCodeContainSlashCharacter = "AdsPositionCodeContainSlashCharacter";
        Task<AdsPositionEntity> FindAsync(Guid applicationId, string type, Guid id);
        Task<AdsPositionEntity> FindByCodeAsync(Guid applicationId, string type, string code);
        Task<IEnumerable<AdsPositionEntity>> ListAllAsync(Guid applicationId, string type, AdsPositionQueryModel queryModel);
        Task<Pagination<AdsPositionEntity>> GetAllAsync(Guid applicationId, string type, AdsPositionQueryModel queryModel);
        Task<AdsPositionEntity> SaveAsync(Guid applicationId, string type, AdsPositionEntity adsPosition, Guid actorId);
        Task<IEnumerable<AdsPositionEntity>> SaveAsync(Guid applicationId, string type, IEnumerable<AdsPositionEntity> adsPositions, Guid actorId);
        /// <summary>
        /// Patches take the request type AdsPositionPatchUpdateRequest directly rather than an
        /// entity; IAdsPositionService passes in the same type.
        /// </summary>
        Task<AdsPositionEntity> PatchUpdateAsync(Guid applicationId, string type, AdsPositionPatchUpdateRequest patchRequestModel, Guid actorId);
        Task<IEnumerable<AdsPositionEntity>> PatchUpdateAsync(Guid applicationId, string type, IEnumerable<AdsPositionPatchUpdateRequest> patchRequestModels, Guid actorId);
        Task<AdsPositionEntity> DeleteAsync(Guid applicationId, string type, Guid id, Guid actorId);
        Task<IEnumerable<AdsPositionEntity>> DeleteManyAsync(Guid applicationId, string type, Guid[] deleteIds, Guid actorId);
    }
}
