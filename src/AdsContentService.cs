/*
 * Puts a request and response layer over IAdsContentRepository. Incoming update models become
 * entities, the acting user's Id is passed as the actor id, and returned entities become response
 * models. The list helpers each build a query model with a single filter set. Repository
 * exceptions pass through unchanged, and the repository is the only state the service holds.
 */
using GALREVAN.AdsMng.Business.Models;
using GALREVAN.AdsMng.Entities;
using GALREVAN.Framework.Business;
using GALREVAN.Framework.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GALREVAN.AdsMng.Business
{
    public class AdsContentService(IAdsContentRepository repository) : IAdsContentService
    {
        /// <summary>
        /// Null maps to null, so the Find methods return null for a missing row instead of
        /// throwing. ApplicationId and IsDeleted are not exposed.
        /// </summary>
        private static AdsContentResponseModel ToResponse(AdsContentEntity entity) => entity == null ? null : new() { Id = entity.Id, Code = entity.Code, PositionCode = entity.PositionCode, Content = entity.Content, UpdatedBy = entity.UpdatedBy };

        /// <summary>
        /// A null Id becomes Guid.Empty, which the repository treats as create.
        /// </summary>
        private static AdsContentEntity ToEntity(AdsContentUpdateRequestModel model) => new() { Id = model.Id ?? Guid.Empty, Code = model.Code, PositionCode = model.PositionCode, Content = model.Content };

        /// <summary>
        /// Page numbers and TotalCount are copied as the repository computed them; only the items
        /// are mapped.
        /// </summary>
        public async Task<Pagination<AdsContentResponseModel>> GetAllAsync(Guid applicationId, AdsContentQueryModel queryModel)
        {
            var page = await repository.GetAllAsync(applicationId, queryModel);
            return new() { Items = page.Items.Select(ToResponse), PageIndex = page.PageIndex, PageSize = page.PageSize, TotalCount = page.TotalCount };
        }

        public async Task<IEnumerable<AdsContentResponseModel>> ListAllAsync(Guid applicationId, AdsContentQueryModel queryModel) => (await repository.ListAllAsync(applicationId, queryModel)).Select(ToResponse);

        /// <summary>
        /// Only PositionCodes is set, so ids are not filtered. A null positionCodes lists
        /// everything, and an empty one lists nothing.
        /// </summary>
        public Task<IEnumerable<AdsContentResponseModel>> ListAllByPositionAsync(Guid applicationId, IEnumerable<string> positionCodes) => ListAllAsync(applicationId, new() { PositionCodes = positionCodes });

        /// <summary>
        /// Same as by-position but filtering on Ids: null lists everything, an empty collection
        /// nothing.
        /// </summary>
        public Task<IEnumerable<AdsContentResponseModel>> GetAdsContentsByIds(Guid applicationId, IEnumerable<Guid> adsContentIds) => ListAllAsync(applicationId, new() { Ids = adsContentIds });

        public async Task<AdsContentResponseModel> FindAsync(Guid applicationId, Guid adsContentId) => ToResponse(await repository.FindAsync(applicationId, adsContentId));

        public async Task<AdsContentResponseModel> FindByCodeAsync(Guid applicationId, string code) => ToResponse(await repository.FindByCodeAsync(applicationId, code));

        public async Task<AdsContentResponseModel> SaveAsync(Guid applicationId, AdsContentUpdateRequestModel adsContent, RequestUser actor) => ToResponse(await repository.SaveAsync(applicationId, ToEntity(adsContent), actor.Id));

        /// <summary>
        /// Select is lazy, so each entity is built as the repository loop reaches it; a failing
        /// item stops the loop with earlier items already committed.
        /// </summary>
        public async Task<IEnumerable<AdsContentResponseModel>> SaveAsync(Guid applicationId, IEnumerable<AdsContentUpdateRequestModel> adsContents, RequestUser actor) => (await repository.SaveAsync(applicationId, adsContents.Select(ToEntity), actor.Id)).Select(ToResponse);

        public async Task<AdsContentResponseModel> PatchUpdateAsync(Guid applicationId, AdsContentPatchRequestModel patchRequestModel, RequestUser actor) => ToResponse(await repository.PatchUpdateAsync(applicationId, patchRequestModel, actor.Id));

        public async Task<IEnumerable<AdsContentResponseModel>> PatchUpdateAsync(Guid applicationId, IEnumerable<AdsContentPatchRequestModel> patchRequestModels, RequestUser actor) => (await repository.PatchUpdateAsync(applicationId, patchRequestModels, actor.Id)).Select(ToResponse);

        /// <summary>
        /// Returns the soft-deleted row, whose UpdatedBy is now the actor.
        /// </summary>
        public async Task<AdsContentResponseModel> DeleteAsync(Guid applicationId, Guid id, RequestUser actor) => ToResponse(await repository.DeleteAsync(applicationId, id, actor.Id));

        /// <summary>
        /// Returns only the rows that were actually marked; unknown ids are dropped without error.
        /// </summary>
        public async Task<IEnumerable<AdsContentResponseModel>> DeleteManyAsync(Guid applicationId, Guid[] deleteIds, RequestUser actor) => (await repository.DeleteManyAsync(applicationId, deleteIds, actor.Id)).Select(ToResponse);

        /// <summary>
        /// Available means no undeleted row has the code, or the row that has it is the given id.
        /// With "a" saved as X: ("b", null) gives true, ("a", null) gives false because X differs
        /// from null, and ("a", X) gives true.
        /// </summary>
        public async Task<bool> IsCodeAvailable(Guid applicationId, string code, Guid? id) => (await repository.FindByCodeAsync(applicationId, code))?.Id is not Guid foundId || foundId == id;

        public Task<int> GetCountAsync(Guid applicationId, AdsContentQueryModel adsContentQueryModel) => repository.GetCountAsync(applicationId, adsContentQueryModel);
    }
}
