namespace NkuSelector.Repository
{
    using System;
    using System.Linq;
    using System.Data.Entity;
    using System.Linq.Expressions;

    /// <summary>
    /// Implementation of IRepository interface for Entity Framework with basic CRUD functionality
    /// </summary>
    /// <typeparam name="T">Type of entities to work with</typeparam>
    public class BaseEfRepository<T> : IRepository<T>
        where T : class
    {
        /// <summary>
        /// Database context to manipulate wit entities
        /// </summary>
        protected DbContext DbContext;

        /// <summary>
        /// DbSet instance to query entities of type T
        /// </summary>
        protected DbSet<T> DbSet;

        /// <summary>
        /// Context is shared, not owned; disposing it stays with the caller.
        /// </summary>
        public BaseEfRepository(DbContext dbContext)
        {
            DbContext = dbContext;
            DbSet = DbContext.Set<T>();
        }

        /// <summary>
        /// Get all items
        /// </summary>
        public T[] GetAll()
        {
            // Materializes the whole table in one query, with no related entities loaded.
            return DbSet.Cast<T>().ToArray();
        }

        public T GetById(params int[] id)
        {
            // Key values are passed in key order; Find checks tracked entities before querying and
            // returns null when no row matches.
            return DbSet.Find(id.Cast<object>().ToArray());
        }
    }

}
