/*
 * Runs the ad content service end to end against a SQLite file: it saves two contents, reads one
 * back by position and one by code, shows a slashed code being refused, soft-deletes one, and
 * prints what remains.
 */
using GALREVAN.AdsMng.Business;
using GALREVAN.AdsMng.Business.Models;
using GALREVAN.AdsMng.Entities;
using GALREVAN.Framework.Business;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

var context = new AdsMngDbContext(new DbContextOptionsBuilder<AdsMngDbContext>().UseSqlite("Data Source=example.db").Options);
// Deleting before creating means each run starts from an empty schema in example.db.
context.Database.EnsureDeleted();
context.Database.EnsureCreated();
var service = new AdsContentService(new AdsContentRepository(context));
var applicationId = Guid.NewGuid();
var actor = new RequestUser { Id = Guid.NewGuid() };
await service.SaveAsync(applicationId, [new AdsContentUpdateRequestModel { Code = "sale", PositionCode = "top", Content = "Big sale" }, new AdsContentUpdateRequestModel { Code = "app", PositionCode = "side", Content = "Get the app" }], actor);
Console.WriteLine("top shows: " + (await service.ListAllByPositionAsync(applicationId, ["top"])).Single().Content);
var found = await service.FindByCodeAsync(applicationId, "app");
Console.WriteLine($"found {found.Code} in {found.PositionCode}");
// The slash check runs before any database lookup, so nothing is written and the message is the
// repository's slash message constant.
try { await service.SaveAsync(applicationId, new AdsContentUpdateRequestModel { Code = "a/b" }, actor); }
catch (ArgumentException exception) { Console.WriteLine("a/b refused: " + exception.Message); }
await service.DeleteAsync(applicationId, found.Id, actor);
// An empty query model applies no filters, and results are ordered by Code, so only "sale" is
// printed after "app" is deleted.
Console.WriteLine("left: " + string.Join(", ", (await service.ListAllAsync(applicationId, new())).Select(x => x.Code)));
