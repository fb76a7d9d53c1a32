/*
 * Generic contract for adding, removing, updating, looking up and counting items.
 */
namespace ECommerceSystem.Repository
{
	public interface IRepository<T>
	{
		void addItem(T item);
		void removeItem(T item);
		void updateItem(T item);
		void getItemById(long item_id);
		int getItemCount();
	}
}
