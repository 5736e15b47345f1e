/*
 * Gives EF Core the AdsContents set; the options decide the database provider.
 */
using Microsoft.EntityFrameworkCore;

namespace GALREVAN.AdsMng.Entities
{
    public class AdsMngDbContext : DbContext
    {
        public AdsMngDbContext(DbContextOptions<AdsMngDbContext> options) : base(options) { }

        public DbSet<AdsContentEntity> AdsContents { get; set; }
    }
}
