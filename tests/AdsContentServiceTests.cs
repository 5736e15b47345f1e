/*
 * Tests AdsContentService with the real repository over an in-memory SQLite database. xUnit builds
 * a new class instance for each test, so each test gets its own empty database, application id and
 * actor. The SaveAsync helper saves content whose position is "top-" plus its code.
 * AssertRefusedAsync checks both the exception type and the repository's message constant.
 */
using GALREVAN.AdsMng.Business.Models;
using GALREVAN.AdsMng.Entities;
using GALREVAN.Framework.Business;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static GALREVAN.AdsMng.Business.IAdsContentRepository;

namespace GALREVAN.AdsMng.Business.Tests
{
    public class AdsContentServiceTests
    {
        private readonly Guid applicationId = Guid.NewGuid();
        private readonly RequestUser actor = new() { Id = Guid.NewGuid() };
        private readonly AdsContentService service;

        public AdsContentServiceTests()
        {
            // An in-memory SQLite database lives only while its connection stays open.
            var context = new AdsMngDbContext(new DbContextOptionsBuilder<AdsMngDbContext>().UseSqlite("Data Source=:memory:").Options);
            // Keeping the connection open lets the schema made by EnsureCreated survive; otherwise
            // each operation would reopen an empty database.
            context.Database.OpenConnection();
            context.Database.EnsureCreated();
            service = new AdsContentService(new AdsContentRepository(context));
        }

        /// <summary>
        /// With id null the content is created; passing an id takes the update path, which throws
        /// if that id is unknown.
        /// </summary>
        private Task<AdsContentResponseModel> SaveAsync(string code, Guid? id = null) =>
            service.SaveAsync(applicationId, new AdsContentUpdateRequestModel { Id = id, Code = code, PositionCode = "top-" + code }, actor);

        /// <summary>
        /// Assert.ThrowsAsync requires the exact exception type, and the message must equal the
        /// constant, because the repository uses the constant as its message.
        /// </summary>
        private static async Task AssertRefusedAsync<TException>(string messageKey, params Func<Task>[] actions) where TException : Exception
        {
            foreach (var action in actions) Assert.Equal(messageKey, (await Assert.ThrowsAsync<TException>(action)).Message);
        }

        [Fact]
        public async Task SaveCreatesThenUpdates()
        {
            var saved = await SaveAsync("a");
            // Only Code is sent, and save overwrites every field, so PositionCode and Content
            // become null here, unlike a patch.
            var updated = (await service.SaveAsync(applicationId, [new AdsContentUpdateRequestModel { Id = saved.Id, Code = "b" }], actor)).Single();
            Assert.Equal((saved.Id, "b", actor.Id), (updated.Id, (await service.FindAsync(applicationId, saved.Id)).Code, updated.UpdatedBy));
        }

        [Fact]
        public async Task PatchUpdateAppliesOnlyGivenFields()
        {
            var saved = await SaveAsync("a");
            // Only Content is given, so the stored PositionCode "top-a" must survive.
            await service.PatchUpdateAsync(applicationId, [new AdsContentPatchRequestModel { Id = saved.Id, Content = "new" }], actor);
            var found = await service.FindByCodeAsync(applicationId, "a");
            Assert.Equal(("top-a", "new"), (found.PositionCode, found.Content));
        }

        [Fact]
        public async Task FindIsScopedByApplication()
        {
            var saved = await SaveAsync("a");
            // The same id under another application is not found, and FindAsync returns null
            // rather than throwing.
            Assert.Null(await service.FindAsync(Guid.NewGuid(), saved.Id));
        }

        [Fact]
        public async Task ListsPagesAndCounts()
        {
            // Saved out of order to show that listing sorts by Code.
            foreach (var code in new[] { "c", "a", "b" }) await SaveAsync(code);
            var page = await service.GetAllAsync(applicationId, new AdsContentQueryModel { PageIndex = 2, PageSize = 2 });
            // Listing gives "abc". Page 2 of size 2 skips a and b and holds only c, while
            // TotalCount and GetCountAsync both ignore paging and give 3.
            Assert.Equal(("abc", "c", 3, 3), (string.Concat((await service.ListAllAsync(applicationId, new())).Select(x => x.Code)), page.Items.Single().Code, page.TotalCount, await service.GetCountAsync(applicationId, new())));
        }

        [Fact]
        public async Task ListsByPositionCodesAndByIds()
        {
            var saved = await SaveAsync("a");
            await SaveAsync("b");
            Assert.Equal("b", (await service.ListAllByPositionAsync(applicationId, ["top-b"])).Single().Code);
            Assert.Equal("a", (await service.GetAdsContentsByIds(applicationId, [saved.Id])).Single().Code);
        }

        [Fact]
        public async Task DeletedContentIsNotFoundListedOrCounted()
        {
            var first = await SaveAsync("a");
            var second = await SaveAsync("b");
            await SaveAsync("c");
            Assert.Equal(actor.Id, (await service.DeleteAsync(applicationId, first.Id, actor)).UpdatedBy);
            // The random id matches nothing, so only the second row is returned.
            Assert.Single(await service.DeleteManyAsync(applicationId, [second.Id, Guid.NewGuid()], actor));
            Assert.Null(await service.FindAsync(applicationId, first.Id));
            // With a and b soft-deleted, only c is listed and the count drops to 1.
            Assert.Equal(("c", 1), ((await service.ListAllAsync(applicationId, new())).Single().Code, await service.GetCountAsync(applicationId, new())));
        }

        [Fact]
        public async Task CodeIsAvailableWhenUnusedOrOwn()
        {
            var saved = await SaveAsync("a");
            Assert.Equal((true, false, true), (await service.IsCodeAvailable(applicationId, "b", null), await service.IsCodeAvailable(applicationId, "a", null), await service.IsCodeAvailable(applicationId, "a", saved.Id)));
        }

        [Fact]
        public async Task CodeRulesRefuseSlashSpecialCharacterAndUsedCode()
        {
            await SaveAsync("a");
            // "a/b" hits the slash rule, "a b" the character rule, and a second new "a" the
            // used-code rule because the first "a" is still undeleted.
            await AssertRefusedAsync<ArgumentException>(Message_AdsContentCodeContainSlashCharacter, () => SaveAsync("a/b"));
            await AssertRefusedAsync<ArgumentException>(Message_AdsContentCodeContainSpecialCharacter, () => SaveAsync("a b"));
            await AssertRefusedAsync<ArgumentException>(Message_AdsContentCodeExist, () => SaveAsync("a"));
        }

        [Fact]
        public async Task UnknownIdIsNotFound()
        {
            var id = Guid.NewGuid();
            // Each path fails differently but with the same message: save and patch find no stored
            // row, and delete marks nothing. The save passes the code checks first because no "a"
            // exists yet.
            await AssertRefusedAsync<KeyNotFoundException>(Message_AdsContentNotFound, () => SaveAsync("a", id), () => service.PatchUpdateAsync(applicationId, new AdsContentPatchRequestModel { Id = id }, actor), () => service.DeleteAsync(applicationId, id, actor));
        }
    }
}
