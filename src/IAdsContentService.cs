/*
 * Declares the business-facing operations on ad content, matching IAdsContentRepository by name.
 * It returns AdsContentResponseModel instead of entities and takes a RequestUser as actor instead
 * of a Guid. Saves accept AdsContentUpdateRequestModel, while patches reuse the repository's
 * AdsContentPatchRequestModel. Beyond the repository's set, it adds lookups by position codes and
 * by a set of ids, and a code-availability check.
 */
using GALREVAN.AdsMng.Business.Models;
using GALREVAN.AdsMng.Entities;
using GALREVAN.Framework.Business;
using GALREVAN.Framework.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALREVAN.AdsMng.Business
{
    public interface IAdsContentService
    {
        Task<Pagination<AdsContentResponseModel>> GetAllAsync(Guid applicationId, AdsContentQueryModel queryModel);
        Task<IEnumerable<AdsContentResponseModel>> ListAllAsync(Guid applicationId, AdsContentQueryModel queryModel);
        Task<IEnumerable<AdsContentResponseModel>> ListAllByPositionAsync(Guid applicationId, IEnumerable<string> positionCodes);
        /// <summary>
        /// Returns a Task even though the name lacks the Async suffix, so callers still await it.
        /// </summary>
        Task<IEnumerable<AdsContentResponseModel>> GetAdsContentsByIds(Guid applicationId, IEnumerable<Guid> adsContentIds);
        Task<AdsContentResponseModel> FindAsync(Guid applicationId, Guid adsContentId);
        Task<AdsContentResponseModel> FindByCodeAsync(Guid applicationId, string code);

        Task<AdsContentResponseModel> SaveAsync(Guid applicationId, AdsContentUpdateRequestModel adsContent, RequestUser actor);
        Task<IEnumerable<AdsContentResponseModel>> SaveAsync(Guid applicationId, IEnumerable<AdsContentUpdateRequestModel> adsContents, RequestUser actor);
        Task<AdsContentResponseModel> PatchUpdateAsync(Guid applicationId, AdsContentPatchRequestModel patchRequestModel, RequestUser actor);
        Task<IEnumerable<AdsContentResponseModel>> PatchUpdateAsync(Guid applicationId, IEnumerable<AdsContentPatchRequestModel> patchRequestModels, RequestUser actor);
        Task<AdsContentResponseModel> DeleteAsync(Guid applicationId, Guid id, RequestUser actor);
        Task<IEnumerable<AdsContentResponseModel>> DeleteManyAsync(Guid applicationId, Guid[] deleteIds, RequestUser actor);
        /// <summary>
        /// The id is nullable, so a code can be checked with or without naming an item.
        /// </summary>
        Task<bool> IsCodeAvailable(Guid applicationId, string code, Guid? id);

        Task<int> GetCountAsync(Guid applicationId, AdsContentQueryModel adsContentQueryModel);
    }
}
