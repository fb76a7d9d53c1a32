/*
 * Defines a wish list type with no fields and an empty constructor.
 */
namespace EShopSystem.Domain
{
    public class WishList
    {
        public WishList()
        {
        }
    }
}
