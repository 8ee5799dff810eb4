/*
 * Gives the program a PostgreSQL database context holding three entity sets, with LINQ to SQL
 * style method names that forward to EF Core. InsertOnSubmit and DeleteOnSubmit only stage changes
 * in the context; nothing is written until SubmitChanges calls SaveChanges.
 */
using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace MvcApplication2.Models
{
    // EF Core over PostgreSQL in place of the LINQ to SQL context, which on Mono speaks only to SQL Server.
    public class DataClasses1DataContext : DbContext
    {
        public DbSet<user> users { get; set; }
        public DbSet<admin> admins { get; set; }
        public DbSet<item> items { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            options.UseNpgsql(ConfigurationManager.ConnectionStrings["DataClasses1DataContext"].ConnectionString);
        }

        protected override void OnModelCreating(ModelBuilder model)
        {
            // user has no key on its class, so an int shadow property named Id is declared here
            // and then made the key.
            model.Entity<user>().Property<int>("Id");
            model.Entity<user>().HasKey("Id");
            // Keyless, so EF Core can read admin rows but never tracks them; inserting or deleting
            // admins through this context will not work.
            model.Entity<admin>().HasNoKey();
        }

        public void SubmitChanges()
        {
            SaveChanges();
        }
    }

    public static class TableExtensions
    {
        public static void InsertOnSubmit<T>(this DbSet<T> table, T entity) where T : class
        {
            table.Add(entity);
        }

        public static void DeleteOnSubmit<T>(this DbSet<T> table, T entity) where T : class
        {
            table.Remove(entity);
        }
    }
}
