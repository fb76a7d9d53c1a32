using ECommerceSystem.Domain;


namespace ECommerceSystem.Repository
{
    /// <summary>
    /// IRepository the interface for accessing reposotory for the project.
    /// The main advantage of using this is the persistence implementation can be changed down the line without affecting basic functionality
    /// </summary>
    /// <typeparam name="T">Any first level class like Customer, ShoppingCart, ShoppingCart etc as needed. What objects to persist directly is one design decision...</typeparam>
    public interface IRepository<T>
    {
        /// <summary>
        /// Add an item/object to the repository
        /// </summary>
        /// <param name="item"></param>
        void addItem(T item);

        /// <summary>
        /// Remove an item/object to the repository
        /// </summary>
        /// <param name="item"></param>
        void removeItem(T item);

        /// <summary>
        /// Update an item/object to the repository
        /// </summary>
        /// <param name="item"></param>
        void updateItem(T item);

        /// <summary>
        /// Get an item/object that exists in the repository
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        T getItemById(long item_id);

        /// <summary>
        /// Get the number of entries in a reposository
        /// </summary>
        /// <returns></returns>
        int getItemCount();
    }
}
