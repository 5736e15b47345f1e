/*
 * Declares data access for ad content entities, with every operation scoped by an application id.
 * Reads fetch one entity by id or by code, list all matches, return a Pagination page, or count
 * matches; list, page and count all filter through the same AdsContentQueryModel. Writes pair each
 * single-item save, patch or delete with a batch form, and each takes the acting user's Guid.
 */
using GALREVAN.AdsMng.Business.Models;
using GALREVAN.AdsMng.Entities;
using GALREVAN.Framework.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALREVAN.AdsMng.Business
{
    public interface IAdsContentRepository
    {
        /// <summary>
        /// Each message constant's value is its own name without the Message_ prefix. Constants
        /// inside an interface need C# 8 or later.
        /// </summary>
        public const string Message_AdsContentNotFound = "AdsContentNotFound";
        public const string Message_AdsContentCodeExist = "AdsContentCodeExist";
        public const string Message_AdsContentCodeContainSpecialCharacter = "AdsContentCodeContainSpecialCharacter";
        public const string Message_AdsContentCodeContainSlashCharacter = "AdsContentCodeContainSlashCharacter";

        Task<AdsContentEntity> FindAsync(Guid applicationId, Guid id);
        Task<AdsContentEntity> FindByCodeAsync(Guid applicationId, string code);
        Task<IEnumerable<AdsContentEntity>> ListAllAsync(Guid applicationId, AdsContentQueryModel queryModel);
        /// <summary>
        /// Takes the same query model as ListAllAsync, but returns the result wrapped in a
        /// Pagination rather than whole.
        /// </summary>
        Task<Pagination<AdsContentEntity>> GetAllAsync(Guid applicationId, AdsContentQueryModel queryModel);
        Task<AdsContentEntity> SaveAsync(Guid applicationId, AdsContentEntity adsContent, Guid actorId);
        Task<IEnumerable<AdsContentEntity>> SaveAsync(Guid applicationId, IEnumerable<AdsContentEntity> adsContents, Guid actorId);
        Task<AdsContentEntity> PatchUpdateAsync(Guid applicationId, AdsContentPatchRequestModel patchRequestModel, Guid actorId);
        Task<IEnumerable<AdsContentEntity>> PatchUpdateAsync(Guid applicationId, IEnumerable<AdsContentPatchRequestModel> patchRequestModels, Guid actorId);
        Task<AdsContentEntity> DeleteAsync(Guid applicationId, Guid id, Guid actorId);
        Task<IEnumerable<AdsContentEntity>> DeleteManyAsync(Guid applicationId, Guid[] deleteIds, Guid actorId);
        Task<int> GetCountAsync(Guid applicationId, AdsContentQueryModel queryModel);
    }
}
