/*
 * Item holding only a quantity, which is stored without checks, so negative values are accepted.
 */
namespace EShopSystem.Domain
{
	public class Item
	{
		private int quantity;
		public int Quantity {
			get { return quantity; }
			set { quantity = value; }
		}
		public Item()
		{
		}
	}
}
