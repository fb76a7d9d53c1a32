/*
 * ShoppingCart with only a parameterless constructor and no contents.
 */
namespace EShopSystem.Domain
{
	public class ShoppingCart
	{
		public ShoppingCart()
		{
		}
	}
}
