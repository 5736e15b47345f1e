/*
 * Stores ad contents through EF Core, with every read built on Query. Query keeps rows to one
 * application, hides soft-deleted rows, applies the optional id and position filters, and orders
 * by Code. Saving validates each code, then inserts or updates and commits item by item. Patching
 * merges the given fields into the stored row and reuses the same save path. Deleting only sets
 * IsDeleted, and the single-item overloads wrap the list overloads.
 */
using GALREVAN.AdsMng.Business.Models;
using GALREVAN.AdsMng.Entities;
using GALREVAN.Framework.Common;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static GALREVAN.AdsMng.Business.IAdsContentRepository;

namespace GALREVAN.AdsMng.Business
{
    public class AdsContentRepository(AdsMngDbContext context) : IAdsContentRepository
    {
        /// <summary>
        /// An empty Ids or PositionCodes collection matches nothing, unlike null. The ordering by
        /// Code keeps Skip/Take pages stable: codes saved as c, a, b come back as a, b, c.
        /// </summary>
        private IQueryable<AdsContentEntity> Query(Guid applicationId, AdsContentQueryModel queryModel) => context.AdsContents.Where(x => x.ApplicationId == applicationId && !x.IsDeleted
            && (queryModel.Ids == null || queryModel.Ids.Contains(x.Id)) && (queryModel.PositionCodes == null || queryModel.PositionCodes.Contains(x.PositionCode))).OrderBy(x => x.Code);

        /// <summary>
        /// Returns null for an id that belongs to another application or is soft-deleted.
        /// </summary>
        public Task<AdsContentEntity> FindAsync(Guid applicationId, Guid id) => Query(applicationId, new()).FirstOrDefaultAsync(x => x.Id == id);

        /// <summary>
        /// SaveAsync refuses a code already held by another undeleted row of the application, so at
        /// most one row matches here; a deleted row's code can be used again.
        /// </summary>
        public Task<AdsContentEntity> FindByCodeAsync(Guid applicationId, string code) => Query(applicationId, new()).FirstOrDefaultAsync(x => x.Code == code);

        public async Task<IEnumerable<AdsContentEntity>> ListAllAsync(Guid applicationId, AdsContentQueryModel queryModel) => await Query(applicationId, queryModel).ToListAsync();

        /// <summary>
        /// The page skips (PageIndex - 1) * PageSize rows. With PageIndex 2, PageSize 2 over a, b,
        /// c it skips 2 and yields [c], while TotalCount comes from a separate count query that
        /// ignores paging and gives 3.
        /// </summary>
        public async Task<Pagination<AdsContentEntity>> GetAllAsync(Guid applicationId, AdsContentQueryModel queryModel) => new()
        {
            Items = await Query(applicationId, queryModel).Skip((queryModel.PageIndex - 1) * queryModel.PageSize).Take(queryModel.PageSize).ToListAsync(),
            PageIndex = queryModel.PageIndex, PageSize = queryModel.PageSize, TotalCount = await GetCountAsync(applicationId, queryModel)
        };

        public Task<int> GetCountAsync(Guid applicationId, AdsContentQueryModel queryModel) => Query(applicationId, queryModel).CountAsync();

        public async Task<AdsContentEntity> SaveAsync(Guid applicationId, AdsContentEntity adsContent, Guid actorId) => (await SaveAsync(applicationId, [adsContent], actorId)).First();

        /// <summary>
        /// Checks run per item in order: slash, other characters, code already used, then the row
        /// lookup. An empty Code passes both character checks, because All over no characters is
        /// true.
        /// </summary>
        public async Task<IEnumerable<AdsContentEntity>> SaveAsync(Guid applicationId, IEnumerable<AdsContentEntity> adsContents, Guid actorId)
        {
            var saved = new List<AdsContentEntity>();
            foreach (var adsContent in adsContents)
            {
                if (adsContent.Code.Contains('/')) throw new ArgumentException(Message_AdsContentCodeContainSlashCharacter);
                // char.IsLetterOrDigit also accepts non-ASCII letters and digits; a space, as in
                // "a b", is refused.
                if (!adsContent.Code.All(c => char.IsLetterOrDigit(c) || c == '-' || c == '_')) throw new ArgumentException(Message_AdsContentCodeContainSpecialCharacter);
                // Excluding the row's own Id lets an update keep its current code, while a new
                // item, whose Id is Guid.Empty, conflicts with any undeleted row holding that
                // code.
                if (await Query(applicationId, new()).AnyAsync(x => x.Code == adsContent.Code && x.Id != adsContent.Id)) throw new ArgumentException(Message_AdsContentCodeExist);
                // On insert the caller's object itself becomes the tracked entity, so it receives
                // the generated Id; on update the stored row is loaded and the incoming fields are
                // copied onto it below.
                var entity = adsContent.Id == Guid.Empty ? context.AdsContents.Add(adsContent).Entity : await FindAsync(applicationId, adsContent.Id) ?? throw new KeyNotFoundException(Message_AdsContentNotFound);
                (entity.ApplicationId, entity.Code, entity.PositionCode, entity.Content, entity.UpdatedBy) = (applicationId, adsContent.Code, adsContent.PositionCode, adsContent.Content, actorId);
                // Committing per item means earlier items stay saved if a later one throws, and
                // the next item's code check sees them. For example, two new items both coded "x"
                // in one call leave the first saved and refuse the second.
                await context.SaveChangesAsync();
                saved.Add(entity);
            }
            return saved;
        }

        public async Task<AdsContentEntity> PatchUpdateAsync(Guid applicationId, AdsContentPatchRequestModel patchRequestModel, Guid actorId) => (await PatchUpdateAsync(applicationId, [patchRequestModel], actorId)).First();

        /// <summary>
        /// A null field keeps the stored value, so a patch cannot clear a field. Because the merged
        /// entity carries the stored Id, SaveAsync takes its update path and applies the same code
        /// rules.
        /// </summary>
        public async Task<IEnumerable<AdsContentEntity>> PatchUpdateAsync(Guid applicationId, IEnumerable<AdsContentPatchRequestModel> patchRequestModels, Guid actorId)
        {
            var saved = new List<AdsContentEntity>();
            foreach (var patchRequestModel in patchRequestModels)
            {
                // The lookup happens here first, so an unknown or deleted id fails with the
                // not-found message before any merge.
                var entity = await FindAsync(applicationId, patchRequestModel.Id) ?? throw new KeyNotFoundException(Message_AdsContentNotFound);
                saved.Add(await SaveAsync(applicationId, new AdsContentEntity { Id = entity.Id, Code = patchRequestModel.Code ?? entity.Code, PositionCode = patchRequestModel.PositionCode ?? entity.PositionCode, Content = patchRequestModel.Content ?? entity.Content }, actorId));
            }
            return saved;
        }

        /// <summary>
        /// An unknown or already deleted id makes DeleteManyAsync return nothing, which is turned
        /// into KeyNotFoundException.
        /// </summary>
        public async Task<AdsContentEntity> DeleteAsync(Guid applicationId, Guid id, Guid actorId) =>
            (await DeleteManyAsync(applicationId, [id], actorId)).FirstOrDefault() ?? throw new KeyNotFoundException(Message_AdsContentNotFound);

        /// <summary>
        /// Ids that are not found, or are already deleted, are skipped without error, and only the
        /// rows actually marked are returned. Passing [known, random] returns one row.
        /// </summary>
        public async Task<IEnumerable<AdsContentEntity>> DeleteManyAsync(Guid applicationId, Guid[] deleteIds, Guid actorId)
        {
            var entities = await Query(applicationId, new()).Where(x => deleteIds.Contains(x.Id)).ToListAsync();
            // Rows stay in the table; setting IsDeleted hides them from every later Query, and
            // UpdatedBy records who deleted them.
            entities.ForEach(x => (x.IsDeleted, x.UpdatedBy) = (true, actorId));
            await context.SaveChangesAsync();
            return entities;
        }
    }
}
