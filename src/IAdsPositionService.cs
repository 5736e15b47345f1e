/*
 * Declares business-facing operations on ad positions that match IAdsPositionRepository by name
 * and keep the same application id and type scoping. Results come back as
 * AdsPositionResponseModel, saves accept AdsPositionRequestModel, and the actor is a RequestUser
 * rather than a Guid. It adds IsCodeAvailable and imports no entity namespace, since no signature
 * exposes entities.
 */
using GALREVAN.AdsMng.Business.Models;
using GALREVAN.Framework.Business;
using GALREVAN.Framework.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALREVAN.AdsMng.Business
{
    public interface IAdsPositionService
    {
        Task<AdsPositionResponseModel> FindAsync(Guid applicationId, string type, Guid id);
        Task<AdsPositionResponseModel> FindByCodeAsync(Guid applicationId, string type, string code);
        Task<IEnumerable<AdsPositionResponseModel>> ListAllAsync(Guid applicationId, string type, AdsPositionQueryModel queryModel);
        Task<Pagination<AdsPositionResponseModel>> GetAllAsync(Guid applicationId, string type, AdsPositionQueryModel queryModel);
        Task<AdsPositionResponseModel> SaveAsync(Guid applicationId, string type, AdsPositionRequestModel adsPosition, RequestUser actor);
        Task<IEnumerable<AdsPositionResponseModel>> SaveAsync(Guid applicationId, string type, IEnumerable<AdsPositionRequestModel> adsPositions, RequestUser actor);
        Task<AdsPositionResponseModel> PatchUpdateAsync(Guid applicationId, string type, AdsPositionPatchUpdateRequest patchRequestModel, RequestUser actor);
        Task<IEnumerable<AdsPositionResponseModel>> PatchUpdateAsync(Guid applicationId, string type, IEnumerable<AdsPositionPatchUpdateRequest> patchRequestModels, RequestUser actor);
        Task<AdsPositionResponseModel> DeleteAsync(Guid applicationId, string type, Guid id, RequestUser actor);        
        Task<IEnumerable<AdsPositionResponseModel>> DeleteManyAsync(Guid applicationId, string type, Guid[] deleteIds, RequestUser actor);
        /// <summary>
        /// Checks a code within one application and type. The id is nullable, so the check can run
        /// without naming an item.
        /// </summary>
        Task<bool> IsCodeAvailable(Guid applicationId, string type, string code, Guid? id);
    }
}
